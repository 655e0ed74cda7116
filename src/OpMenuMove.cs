using UnityEngine;

/// <summary>
/// The menu's tile shows the texture the next game uses: the chosen photo in photo mode, else the
/// chosen tile texture.
/// </summary>
public class OpMenuMove : MonoBehaviour {

	void Start () {
		UpdateTile ();
	}

	// Sent by ArrowLeft and ArrowRight after the photo changes.
	void UpdateTile () {
		Material mat = GetComponentInChildren<MeshRenderer> ().materials [0];
		if (GM_Script.instance.Foto == 1) {
			mat.mainTexture = GM_Script.instance.texturesFoto [GM_Script.instance.UsedTexture [1]];
		} else {
			mat.mainTexture = GM_Script.instance.texturesTile [GM_Script.instance.UsedTexture [0]];
		}
	}
}
