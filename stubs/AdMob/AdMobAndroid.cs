// Stand-in for the AdMob Android plug-in (AdMobAndroid, AdMobAndroidManager). There is no ad network: as
// the plug-in does, each answer comes on a later frame, never inside the call. A requested interstitial
// is received; once displayed, it is closed on the following frame. The first request puts the manager,
// which delivers the answers, in the scene.
using System;
using UnityEngine;

public static class AdMobAndroid
{
    internal static bool requested, ready, showing;

    public static void requestInterstital(string adUnitId)
    {
        if (!UnityEngine.Object.FindObjectOfType<AdMobAndroidManager>())
            new GameObject("AdMobAndroidManager", typeof(AdMobAndroidManager));
        requested = true;
    }

    public static bool isInterstitalReady()
    {
        return ready;
    }

    public static void displayInterstital()
    {
        showing = ready;
        ready = false;
    }
}

public class AdMobAndroidManager : MonoBehaviour
{
    public static event Action interstitialReceivedAdEvent;
    public static event Action<string> interstitialFailedToReceiveAdEvent;
    public static event Action interstitialDismissingScreenEvent;

    void Update()
    {
        if (AdMobAndroid.requested)
        {
            AdMobAndroid.requested = false;
            AdMobAndroid.ready = true;
            if (interstitialReceivedAdEvent != null)
                interstitialReceivedAdEvent();
        }
        else if (AdMobAndroid.showing)
        {
            AdMobAndroid.showing = false;
            if (interstitialDismissingScreenEvent != null)
                interstitialDismissingScreenEvent();
        }
    }
}
