/*
 * Drives the MainMenu, BusSelection and Environment Selection scenes through clicks on menu script
 * methods, using Load and Play from PlayerTest. It then checks which panels are active, the
 * PlayerPrefs keys for cash, buses, levels and rating, and the log text those calls return. Store
 * and ad outcomes come from the stubs. A purchase is declined unless
 * UnityPurchasing.ApproveNextPurchase is called first, and Advertisement.isInitialized is set by
 * hand to choose the AdMob path instead of Unity Ads.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : PlayerTest
{
    /// <summary>
    /// This opens CarSelectionMenu and hides MainMenuButtons.
    /// </summary>
    const string OpenBusSelection = "click MainMenuScriptNew.PlayButtonClicked";

    /// <summary>
    /// Returns activeSelf for each name in the order given, so an array literal can state the
    /// expected layout.
    /// </summary>
    static bool[] Active(params string[] names) => names.Select(n => Obj(n).activeSelf).ToArray();

    [Fact]
    public void TheRateDialogComesEveryThirdVisitUntilRatedAndSignInOncePerRun()
    {
        // This sets the private static flag by reflection, so the string has to match the field
        // name exactly. The flag is static, so it lasts across loads, and the second Load shows
        // that sign-in happens only once.
        typeof(MainMenuScriptNew).GetField("sAutoAuthenticate", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        Assert.Contains("Play Games: signed in", Load("MainMenu"));
        Assert.DoesNotContain("signed in", Load("MainMenu"));
        Assert.False(Obj("RateUsDialog").activeSelf);
        // The third visit opens the rate dialog and hides the main buttons.
        Load("MainMenu");
        Assert.Equal(new[] { true, false }, Active("RateUsDialog", "MainMenuButtons"));

        string liked = Play("click MainMenuScriptNew.LikeButtonClicked");
        Assert.Contains("Opening market://details?id=com.ralvevel.extremecarstunts2019", liked);
        Assert.Equal(new[] { false, true }, Active("RateUsDialog", "MainMenuButtons"));
        // These are visits 4 to 6 after rating. The counter reaches 7, yet the dialog stays
        // closed.
        for (int visit = 4; visit <= 6; visit++)
            Load("MainMenu");
        Assert.Equal(7, PlayerPrefs.GetInt("ShowRateDialog"));
        Assert.False(Obj("RateUsDialog").activeSelf);
    }

    [Fact]
    public void TheMainMenuButtonsDoTheirJobs()
    {
        Load("MainMenu", "click MainMenuScriptNew.ShowRateDialog", "click MainMenuScriptNew.LaterButtonClicked");
        Assert.Equal(new[] { false, true }, Active("RateUsDialog", "MainMenuButtons"));

        // Quit shows a Unity Ads video and the exit dialog. No goes back to the menu, and Yes at
        // the end quits.
        Assert.Contains("Unity Ads: video shown", Play("click MainMenuScriptNew.QuitButtonClicked"));
        Assert.Equal(new[] { true, false }, Active("ExitDialog", "MainMenuButtons"));
        Play("click MainMenuScriptNew.NoButtonClicked");
        Assert.Equal(new[] { false, true }, Active("ExitDialog", "MainMenuButtons"));
        string pages = Play("click MainMenuScriptNew.MoreAppsButtonClicked", "click MainMenuScriptNew.PromoClicked",
            "click MainMenuScriptNew.OnHighScores", "click MainMenuScriptNew.OnAchievements", OpenBusSelection);
        Assert.Contains("Opening market://search?q=pub:Small foot racing", pages);
        Assert.Contains("Opening market://details?id=com.ralvevel.racinggames.policegames.bus.simulator", pages);
        Assert.Contains("Play Games: leaderboard shown", pages);
        Assert.Contains("Play Games: achievements shown", pages);
        Assert.Equal(new[] { true, false }, Active("CarSelectionMenu", "MainMenuButtons"));

        Play("click MainMenuScriptNew.YesButtonClicked");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheMenuBackgroundShowsANewImageEverySixSecondsLoopingThroughFour()
    {
        Load("MainMenu");
        Assert.Equal(new[] { true, false, false, false }, Active("img1", "img2", "img3", "img4"));
        // Worked: after 6 s img2 shows, and 18 s more (24 s, four images at 6 s each) wraps back
        // to img1.
        Play("wait 6");
        Assert.Equal(new[] { false, true, false, false }, Active("img1", "img2", "img3", "img4"));
        Play("wait 18");
        Assert.Equal(new[] { true, false, false, false }, Active("img1", "img2", "img3", "img4"));
    }

    [Fact]
    public void BrowsingWrapsAtFifteenBusesAndShowsTheLockAndPriceOfALockedOne()
    {
        // Going left from the first bus wraps round to bus 15, which is locked at 7000XP.
        Load("MainMenu", OpenBusSelection, "click BusSelectionScriptNew.LeftButtonClicked");
        Assert.Equal(new[] { true, true, false, true }, Active("Locked", "BuyButton", "ShowroomBus1", "ShowroomBus15"));
        Assert.Equal("7000XP", Text("BusPriceText"));
        Play("click BusSelectionScriptNew.RightButtonClicked");
        // Bus 1 is owned, so there is no lock, no buy button and the price is empty.
        Assert.Equal(new[] { false, false, true, false }, Active("Locked", "BuyButton", "ShowroomBus1", "ShowroomBus15"));
        Assert.Equal("", Text("BusPriceText"));
        Play("click BusSelectionScriptNew.RightButtonClicked");
        // Bus 2 is locked at 500XP, the same price the next test pays.
        Assert.Equal(new[] { true, true, true }, Active("Locked", "BuyButton", "ShowroomBus2"));
        Assert.Equal("500XP", Text("BusPriceText"));
    }

    [Fact]
    public void RewardedVideosPayAndTheBuyDialogTakesThePrice()
    {
        // Buying bus 2 without cash opens NotEnoughCashDialog and hides Locked and BuyButton until
        // its Ok is clicked.
        Load("MainMenu", OpenBusSelection, "click BusSelectionScriptNew.RightButtonClicked", "click BusSelectionScriptNew.BuyButtonClicked");
        Assert.Equal(new[] { true, false, false }, Active("NotEnoughCashDialog", "Locked", "BuyButton"));
        Play("click BusSelectionScriptNew.OkButtonNotEnoughCash");
        Assert.Equal(new[] { false, true, true }, Active("NotEnoughCashDialog", "Locked", "BuyButton"));

        // Each rewarded video pays 500: first through Unity Ads, then through AdMob once
        // isInitialized is false, for 1000 in all.
        Assert.Contains("Unity Ads: rewardedVideo played to the end", Play("click BusSelectionScriptNew.VideoButtonClicked"));
        Assert.Equal("500", Text("CashText"));
        UnityEngine.Advertisements.Advertisement.isInitialized = false;
        Assert.Contains("AdMob: rewarded video shown", Play("click BusSelectionScriptNew.VideoButtonClicked"));
        Assert.Equal(1000, PlayerPrefs.GetInt("UserCash"));
        Assert.False(Obj("VideoButton").activeSelf);

        // No closes the buy dialog and leaves the bus locked. Yes pays for it and unlocks it.
        Play("click BusSelectionScriptNew.BuyButtonClicked", "click BusSelectionScriptNew.NoButtonClickedBuyDialog");
        Assert.Equal(new[] { false, true, true }, Active("BuyDialog", "Locked", "BuyButton"));
        Play("click BusSelectionScriptNew.BuyButtonClicked");
        Assert.True(Obj("BuyDialog").activeSelf);
        Play("click BusSelectionScriptNew.YesButtonClickedBuyDialog");
        Assert.Equal(new[] { false, false, false }, Active("BuyDialog", "Locked", "BuyButton"));
        // The purchase is stored as Bus1Status 1, and 1000 minus 500XP leaves CashText at "500".
        Assert.Equal(1, PlayerPrefs.GetInt("Bus1Status"));
        Assert.Equal("500", Text("CashText"));
    }

    [Fact]
    public void SelectingALockedBusLeadsToBuyingAndAnUnlockedOneToTheLevels()
    {
        PlayerPrefs.SetInt("totalLevels", 3);
        // Selecting the locked bus 2 opens NotEnoughCashDialog over the bus menu instead of going
        // to the level menu.
        Load("MainMenu", OpenBusSelection, "click BusSelectionScriptNew.RightButtonClicked", "click BusSelectionScriptNew.SelectButtonClicked");
        Assert.Equal(new[] { true, true, false }, Active("NotEnoughCashDialog", "CarSelectionMenu", "LevelSelectionMenu"));

        Play("click BusSelectionScriptNew.OkButtonNotEnoughCash", "click BusSelectionScriptNew.LeftButtonClicked", "click BusSelectionScriptNew.SelectButtonClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
        Assert.Equal(new[] { false, true }, Active("CarSelectionMenu", "LevelSelectionMenu"));
        // With totalLevels 3, Lock1 to Lock3 are hidden and Lock4 and Lock10 are shown.
        Assert.Equal(new[] { false, false, false, true, true }, Active("Lock1", "Lock2", "Lock3", "Lock4", "Lock10"));
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
    }

    [Fact]
    public void LevelButtonsLoadTheLevelAndTheScrollMenuGoesThroughTheEnvironments()
    {
        Load("BusSelection", "click BusSelectionScriptNew.SelectButtonClicked", "click LevelSelectionScript.BackButtonClicked");
        Assert.Equal(new[] { true, false }, Active("CarSelectionMenu", "LevelSelectionMenu"));
        // The argument 4 stores CurrentLevel 5 and loads Level1 after an AdMob interstitial.
        string level = Play("click BusSelectionScriptNew.SelectButtonClicked", "click LevelSelectionScript.LevelButtonClicked 4");
        Assert.Contains("AdMob: interstitial shown\nScene Level1 loaded", level);
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));

        // In the scroll menu, argument 2 stores CurrentLevel 3 and opens Environment Selection.
        // Choosing environment 2 then sets enviormentNo to 2 and opens BusSelection with its bus
        // menu showing.
        Assert.Contains("Scene Environment Selection loaded", Load("MainMenu", "click LevelSelectionScriptScroll.LevelButtonClicked 2"));
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Contains("Scene BusSelection loaded", Play("click EnvironmentHandler.EnvironmentButtonClicked 2"));
        Assert.Equal(2, GameConstants.enviormentNo);
        Assert.True(Obj("CarSelectionMenu").activeSelf);
        Load("Environment Selection");
        Assert.Contains("Scene MainMenu loaded", Play("click EnvironmentHandler.BackButtonClicked"));
    }

    [Fact]
    public void UnlockingEverythingNeedsAPaidPurchase()
    {
        Load("MainMenu", OpenBusSelection);
        // Without approval the stub store declines, so neither Bus15Status nor InAppDone is set
        // and the unlock button stays.
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'com.ralvevel.extremecarstunts2019.unlockall', PurchaseFailureReason: PaymentDeclined",
            Play("click Purchaser.BuyNonConsumable"));
        Assert.Equal(0, PlayerPrefs.GetInt("Bus15Status") + PlayerPrefs.GetInt("InAppDone"));
        Assert.True(Obj("UnlockAllButton").activeSelf);

        // A single approved purchase unlocks all 15 buses, sets InAppDone and hides the button.
        UnityPurchasing.ApproveNextPurchase();
        Play("click Purchaser.BuyNonConsumable");
        Assert.All(Enumerable.Range(1, 15), bus => Assert.Equal(1, PlayerPrefs.GetInt("Bus" + bus + "Status")));
        Assert.Equal(1, PlayerPrefs.GetInt("InAppDone"));
        Assert.False(Obj("UnlockAllButton").activeSelf);
        // Restore fails because the stub reports LinuxPlayer as the platform.
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", Play("click Purchaser.RestorePurchases"));
    }
}
