using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu input: a single new touch sends "Action" to the object it hits, "Play" opens the
/// chosen game and Escape opens the exit screen.
/// </summary>
public class MenuScript : MonoBehaviour {

	public AdMobScript AdMob;

	void Update () {
		if (Input.touches.Length == 1 && Input.touches [0].phase == TouchPhase.Began) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.touches [0].position);

			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.name == "Play") {
					// Modes 0 and 1 are the sliding puzzle, 2 and 3 the swap puzzle.
					LoadScene (GM_Script.instance.GameMode < 2 ? "15Th_" : "Switch");
				} else {
					hit.collider.gameObject.SendMessage ("Action");
				}
			}
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			LoadScene ("Exit");
		}
	}

	void LoadScene (string scene) {
		AdMob.HideDestroyBanner ();
		SceneManager.LoadScene (scene);
	}
}
