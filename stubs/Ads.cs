// Stand-ins for the ad SDKs (ad services are not rebuilt here): Unity Ads, Heyzap and the Google
// Mobile Ads sample script. Each prints what it was asked to do; nothing is shown or paid.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string appId, bool testMode)
        {
            initialized = true;
            Console.WriteLine("[ads] Unity Ads initialized");
        }

        public static bool IsReady() => initialized;

        public static void Show() => Console.WriteLine("[ads] Unity Ads video shown");
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options) => Console.WriteLine("[ads] Heyzap started");
    }
}

/// <summary>
/// Interstitials of Google Mobile Ads, on "Admob" in the mission and on "Main Camera" in the level
/// picker, which sends it requestInterstitial and showInterstitial. One is shown only after one was
/// requested, once.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    bool loaded;

    public void RequestInterstitial()
    {
        loaded = true;
        Console.WriteLine("[ads] interstitial requested");
    }

    public void ShowInterstitial()
    {
        Console.WriteLine(loaded ? "[ads] interstitial shown" : "[ads] interstitial not loaded");
        loaded = false;
    }

    void requestInterstitial() => RequestInterstitial();

    void showInterstitial() => ShowInterstitial();
}
