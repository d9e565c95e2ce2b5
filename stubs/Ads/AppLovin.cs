// Stand-in for the AppLovin SDK: interstitial and rewarded video, nothing goes over a network.
// Its events reach the listener object's onAppLovinEventReceived by name, as Unity's
// SendMessage does. See Ads.cs. Not AppLovin's code.
using UnityEngine;

public static class AppLovin
{
    const string Interstitial = "AppLovin interstitial", Rewarded = "AppLovin rewarded video";
    static string listener;

    public static void SetSdkKey(string sdkKey)
    {
    }

    public static void InitializeSdk()
    {
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static void PreloadInterstitial()
    {
        Ads.Load(Interstitial, () => Send("LOADEDINTER"), () => Send("LOADINTERFAILED"));
    }

    public static bool HasPreloadedInterstitial()
    {
        return Ads.IsReady(Interstitial);
    }

    public static void ShowInterstitial()
    {
        if (Ads.Show(Interstitial))
            Send("DISPLAYEDINTER");
    }

    public static void LoadRewardedInterstitial()
    {
        Ads.Load(Rewarded, () => Send("LOADEDREWARDED"), () => Send("LOADREWARDEDFAILED"));
    }

    public static bool IsIncentInterstitialReady()
    {
        return Ads.IsReady(Rewarded);
    }

    /// <summary>The video is watched to its end and closed at once.</summary>
    public static void ShowRewardedInterstitial()
    {
        if (Ads.Show(Rewarded))
        {
            Send("REWARDAPPROVEDINFO");
            Send("HIDDENREWARDED");
        }
    }

    static void Send(string message)
    {
        if (listener != null)
            Host.Find(listener)?.SendMessage("onAppLovinEventReceived", message);
    }
}
