/*
 * Handles the buttons on the level-complete dialog, which either advance the saved level and
 * reload or return to the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameCompleteScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	public void NextButtonClicked()
	{
		
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
        // Gameplay freezes time on completion, so it is restored before loading.
        Time.timeScale = 1.0f;

        int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		currentLevel++;
		PlayerPrefs.SetInt ("CurrentLevel", currentLevel);

        // For example, finishing level 10 stores 11, which exceeds 10, so the main menu loads
        // instead.
        if(currentLevel<=10)
		    Application.LoadLevel (Application.loadedLevel);
        else
        {
            Application.LoadLevel("MainMenu");
        }
	}



	public void HomeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
        Time.timeScale = 1.0f;
		FindObjectOfType<AdsCalling> ().ShowInterstialAd ();
		Application.LoadLevel ("MainMenu");
	}
}
