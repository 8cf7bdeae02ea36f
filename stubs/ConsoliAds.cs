// Stand-in for the ConsoliAds ad mediation SDK. Nothing is fetched from a network: banners,
// interstitials and native ads print what they show; a rewarded slot is filled by LoadRewarded while
// the ad network fills (FillsRequests, the host's "ads on|off"), and a filled slot plays once.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();

    public static event Action onConsoliAdsInitializationSuccess;
    public static event Action onRewardedVideoAdCompletedEvent;

    /// <summary>Whether the ad network fills requests.</summary>
    public bool FillsRequests = true;

    readonly HashSet<int> filledRewarded = new HashSet<int>();

    /// <summary>How often each native ad slot was drawn.</summary>
    public readonly Dictionary<int, int> nativeAdDraws = new Dictionary<int, int>();

    internal static void Reset()
    {
        Instance = new ConsoliAds();
        onConsoliAdsInitializationSuccess = null;
        onRewardedVideoAdCompletedEvent = null;
    }

    public void initialize(bool userConsent)
    {
        Engine.Out.WriteLine("ad: initialized");
        onConsoliAdsInitializationSuccess?.Invoke();
    }

    public void ShowBanner(int sceneIndex)
    {
        Engine.Out.WriteLine("ad: banner " + sceneIndex);
    }

    public void ShowInterstitial(int sceneIndex)
    {
        Engine.Out.WriteLine("ad: interstitial " + sceneIndex);
    }

    public void LoadRewarded(int sceneIndex)
    {
        if (FillsRequests) filledRewarded.Add(sceneIndex);
    }

    /// <summary>A filled slot stays available only while the network fills.</summary>
    public bool IsRewardedVideoAvailable(int sceneIndex)
    {
        return FillsRequests && filledRewarded.Contains(sceneIndex);
    }

    public void ShowRewardedVideo(int sceneIndex)
    {
        if (!IsRewardedVideoAvailable(sceneIndex) || !filledRewarded.Remove(sceneIndex))
        {
            Engine.Out.WriteLine("ad: no rewarded video " + sceneIndex);
            return;
        }
        Engine.Out.WriteLine("ad: rewarded video " + sceneIndex);
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    public void ConfigureAdmobNativeAd(int sceneIndex, GameObject adObject, string firstImage, string secondImage)
    {
        Engine.Out.WriteLine("ad: native ad " + sceneIndex + " configured on " + adObject.name);
    }

    public void ConfigureFacebookNativeAd(int sceneIndex, GameObject adObject, Text advertiserName, Text socialContext, Text body,
        Text sponsored, Text status, GameObject mediaView, GameObject iconImage, Button callToActionButton)
    {
        Engine.Out.WriteLine("ad: native ad " + sceneIndex + " configured on " + adObject.name);
    }

    public void ShowNativeAd(int sceneIndex)
    {
        Engine.Out.WriteLine("ad: native ad " + sceneIndex);
    }

    /// <summary>Draws the native ad with GUI calls, so it works only inside OnGUI.</summary>
    public void onGUIForNativeAd(int sceneIndex)
    {
        if (!Engine.InGUI) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
        nativeAdDraws[sceneIndex] = nativeAdDraws.TryGetValue(sceneIndex, out int n) ? n + 1 : 1;
    }
}
