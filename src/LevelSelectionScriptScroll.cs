/*
 * A level list that stores the chosen level and moves on to environment selection, or returns to
 * the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class LevelSelectionScriptScroll : MonoBehaviour {
		
	
	// Use this for initialization
	void Start () {
        // Restores time in case the previous scene left it frozen.
        Time.timeScale = 1.0f;
	}

	public void LevelButtonClicked(int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// The button index is 0-based, so index 0 saves level 1.
		PlayerPrefs.SetInt ("CurrentLevel", level+1);

		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		Application.LoadLevel ("Environment Selection");
			

	}





	// Update is called once per frame
	void Update () {
	
	}

	public void BackButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("MainMenu");
	}


  
}
