/*
 * Runs one level. Awake picks the revive point for the saved level, and Start freezes time and
 * hides the controls until ObjectiveDialogScript sets isGameStarted. Update counts LevelTime down
 * and calls ShowGameOver at zero. ShowGameComplete, which FinalPositionScript calls, pays the
 * reward, unlocks the next level and grants achievements. Both end paths freeze time and rotate
 * interstitial ads using counters kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour {

    public GameObject[] GameButtons;

    /// <summary>
    /// Static, so ObjectiveDialogScript can set it directly to start the countdown.
    /// </summary>
    public static bool isGameStarted;

    public static bool isGameComplete;
    public Text TimeText;
    public float LevelTime;
    private float currentTime;

    public GameObject GameCompleteDialog;
    public GameObject GameFailDialog;
    public Text RewardText;

    public GameObject pausedialouge;

    public GameObject nitrobutton, resetbutton;

    public AudioSource nitrobuttonsound;

    public Transform RevivePos;



    private void Awake()
    {
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        SceneManagetScript manager = FindObjectOfType<SceneManagetScript>();
        // CurrentLevel is 1-based, so level 1 uses CarsPos[0], and CarsPos needs at least as many
        // entries as there are levels.
        RevivePos = manager.CarsPos[currentLevel - 1];
    }

    // Use this for initialization
    void Start () {
        // Time stays frozen until ObjectiveDialogScript.OkButtonClicked sets it back to 1.
        Time.timeScale = 0.0f;
        isGameStarted = false;
        isGameComplete = false;
        HideGameButtons();
        currentTime = LevelTime;

        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameScreen);

        FindObjectOfType<GoogleMobileAdsDemoScript>().RequestRewardBasedVideo();
    }


    public void HideGameButtons()
    {
        foreach(GameObject B in GameButtons)
        {
            B.SetActive(false);
        }
    }

    public void ShowGameButtons()
    {
        foreach (GameObject B in GameButtons)
        {
            B.SetActive(true);
        }

        // All buttons are activated first, then the saved control mode (default 2) decides among
        // the first three. Mode 2 shows 0 and 1, mode 1 shows only 2, and mode 3 hides all three
        // and switches to tilt. With any other value, and for any button past index 2, the button
        // stays active.
        int controltype = PlayerPrefs.GetInt("Controls", 2);

        if (controltype == 2)
        {
            GameButtons[0].SetActive(true);
            GameButtons[1].SetActive(true);
            GameButtons[2].SetActive(false);
        }
        if (controltype == 1)
        {
            GameButtons[2].SetActive(true);
            GameButtons[0].SetActive(false);
            GameButtons[1].SetActive(false);
        }
        if (controltype == 3)
        {
            GameButtons[0].SetActive(false);
            GameButtons[1].SetActive(false);
            GameButtons[2].SetActive(false);
            FindObjectOfType<EVP.VehicleStandardInput>().SetTilt();
        }
    }

    // Update is called once per frame
    void Update () {
        // Time.fixedTime is stored every frame and printed when the level completes.
        PlayerPrefs.SetFloat("Time", Time.fixedTime);
        // The timer holds before start and while paused, and deltaTime is also 0 when timeScale is
        // 0.
        if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused)
        {
            currentTime -= Time.deltaTime;
            TimeText.text = ToMinuteSeconds(currentTime);
        }
        else if(isGameStarted && !isGameComplete && currentTime<=0 && !PauseMenuScript.isGamePaused)
        {
            ShowGameOver();
        }
	}


    public void ShowGameOver()
    {
        isGameComplete = true;
        HideGameButtons();
        GameFailDialog.SetActive(true);
        Time.timeScale = 0.0f;
        GameObject.Find("GPSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("LevelFailsound").GetComponent<AudioSource>().Play();

        int adcall = PlayerPrefs.GetInt("AdCallCV", 0);
        // Alternates providers by the parity of a saved counter: 0 shows the Chartboost
        // interstitial and stores 1, so the next fail uses AdsCalling.
        if (adcall % 2 == 0)
        {
			print ("Call to chartboost ad");
		    ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.GameScreen);
        }
        else
        {
            FindObjectOfType<AdsCalling>().ShowInterstialAd();
        }
        adcall++;
        PlayerPrefs.SetInt("AdCallCV", adcall);
    }

	private void AddCashAchievement()
	{
		// A missing key reads as 0, so the first award gives 500.
		int cash = PlayerPrefs.GetInt ("UserCash");

		cash += 500;

		PlayerPrefs.SetInt("UserCash", cash);
	}

    public void ShowGameComplete()
    {
        int totalLevel = PlayerPrefs.GetInt("totalLevels", 1);
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        int cash = PlayerPrefs.GetInt("UserCash");

		// The reward scales with the level, e.g. level 3 pays 1500, and AddCashAchievement adds
		// 500 more for levels 1 to 10, giving 2000 in all.
		cash += (500 * currentLevel);
		
		RewardText.text = ((500 * currentLevel)+ "");
		
		PlayerPrefs.SetInt("UserCash", cash);

        GameManagerGPGS.Instance.PostToLeaderboard();

		// Only clearing the highest unlocked level unlocks a new one: totalLevels 3 on level 3
		// becomes 4, while replaying level 2 leaves it at 3.
		if (currentLevel == totalLevel) {
			totalLevel++;
			PlayerPrefs.SetInt ("totalLevels", totalLevel);	
		}
		isGameComplete = true;
        HideGameButtons();
		GameCompleteDialog.SetActive (true);

		if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 1) {

            print("Achievement 1 Unlocked in Level 1 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_1_ID");

            AddCashAchievement ();
			
		} else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 2) {

            print("Achievement 1 Unlocked in Level 2 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_2_ID");

            AddCashAchievement ();
			
		} else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 3) {

            print("Achievement 1 Unlocked in Level 3 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_3_ID");

            AddCashAchievement ();
		
		}else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 4) {

            print("Achievement 1 Unlocked in Level 4 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_4_ID");

            AddCashAchievement ();
		
		}else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 5) {

            print("Achievement 1 Unlocked in Level 5 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_5_ID");

            AddCashAchievement ();
		
		}else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 6) {

            print("Achievement 1 Unlocked in Level 6 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_6_ID");

            AddCashAchievement ();
			
		}else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 7) {

            print("Achievement 1 Unlocked in Level 7 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_7_ID");

            AddCashAchievement ();
		
		}else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 8) {

            print("Achievement 1 Unlocked in Level 8 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_8_ID");

            AddCashAchievement ();
		
		}else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 9) {

            print("Achievement 1 Unlocked in Level 9 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_9_ID");

            AddCashAchievement ();
		
		}else if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 10) {

            print("Achievement 1 Unlocked in Level 10 ");

            GameManagerGPGS.Instance.UnlockAchievement("ACHIEVEMENT_LEVEL_10_ID");

            AddCashAchievement ();
			
		}

		GameObject.Find ("LevelEnd").GetComponent<Text> ().text = "";

        Time.timeScale = 0.0f;
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();
		int adcall = PlayerPrefs.GetInt ("AdCallVC", 0);
		// The parity here is the reverse of ShowGameOver: an even count uses AdsCalling and an odd
		// one uses Chartboost.
		if (adcall % 2 == 0) {
			FindObjectOfType<AdsCalling> ().ShowInterstialAd ();
		
		} else {
			print ("Call to chartboost ad");
		    ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.GameScreen);

        }
		adcall++;
		PlayerPrefs.SetInt ("AdCallVC", adcall);

        print(PlayerPrefs.GetFloat("Time"));

	}


	string ToMinuteSeconds(float time) {
		// The cast applies before dividing, so 125.7 gives 2 minutes and 5 seconds, shown as "2 :
		// 05". A last frame that dips slightly below 0 still truncates to "0 : 00".
		int minutes = (int)time / 60;
		int seconds = (int)time % 60;
		if (seconds < 10){
			return minutes + " : 0" + seconds;
		}
		else{
			return minutes + " : " + seconds;

		}
	}



	public void pausebuttonclicked()
	{
        // A timeScale of 0 halts physics and makes the countdown's deltaTime 0.
        Time.timeScale = 0.0f;

        int adcall = PlayerPrefs.GetInt("AdCallNo", 0);
		// Even counts try Unity Ads and fall back to AdsCalling when it is not ready, while odd
		// counts use Chartboost.
		if (adcall % 2 == 0) {
			print ("Call to unity ad");
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else {
				
				FindObjectOfType<AdsCalling>().ShowInterstialAd();
			}
		} else {
			print ("Call to chartboost ad");
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.GameScreen);
		}
		adcall++;
		PlayerPrefs.SetInt ("AdCallNo", adcall);
		pausedialouge.SetActive(true);
	}

	public void NitroButtonClickedDown()
	{
        // Holding the button forces full race input and nitro, and NitroButtonClickedUp sets the
        // input back to 0 and stops the sound.
        FindObjectOfType<EVP.VehicleStandardInput>().SetRaceInput(1f);
        FindObjectOfType<VehicleNitro>().NitroButtonClickedDown1();
		nitrobuttonsound.Play ();

	}

	public void NitroButtonClickedUp()
	{
        FindObjectOfType<EVP.VehicleStandardInput>().SetRaceInput(0);
        FindObjectOfType<VehicleNitro>().NitroButtonClickedUp1();
        nitrobuttonsound.Stop();
	}
}
