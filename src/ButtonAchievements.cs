/*
 * Opens the platform achievements screen, but only for an authenticated user.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ButtonAchievements : MonoBehaviour {

	public void Action () {
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
		} 
	}
}
