/*
 * Runs the bus-selection menu. The left and right buttons move an index through the Cars array.
 * BusStatus reads that bus's unlock flag from PlayerPrefs to show or hide the lock, the price and
 * the buy button. Buying a bus or watching a rewarded ad changes the stored UserCash. currentBus
 * is the state every handler shares, and bus 0 is always treated as owned. Choosing an owned bus
 * saves it as a 1-based SelectedBus and opens the level menu.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using CompleteProject;

public class BusSelectionScriptNew : MonoBehaviour {

    public Text cashText;
    public GameObject BuyButton;
    public GameObject Locked;
    /// <summary>
    /// Indexed by the 0-based currentBus, so it needs at least the 15 entries the arrow buttons can
    /// reach.
    /// </summary>
    public int[] busPrices;
    public Text BusPriceText;
    public GameObject BuyDialog;
    public GameObject NotEnoughCashDialog;
    public GameObject VideoButton;
    public GameObject CarSelectionMenu;
    public GameObject MainSelectionMenu;
    public GameObject LevelSelectionMenu;

    /// <summary>
    /// 0-based index of the bus on screen, kept in 0..14 by the arrow handlers. It is also the
    /// number in the "Bus{n}Status" key read for that bus.
    /// </summary>
    int currentBus;
    public GameObject unlockAll;

    void Awake()
    {
        // Shows the stored cash before Start runs; a missing key reads as 0.
        cashText.text = " " + PlayerPrefs.GetInt("UserCash");
    }
    // Use this for initialization
    void Start ()
    {
        currentBus = 0;
        Time.timeScale = 1;
        HideAllInfo();
        // Starts loading the Google rewarded video early, so Update can show the video button once
        // it is ready.
        FindObjectOfType<GoogleMobileAdsDemoScript>().RequestRewardBasedVideo();
    }

    /// <summary>
    /// Called from Purchaser.ProcessPurchase after the non-consumable purchase. It marks the status
    /// keys Bus1 to Bus15 as owned, refreshes the lock display for the bus now shown and hides the
    /// unlock-all button.
    /// </summary>
    public void UnLockEveryThing()
    {
        PlayerPrefs.SetInt("Bus1Status", 1);
        PlayerPrefs.SetInt("Bus2Status", 1);
        PlayerPrefs.SetInt("Bus3Status", 1);
        PlayerPrefs.SetInt("Bus4Status", 1);
        PlayerPrefs.SetInt("Bus5Status", 1);
        PlayerPrefs.SetInt("Bus6Status", 1);
        PlayerPrefs.SetInt("Bus7Status", 1);
        PlayerPrefs.SetInt("Bus8Status", 1);
        PlayerPrefs.SetInt("Bus9Status", 1);
        PlayerPrefs.SetInt("Bus10Status", 1);
        PlayerPrefs.SetInt("Bus11Status", 1);
        PlayerPrefs.SetInt("Bus12Status", 1);
        PlayerPrefs.SetInt("Bus13Status", 1);
        PlayerPrefs.SetInt("Bus14Status", 1);
        PlayerPrefs.SetInt("Bus15Status", 1);
        BusStatus(currentBus);
        unlockAll.SetActive(false);
    }

    public GameObject [] Cars;
    public Image [] infoImages;
    void HideAllInfo()
    {
    }
    // Update is called once per frame
    void Update ()
    {
        // Checked every frame: the video button is hidden only when neither ad source has a video
        // ready.
        if (Advertisement.IsReady() )
        {
            VideoButton.SetActive(true);
        }
        else if (FindObjectOfType<GoogleMobileAdsDemoScript>().IsRewardedVideoHasBeenLoaded())
        {
            VideoButton.SetActive(true);
        }
        else
        {
            VideoButton.SetActive(false);
        }
    }

    public void BackButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        CarSelectionMenu.SetActive(false);
        MainSelectionMenu.SetActive(true);
        FindObjectOfType<AdsCalling>().ShowInterstialAd();
    }

    public void RightButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        currentBus++;
        // Wraps forward after the 15th bus, e.g. 14 → 15 → 0.
        if(currentBus == 15)
            currentBus = 0;

        // Refreshes the status first, then hides every model so only Cars[currentBus] stays
        // active.
        BusStatus(currentBus);
        HideAllBuses();
        Cars[currentBus].SetActive(true);
    }

    public void LeftButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        currentBus--;
        // Wraps backward, e.g. 0 → -1 → 14.
        if(currentBus == -1)
            currentBus = 14;

        BusStatus(currentBus);
        HideAllBuses();
        Cars[currentBus].SetActive(true);


    }

    void HideAllBuses()
    {
        for(int i=0;i<Cars.Length;i++)
        {
            Cars[i].SetActive(false);
        }
    }
    void Cheat()
    {
        for(int i=1;i<=4;i++)
        {
            PlayerPrefs.SetInt("Bus"+i+"Status",1);
        }
    }

    void BusStatus(int busNumber)
    {
        // Bus 0 is shown as owned without reading a key. For other buses a missing key reads as 0,
        // which means locked. A status other than 0 or 1 leaves the display as it was.
        if (busNumber != 0)
        {
            int status = PlayerPrefs.GetInt("Bus" + busNumber + "Status");
            if (status == 0)
            {
                Locked.SetActive(true);
                BuyButton.SetActive(true);
                BusPriceText.text = busPrices[busNumber] + "XP";
            }
            else if (status == 1)
            {
                Locked.SetActive(false);
                BuyButton.SetActive(false);
                BusPriceText.text = string.Empty;
            }
            
        }
        else if(busNumber == 0)
        {
            Locked.SetActive(false);
            BuyButton.SetActive(false);
            BusPriceText.text = string.Empty;
        }
    }

    public void BuyButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int userCash = PlayerPrefs.GetInt("UserCash");
        // Example: 1500 cash against a price of 1000 opens the confirm dialog, while against 2000
        // it opens the not-enough-cash dialog. In both cases the lock and buy button are hidden
        // while the dialog is open.
        if (userCash >= busPrices[currentBus])
        {
            BuyDialog.SetActive(true);
            HideLockedButtons();
        }
        else
        {
            NotEnoughCashDialog.SetActive(true);
            HideLockedButtons();
            
        }
    }

    void HideLockedButtons()
    {
        BuyButton.SetActive(false);
        Locked.SetActive(false);
    }

    void ShowLockedButtons()
    {
        BuyButton.SetActive(true);
        Locked.SetActive(true);
    }

    public void OkButtonNotEnoughCash()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        NotEnoughCashDialog.SetActive(false);
        // The bus is still locked, so the lock and buy button come back.
        ShowLockedButtons();
    }

    public void NoButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        BuyDialog.SetActive(false);
        ShowLockedButtons();
    }

    public void YesButtonClickedBuyDialog()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        BuyDialog.SetActive(false);
        // The lock and buy button were hidden when the dialog opened and stay hidden, which fits
        // the bus now being owned. Example: 1500 cash with a price of 1000 stores 500.
        PlayerPrefs.SetInt("Bus" + currentBus + "Status",1);
        int userCash = PlayerPrefs.GetInt("UserCash");
        userCash -= busPrices[currentBus];
        PlayerPrefs.SetInt("UserCash", userCash);
        cashText.text = userCash + "";
    }

   	public void nextButtonClicked()
	{
    }

    public void SelectButtonClicked()
    {
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
        int carstatus = PlayerPrefs.GetInt("Bus" + currentBus + "Status");
        // An owned bus, or bus 0, goes on to level selection. A locked bus goes through the same
        // purchase flow as the buy button.
        if (carstatus == 1 || currentBus == 0)
        {
            // Saved 1-based, so bus 0 is stored as 1.
            PlayerPrefs.SetInt("SelectedBus", currentBus + 1);
            CarSelectionMenu.SetActive(false);
            LevelSelectionMenu.SetActive(true);
            FindObjectOfType<LevelSelectionScript>().enabled = true;
        }
        else
        {
            BuyButtonClicked();
        }
    }

    public void VideoButtonClicked()
    {
        // The Unity Ads path adds cash only in HandleShowResult after the video finishes. The
        // Google path adds 500 at once, before the video is shown. If neither source is ready,
        // only the click sound plays.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else if(FindObjectOfType<GoogleMobileAdsDemoScript>().IsRewardedVideoHasBeenLoaded())
        {
            int userCash = PlayerPrefs.GetInt("UserCash");
            userCash += 500;
            PlayerPrefs.SetInt("UserCash", userCash);
            cashText.text = userCash + "";
            FindObjectOfType<GoogleMobileAdsDemoScript>().ShowRewardedVideo();
        }
        GameObject.Find("buttonclick").GetComponent<AudioSource>().Play();
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view adds the 500 reward; a skipped or failed view is only logged.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                int userCash = PlayerPrefs.GetInt("UserCash");
                userCash += 500;
                PlayerPrefs.SetInt("UserCash", userCash);
                cashText.text = userCash + "";
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

}
