// Stand-in for the AdMob scripts the game keeps on its Ads object: a rewarded video that loads
// at once and is used up when shown, and an interstitial.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    bool loaded;

    public void RequestRewardBasedVideo()
    {
        loaded = true;
        Console.WriteLine("AdMob: rewarded video loaded");
    }

    public bool IsRewardedVideoHasBeenLoaded() => loaded;

    public void ShowRewardedVideo()
    {
        loaded = false;
        Console.WriteLine("AdMob: rewarded video shown");
    }
}

public class AdsCalling : MonoBehaviour
{
    public void ShowInterstialAd() => Console.WriteLine("AdMob: interstitial shown");
}
