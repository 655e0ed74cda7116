/*
 * Advances the photo index by one when photo mode is on, wrapping past the last photo back to 0,
 * then saves and refreshes the menu and preview.
 */
using UnityEngine;

public class ArrowRight : MonoBehaviour {

	public GameObject Preview;

	public void Action(){

		if (GM_Script.instance.Foto == 1) {
			int texture = GM_Script.instance.UsedTexture [1] + 1;
			if (texture >= GM_Script.instance.texturesFoto.Length) {
				texture = 0;
			}

			GM_Script.instance.UsedTexture [1] = texture;
		}

		GM_Script.instance.SaveOptions ();

		GameObject.Find ("OpMenu").GetComponent<OpMenuMove> ().SendMessage ("UpdateTile");
		Preview.GetComponent<FotoPreview> ().SendMessage ("UpdateFoto");
	}
}
