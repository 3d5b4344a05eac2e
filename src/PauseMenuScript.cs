using UnityEngine;

/// <summary>
/// On the pause dialog: the game counts as paused while the dialog is up.
/// </summary>
public class PauseMenuScript : MonoBehaviour {

    public static bool isGamePaused;

    void OnEnable()
    {
        isGamePaused = true;
    }

    void OnDisable()
    {
        isGamePaused = false;
    }

    public void ResumeButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        Time.timeScale = 1.0f;
        gameObject.SetActive(false);
    }
}
