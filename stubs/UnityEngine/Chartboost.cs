// Stand-in for the Chartboost ad SDK: caching and showing an interstitial print what they did.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation GameScreen = new CBLocation("GameScreen");
        readonly string name;

        CBLocation(string name) => this.name = name;

        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine("Chartboost: interstitial cached for " + location);

        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: interstitial shown at " + location);
    }
}
