/*
 * Steps the selected photo index back by one when photo mode is on, wrapping index 0 round to the
 * last photo, then saves options and asks the options menu and preview to refresh.
 */
using UnityEngine;
using UnityEngine.Audio;

public class ArrowLeft : MonoBehaviour {

	public GameObject Preview;

	public void Action(){

		if (GM_Script.instance.Foto == 1) {
			int texture = GM_Script.instance.UsedTexture [1] - 1;
			if (texture < 0 || texture >= GM_Script.instance.texturesFoto.Length) {
				texture = GM_Script.instance.texturesFoto.Length - 1;
			}

			GM_Script.instance.UsedTexture [1] = texture;
		}

		GM_Script.instance.SaveOptions ();

		GameObject.Find ("OpMenu").GetComponent<OpMenuMove> ().SendMessage ("UpdateTile");
		Preview.GetComponent<FotoPreview> ().SendMessage ("UpdateFoto");
	}
}
