/*
 * Runs the main menu. On start it initialises Unity Ads, may show the rate prompt and calls
 * GameManagerGPGS.Instance.Authenticate once per app run. Its buttons swap between the menu
 * buttons, car selection, the rate dialog and the exit dialog, and they open the leaderboard, the
 * achievements or store listings.
 */
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.Advertisements;

using UnityEngine.SceneManagement;



public class MainMenuScriptNew : MonoBehaviour {

	

	public GameObject MainMenuButtons;

	public GameObject CarSelectionMenu;

	public GameObject RateUsDialog;

	public GameObject ExitDialog;

    /// <summary>
    /// Static, so it survives scene reloads and authentication is attempted only the first time the
    /// menu starts in a run.
    /// </summary>
    static bool sAutoAuthenticate = true;



	// Use this for initialization

	void Start ()

	{
        Time.timeScale = 1.0f;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

		RateUsDialog.SetActive (false);

		ExitDialog.SetActive (false);

        // The visit counter starts at 1 and goes up on every start, so the prompt shows on visits
        // 3, 6, 9 and so on until the player rates.
        int count = PlayerPrefs.GetInt("ShowRateDialog", 1);

        int alreadyrated = PlayerPrefs.GetInt("AlreadyRated", 0);

        if (alreadyrated == 0 && count%3==0) {
			
			ShowRateDialog ();

		}
        count++;
        PlayerPrefs.SetInt("ShowRateDialog", count);
        if (sAutoAuthenticate) {

            GameManagerGPGS.Instance.Authenticate();
            sAutoAuthenticate = false;

        }
    }



	private void InitializeFirebase()

	{

		Debug.Log("Enabling data collection.");

		 

	}

    public void OnHighScores()

    {
        Debug.Log("Leaderboard Call");
        GameManagerGPGS.Instance.ShowLeaderboardUI();

    }



    public void OnAchievements()

    {
        Debug.Log("Achievement Call");

        GameManagerGPGS.Instance.ShowAchievementsUI();


    }



    public void PlayButtonClicked()

	{

        GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		// Hides the menu buttons while car selection is shown.
		MainMenuButtons.SetActive (false);



		

		CarSelectionMenu.SetActive (true);

	}



	public void ShowRateDialog()

	{

		RateUsDialog.SetActive (true);

		MainMenuButtons.SetActive (false);

	}



	public void LikeButtonClicked()

	{
        // Setting AlreadyRated stops the prompt for good, while LaterButtonClicked lets it
        // reappear every third visit.
        PlayerPrefs.SetInt("AlreadyRated", 1);

        GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		RateUsDialog.SetActive (false);

		MainMenuButtons.SetActive (true);

        Application.OpenURL("market://details?id=com.ralvevel.extremecarstunts2019");

    }

    public void PromoClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();

        Application.OpenURL("market://details?id=com.ralvevel.racinggames.policegames.bus.simulator");    
    }


    public void LaterButtonClicked()

	{

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		RateUsDialog.SetActive (false);

		MainMenuButtons.SetActive (true);

	}


    public void ShowExitDialog()
    {
        GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
        // An ad is shown first, falling back to AdsCalling when Unity Ads is not ready, and then
        // the exit dialog opens.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            FindObjectOfType<AdsCalling>().ShowInterstialAd();
        }
        MainMenuButtons.SetActive (false);
		ExitDialog.SetActive (true);
	}



	public void YesButtonClicked()

	{

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		Application.Quit ();

	}





	public void NoButtonClicked()

	{

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		// Restores the menu buttons that ShowExitDialog hid.
		MainMenuButtons.SetActive (true);

		ExitDialog.SetActive (false);

	}



	public void QuitButtonClicked()

	{

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();                                               

		ShowExitDialog ();

	}



	public void MoreAppsButtonClicked()

	{

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();

		Application.OpenURL ("market://search?q=pub:Small foot racing");  // call more apps from publisher account

	}

}
