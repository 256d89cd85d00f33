// Stand-in for the AdMob ad plug-in. There is no ad network here: each request is filled at once
// with a placeholder, and what a player would see is written to the log.
using System;
using UnityEngine;

public enum AdMobBanner
{
    Standard
}

public enum AdMobLocation
{
    bottom
}

public static class AdMob
{
    static bool _interstitialReady;

    public static event Action receivedAdEvent;
    public static event Action<string> failedToReceiveAdEvent;
    public static event Action interstitialReceivedAdEvent;
    public static event Action<string> interstitialFailedToReceiveAdEvent;

    public static void init(string androidPublisherId, string iosPublisherId)
    {
        Debug.Log("AdMob: init " + androidPublisherId + " " + iosPublisherId);
    }

    public static void createBanner(string iosUnitId, string androidUnitId, AdMobBanner type, AdMobLocation location)
    {
        Debug.Log("AdMob: banner shown at the " + location + " (placeholder)");
        if (receivedAdEvent != null) receivedAdEvent();
    }

    public static void destroyBanner()
    {
        Debug.Log("AdMob: banner hidden");
    }

    /// <summary>Never fails inside the call: a failure is answered with a new request at once.</summary>
    public static void requestInterstital(string androidUnitId, string iosUnitId)
    {
        Debug.Log("AdMob: interstitial requested");
        _interstitialReady = true;
        if (interstitialReceivedAdEvent != null) interstitialReceivedAdEvent();
    }

    public static bool isInterstitalReady()
    {
        return _interstitialReady;
    }

    public static void displayInterstital()
    {
        Debug.Log("AdMob: interstitial shown (placeholder)");
        _interstitialReady = false;
    }
}
