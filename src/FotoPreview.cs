using UnityEngine;

/// <summary>
/// Shows the chosen puzzle photo on the menu's preview.
/// </summary>
public class FotoPreview : MonoBehaviour {

	void Start () {
		UpdateFoto ();
	}

	// Sent by ArrowLeft, ArrowRight and ButtonGM after the choice changes.
	void UpdateFoto () {
		GetComponent<MeshRenderer> ().materials [0].mainTexture = GM_Script.instance.texturesFoto [GM_Script.instance.UsedTexture [1]];
	}
}
