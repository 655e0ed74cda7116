/*
 * Defines a public Action entry point whose body changes no state.
 */
using UnityEngine;

public class ButtonCredits : MonoBehaviour {

	public void Action () {
	}
}
