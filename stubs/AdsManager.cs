// Stands in for the ad service: each call writes one line saying what would be shown.
using UnityEngine;

public static class AdsManager
{
    public static void ShowBanner()
    {
        Debug.Log("Ad: banner shown");
    }
    public static void HideBanner()
    {
        Debug.Log("Ad: banner hidden");
    }
    public static void ShowAdmobInterstitial()
    {
        Debug.Log("Ad: interstitial shown");
    }
}
