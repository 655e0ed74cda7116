/*
 * Shows and toggles the photo option. Action flips GM_Script.instance.Foto, saves, and relabels
 * the button, and relabelling also shows or hides the two preview arrows. Update keeps photo
 * forced on and greys the label for game modes 2 and up.
 */
using UnityEngine;

public class ButtonFoto : MonoBehaviour {

	public Color Active;
	public Color InActive;

	void Start () {
		UpdateText ();
		UpdateColor ();
	}

	void UpdateText () {
		if (GM_Script.instance.Foto == 1) {
		gameObject.GetComponentInChildren <TextMesh> ().text = "Photo: Yes";
			EnableArrows (true);
		} else {
		gameObject.GetComponentInChildren <TextMesh> ().text = "Photo: No";
			EnableArrows (false);
		}
	}

	void UpdateColor () {
		if (GM_Script.instance.GameMode >= 2) {
		gameObject.GetComponentInChildren <TextMesh> ().color = InActive;
		} else {
		gameObject.GetComponentInChildren <TextMesh> ().color = Active;
		}
	}

	// Enable or Disable Preview Arrows
	void EnableArrows (bool enable) {
		GameObject.Find ("ArrowLeft").GetComponent<Renderer> ().enabled = enable;
		GameObject.Find ("ArrowRight").GetComponent<Renderer> ().enabled = enable;
	}

	void Action () {
		// XOR with 1 turns 0 into 1 and 1 into 0.
		GM_Script.instance.Foto = GM_Script.instance.Foto ^ 1;

		// Modes 2 and above undo the flip, so a tap leaves photo on.
		if (GM_Script.instance.GameMode >= 2) {
			GM_Script.instance.Foto = 1;
		}

		UpdateText ();

		GM_Script.instance.SaveOptions ();
	}

	void Update(){
		// Force photo on in game modes 2 and above
		if (GM_Script.instance.GameMode >= 2 && GM_Script.instance.Foto == 0) {
			GM_Script.instance.Foto = 1;
			UpdateText ();
		}

		UpdateColor ();
	}
}
