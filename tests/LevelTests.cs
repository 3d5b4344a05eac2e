using System.Collections.Generic;
using System.Linq;
using EVP;
using SWS;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests : PlayerTest
{
    const string Ok = "click ObjectiveDialogScript.OkButtonClicked";

    static Vector3 At(string name) => Obj(name).transform.position;

    [Theory]
    [InlineData(1, new[] { false, false, true })]
    [InlineData(2, new[] { true, true, false })]
    [InlineData(3, new[] { false, false, false })]
    public void ALevelStartsAtItsPositionAndWaitsForTheObjective(int controls, bool[] buttons)
    {
        PlayerPrefs.SetInt("CurrentLevel", 3);
        PlayerPrefs.SetInt("Controls", controls);
        Load("Level1", "wait 1");
        Assert.Equal(new[] { false, true, false }, new[] { "Level2", "Level3", "Level4" }.Select(l => Obj(l).activeSelf));
        Assert.Equal(Obj("Level3").transform.position, At("Cars"));
        Assert.Equal("Level 3", Text("LevelText"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("", Text("TimeText"));
        Assert.False(Obj("PauseButton").activeSelf);

        Play(Ok);
        Assert.Equal("1 : 59", Text("TimeText"));
        Assert.Equal(buttons, new[] { "LeftButton", "RightButton", "SteeringWheel" }.Select(b => Obj(b).activeSelf));
        Assert.True(Obj("PauseButton").activeSelf);
        Assert.Equal(controls == 3, Get<VehicleStandardInput>("VehicleInput").tilt);
    }

    [Fact]
    public void TheTimerCountsDownAndRunningOutFailsTheLevel()
    {
        Load("Level1", Ok, "wait 115");
        Assert.Equal("0 : 04", Text("TimeText"));
        Assert.Contains("Chartboost: interstitial shown", Play("wait 5.1"));
        // Once the timer runs out, a Chartboost interstitial is shown, while the second failure
        // after the restart shows an AdMob one.
        Assert.True(Obj("GameFailDialog").activeSelf);
        Assert.Equal(0, Time.timeScale);
        // Failure stops GPSound and plays LevelFailsound.
        Assert.False(Get<AudioSource>("GPSound").isPlaying);
        Assert.True(Get<AudioSource>("LevelFailsound").isPlaying);

        Assert.Contains("Scene Level1 loaded", Play("click GameFailScript.RestartButtonClicked"));
        // Ok and then wait 121 run the whole 119-second countdown out again in the restarted
        // level.
        Assert.Contains("AdMob: interstitial shown", Play(Ok, "wait 121"));
        Assert.Contains("Scene MainMenu loaded", Play("click GameFailScript.HomeButtonClicked"));
        // Going home puts timeScale back to 1, after the failure had set it to 0.
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// This runs once with Unity Ads ready and once without. The revive must work either way, and
    /// the rewarded video line appears only when the ads are ready.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ReviveAfterATimeOutPutsTheSelectedBusAtTheLastCheckpoint(bool unityAdsReady)
    {
        // SelectedBus 2 makes Bus2 the bus that the revive moves. Entering Checkpoint with Bus2
        // stores the checkpoint before the countdown ends.
        PlayerPrefs.SetInt("SelectedBus", 2);
        Load("Level1", Ok, "enter Checkpoint Bus2", "wait 121");
        Assert.False(Obj("Marker").activeSelf);
        // This static flag is set just before the click, so it decides which ad path the revive
        // takes.
        Advertisement.isInitialized = unityAdsReady;
        string revived = Play("click GameFailScript.ReviveButtonClicked");
        Assert.Equal(unityAdsReady, revived.Contains("Unity Ads: rewardedVideo played to the end"));
        Assert.False(Obj("GameFailDialog").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Obj("PauseButton").activeSelf);
        Assert.Equal(At("Checkpoint"), At("Cars"));
        Assert.Equal(At("Checkpoint"), At("Bus2"));
        // The yaw is compared to 270 at two decimal places, which is the precision argument of
        // xUnit's Assert.Equal for doubles.
        Assert.Equal(270, Obj("Bus2").transform.eulerAngles.y, 2);
        Assert.False(Get<Rigidbody>("Bus2").isKinematic);
    }

    [Fact]
    public void AParkedBusTakesThePassengerAboardAndCompletesTheLevel()
    {
        // Half a second in the spot followed by leaving must reset parking: the image is hidden
        // and its fillAmount is 0.
        Load("Level1", Ok, "enter FinalPosition Bus1", "wait 0.5", "exit FinalPosition Bus1");
        Assert.False(Obj("ParkingImage").activeSelf);
        Assert.Equal(0, Get<Image>("ParkingImage").fillAmount);
        // Entering again for 0.5 s does not switch cameras yet. The further 0.6 s below (1.1 s in
        // all) does, so staying parked finishes somewhere between those times.
        Play("enter FinalPosition Bus1", "wait 0.5");
        Assert.True(Obj("Main Camera").activeSelf);

        Play("wait 0.6");
        Assert.Equal(new[] { false, true }, new[] { "Main Camera", "ParkingCamera" }.Select(c => Obj(c).activeSelf));
        // Once parked, Bus1 and Bus4 are both kinematic, and Bus4 is the bus lined up with
        // FinalPosition on x.
        Assert.All(new[] { "Bus1", "Bus4" }, bus => Assert.True(Get<Rigidbody>(bus).isKinematic));
        Assert.Equal(At("FinalPosition").x, At("Bus4").x);
        Assert.False(Obj("arrow").activeSelf);
        Assert.False(Obj("Characters").activeSelf);

        // 1.5 s later the characters appear and the Passenger walks. The level completes only when
        // the Passenger enters Bus1.
        Play("wait 1.5");
        Assert.True(Obj("Characters").activeSelf);
        Assert.True(Get<splineMove>("Passenger").enabled);
        Assert.True(Get<Animator>("Passenger").GetBool("walk"));
        Assert.False(Obj("GameCompleteDialog").activeSelf);
        Play("enter Passenger Bus1");
        Assert.False(Obj("Passenger").activeSelf);
        Assert.True(Obj("GameCompleteDialog").activeSelf);
    }

    /// <summary>
    /// Each row is level, highest unlocked, highest after. Finishing level 3 when 3 is the highest
    /// unlocks 4, while finishing level 2 leaves the highest at 3.
    /// </summary>
    [Theory]
    [InlineData(3, 3, 4)]
    [InlineData(2, 3, 3)]
    public void CompletingALevelPaysAndUnlocksTheNextOnlyFromTheHighest(int level, int highest, int unlocked)
    {
        PlayerPrefs.SetInt("CurrentLevel", level);
        PlayerPrefs.SetInt("totalLevels", highest);
        // Declining the dance and then waiting 2 s is enough to complete the level, and the next
        // two tests rely on this too.
        string done = Load("Level1", Ok, "click ExitCarScript.DanceDialogNoButtonClicked", "wait 2");
        Assert.Contains("Play Games: score posted", done);
        Assert.Contains("Play Games: achievement ACHIEVEMENT_LEVEL_" + level + "_ID unlocked", done);
        // Worked for level 3: RewardText is "1500" and UserCash is 2000, which is 500 more than
        // the reward.
        Assert.Equal((500 * level).ToString(), Text("RewardText"));
        Assert.Equal(500 * level + 500, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal(unlocked, PlayerPrefs.GetInt("totalLevels"));
        Assert.Equal(0, Time.timeScale);

        Play("click GameCompleteScript.NextButtonClicked");
        Assert.Equal("Level " + (level + 1), Text("LevelText"));
        Assert.Contains("Scene MainMenu loaded", Play(Ok, "click ExitCarScript.DanceDialogNoButtonClicked", "wait 2", "click GameCompleteScript.HomeButtonClicked"));
    }

    [Fact]
    public void AfterTheTenthLevelNextGoesToTheMainMenu()
    {
        // From level 10, Next loads MainMenu rather than another level.
        PlayerPrefs.SetInt("CurrentLevel", 10);
        Assert.Contains("Scene MainMenu loaded", Load("Level1", Ok, "click ExitCarScript.DanceDialogNoButtonClicked", "wait 2", "click GameCompleteScript.NextButtonClicked"));
    }

    [Fact]
    public void LeavingTheBusLeadsToTheChallanAndTheDance()
    {
        // Leaving the bus moves PlayerCharacter to PlayerPosition1 and aims the camera at it
        // without velocity following. It also freezes all four buses and shows the joystick in
        // place of the driving buttons.
        Load("Level1", Ok, "click ExitCarScript.ExitCarClicked");
        Assert.Equal(At("PlayerPosition1"), At("PlayerCharacter"));
        Assert.Equal("PlayerCharacter", Get<VehicleCameraController>("Main Camera").target.name);
        Assert.False(Get<VehicleCameraController>("Main Camera").smoothFollowSettings.followVelocity);
        Assert.All(new[] { "Bus1", "Bus2", "Bus3", "Bus4" }, bus => Assert.True(Get<Rigidbody>(bus).isKinematic));
        Assert.Equal(new[] { true, false, false }, new[] { "Joystick", "ExitCarButton", "PauseButton" }.Select(o => Obj(o).activeSelf));

        // Reaching ChallanPoint opens the challan dialog. Its Ok hides ParkingPath, shows
        // ChallanPassenger and turns GPSound off.
        Play("enter PlayerCharacter ChallanPoint");
        Assert.Equal(new[] { true, false }, new[] { "ChallanDialog", "Joystick" }.Select(o => Obj(o).activeSelf));
        Play("click ExitCarScript.OkButtonclicked");
        Assert.Equal(new[] { false, false, true }, new[] { "ChallanDialog", "ParkingPath", "ChallanPassenger" }.Select(o => Obj(o).activeSelf));
        Assert.True(Get<Animator>("ChallanPassenger").enabled);
        Assert.False(Get<AudioSource>("GPSound").enabled);
        // The dance dialog is still hidden 0.9 s after the challan Ok and can be answered at 1.0
        // s.
        Play("wait 0.9");
        Assert.False(Obj("DanceDialog").activeSelf);
        Play("wait 0.1", "click ExitCarScript.DanceDialogYesButtonClicked", "wait 1");
        Assert.Null(Obj("Harry").transform.parent);
        Assert.Equal(new[] { true, false }, new[] { "FakePoliceMan", "PlayerAnimator" }.Select(o => Obj(o).activeSelf));
        Assert.True(Get<AudioSource>("DanceSound").enabled);
        // Worked: the complete dialog appears 18 s after Yes (1 + 16.9 + 0.1) and is not there yet
        // at 17.9 s.
        Play("wait 16.9");
        Assert.False(Obj("GameCompleteDialog").activeSelf);
        Play("wait 0.1");
        Assert.True(Obj("GameCompleteDialog").activeSelf);

        // CarKinematicFalse undoes the freeze that leaving the bus caused.
        Play("click ExitCarScript.CarKinematicFalse");
        Assert.All(new[] { "Bus1", "Bus2", "Bus3", "Bus4" }, bus => Assert.False(Get<Rigidbody>(bus).isKinematic));
    }

    [Fact]
    public void PauseStopsTimeUntilResumed()
    {
        Load("Level1", Ok);
        // The first pause logs "Call to unity ad" just before an AdMob interstitial, and the
        // second pause below shows a Chartboost one. During the pause, 1 s of waiting leaves the
        // timer at 1 : 59 because timeScale is 0.
        Assert.Contains("Call to unity ad\nAdMob: interstitial shown", Play("click GameplayScript.pausebuttonclicked", "wait 1"));
        Assert.Equal(new object[] { 0f, true, true, "1 : 59" }, new object[] { Time.timeScale, Obj("PauseDialog").activeSelf, PauseMenuScript.isGamePaused, Text("TimeText") });
        Play("click PauseMenuScript.ResumeButtonClicked");
        Assert.Equal(new object[] { 1f, false, false }, new object[] { Time.timeScale, Obj("PauseDialog").activeSelf, PauseMenuScript.isGamePaused });
        Assert.Contains("Chartboost: interstitial shown", Play("click GameplayScript.pausebuttonclicked"));
    }

    [Fact]
    public void NitroPushesTheBusWhileHeld()
    {
        Load("Level1", Ok, "click GameplayScript.NitroButtonClickedDown");
        Assert.Equal(1, Get<VehicleStandardInput>("VehicleInput").raceInput);
        Assert.True(Obj("NitroEffect").activeSelf);
        Assert.True(Get<AudioSource>("NitroSound").isPlaying);
        Play("click GameplayScript.NitroButtonClickedUp");
        Assert.Equal(0, Get<VehicleStandardInput>("VehicleInput").raceInput);
        Assert.False(Obj("NitroEffect").activeSelf);
        Assert.False(Get<AudioSource>("NitroSound").isPlaying);
    }

    [Fact]
    public void TrafficStopsAtTheSignalAndGoesOn()
    {
        // The traffic car's collider turns on between 0.9 s and 1.0 s after Ok.
        Load("Level1", Ok, "wait 0.9");
        Assert.False(Get<BoxCollider>("TrafficCar").enabled);
        Play("wait 0.1");
        Assert.True(Get<BoxCollider>("TrafficCar").enabled);

        // At the signal the splineMove pauses and Wheel1 keeps its rotation for 0.5 s. On exit the
        // path resumes and the wheel turns again straight away.
        Play("enter TrafficSignal TrafficCar");
        Quaternion stopped = Obj("Wheel1").transform.rotation;
        Play("wait 0.5");
        Assert.True(Get<splineMove>("TrafficCar").paused);
        Assert.Equal(stopped, Obj("Wheel1").transform.rotation);
        Play("exit TrafficSignal TrafficCar");
        Assert.False(Get<splineMove>("TrafficCar").paused);
        Assert.NotEqual(stopped, Obj("Wheel1").transform.rotation);
    }

    [Fact]
    public void ThePointerStandsOverTheSelectedBus()
    {
        PlayerPrefs.SetInt("SelectedBus", 3);
        Load("Level1", Ok, "wait 0.1");
        // Only x and z have to match Bus3, so the height may differ, and the pointer sits at 90
        // degrees about z.
        Assert.Equal(new[] { At("Bus3").x, At("Bus3").z, 90 }, new[] { At("Pointer").x, At("Pointer").z, Obj("Pointer").transform.eulerAngles.z });
    }

    [Fact]
    public void TheShowroomBusIconRotorFlameAndPoliceLightsMove()
    {
        // One second after bus selection opens, the showroom bus has turned to a yaw between 30
        // and 31 degrees and the video icon has rotated.
        Load("MainMenu", "click MainMenuScriptNew.PlayButtonClicked", "wait 1");
        Assert.InRange(Obj("ShowroomBus1").transform.eulerAngles.y, 30, 31);
        Assert.NotEqual(0, Obj("VideoIcon").transform.eulerAngles.z);

        Load("Level1", Ok);
        HashSet<string> seen = new HashSet<string>();
        // This samples 40 frames of 0.02 s (0.8 s) and keeps each distinct state of the flame
        // image and the two police lights.
        for (int frame = 0; frame < 40; frame++)
        {
            Play("wait 0.02");
            Image flame = Get<Image>("Flame");
            seen.Add(flame.enabled + " " + flame.sprite + " blue " + Get<LensFlare>("BlueLight").enabled + " red " + Get<LensFlare>("RedLight").enabled);
        }
        // Each expected string only has to be a substring of some sampled state. Between them they
        // show the flame stepping from flame1 to flame4 and being disabled on flame4, each light
        // on, and both lights off at once.
        Assert.All(new[] { "True flame1", "True flame2", "True flame3", "True flame4", "False flame4", "blue True", "blue False red False", "red True" },
            state => Assert.Contains(seen, s => s.Contains(state)));
        Assert.NotEqual(0, Obj("Rotor").transform.eulerAngles.z);
    }

    [Fact]
    public void ACollisionIsLogged()
    {
        // No Ok is sent, so this shows the collision is logged even while the objective dialog is
        // open.
        Assert.Contains("Colliding", Load("Level1", "collide Bus1 TrafficCar"));
    }
}
