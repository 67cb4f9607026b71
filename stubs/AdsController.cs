// Stand-in for the ad network: prints the ad it would request or show.
using System;

public static class AdsController
{
    public static void RequestBanner() { Console.WriteLine("Ad: banner requested"); }
    public static void RequestInterstitial() { Console.WriteLine("Ad: interstitial requested"); }
    public static void showInterstaialAdmob() { Console.WriteLine("Ad: AdMob interstitial shown"); }
    public static void showInterstaial() { Console.WriteLine("Ad: interstitial shown"); }
}
