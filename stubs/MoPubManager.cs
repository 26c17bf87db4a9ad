// Stand-in for the MoPub ad manager: no network and no ads. Each call logs what it was asked.
using UnityEngine;

public static class MoPubManager
{
    public static string bannerAdId = "banner-ad-unit";
    public static string interstitial_MM = "interstitial-ad-unit";

    public static void CreateBanner(string adUnitId) => Debug.Log("ads: banner created for " + adUnitId);
    public static void Load_Interstitial(string adUnitId) => Debug.Log("ads: interstitial loaded for " + adUnitId);
    public static void Show_Interstitial(string adUnitId) => Debug.Log("ads: interstitial shown for " + adUnitId + " (no ad in this stand-in)");
}
