/*
 * Shows the splash for 2.8 seconds and starts the fade-out. After the fade clip's length it loads
 * the GDPR scene if the saved GDPR_DONE flag is 0, otherwise the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour
{
    public Animator FadeContoler;
    public AnimationClip clip;

    private int _gdpr_done;

    private void Start()
    {
        _gdpr_done = PlayerPrefs.GetInt("GDPR_DONE", 0);

        Invoke("LoadGame", 2.8f);
    }

    private void LoadGame()
    {
        FadeContoler.SetBool("FadeOut", true);
        Invoke("LoadMainMenu", clip.length);
    }

    private void LoadMainMenu()
    {
        SceneManager.LoadScene(_gdpr_done == 0 ? "GDPR" : "Menu");
    }
}
