// Stand-in for the Unity Ads SDK: ready once initialised, and a shown video plays to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // Set by Initialize; a test may clear it to play a device with no ad ready.
        public static bool isInitialized { get; set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Console.WriteLine("Unity Ads: initialised " + gameId + (testMode ? " in test mode" : ""));
        }

        public static bool IsReady() => isInitialized;

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show() => Console.WriteLine("Unity Ads: video shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads: " + placementId + " played to the end");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
