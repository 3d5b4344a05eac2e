/*
 * Drives the level-fail dialog. Each frame it shows the revive button only while a Unity Ads video
 * or the GoogleMobileAdsDemoScript rewarded video is loaded. Its buttons restart the level, go
 * home or revive. A revive sets timeScale back to 1, hides the fail dialog, restores the controls
 * and calls ReviveCars.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class GameFailScript : MonoBehaviour {
    public GameObject revivebtn;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // This check runs every frame, so the button appears or hides as soon as an ad becomes
        // ready or is used.
        if (Advertisement.IsReady())
        {
            revivebtn.SetActive(true);
        }
        else if (FindObjectOfType<GoogleMobileAdsDemoScript>().IsRewardedVideoHasBeenLoaded())
        {
            revivebtn.SetActive(true);
        }
        else
        {
            revivebtn.SetActive(false);
        }
    }



	public void RestartButtonClicked()
	{		
        Time.timeScale = 1.0f;
        GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (Application.loadedLevel);
	}



	public void HomeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
        Time.timeScale = 1.0f;
		Application.LoadLevel ("MainMenu");
	}
    public void ReviveButtonClicked()
    {
        // On this path the revive happens only in HandleShowResult, after the video finishes.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else if (FindObjectOfType<GoogleMobileAdsDemoScript>().IsRewardedVideoHasBeenLoaded())
        {
            Time.timeScale = 1.0f;
            FindObjectOfType<GameplayScript>().GameFailDialog.SetActive(false);
            FindObjectOfType<GameplayScript>().ShowGameButtons();
            FindObjectOfType<ReviveScript>().ReviveCars();
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Time.timeScale = 1.0f;
                FindObjectOfType<GameplayScript>().GameFailDialog.SetActive(false);
                FindObjectOfType<GameplayScript>().ShowGameButtons();
                FindObjectOfType<ReviveScript>().ReviveCars();
                break;
            // Skipped and failed videos grant no revive, which leaves the fail dialog up and time
            // frozen.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
