/*
 * Opens the platform leaderboard UI only for an authenticated local user.
 */
using UnityEngine;

public class ButtonLeaderBoards : MonoBehaviour {

	public void Action(){
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI();
		}
	}

}
