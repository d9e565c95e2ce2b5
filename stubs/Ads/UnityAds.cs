// Stand-in for Unity Ads (UnityEngine.Advertisements), nothing goes over a network: once
// initialised, the SDK keeps its placements loaded itself while the host's adFill says there are
// ads to give, and a shown ad is watched to its end. See Ads.cs. Not Unity's code.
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
        public static bool isInitialized
        {
            get { return Host.readyAds.Contains("Unity Ads"); }
        }

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            Host.readyAds.Add("Unity Ads");
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized && Host.adFill;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            bool ready = IsReady(placementId);
            if (ready)
                Host.Print("ad: Unity Ads " + placementId + " shown");
            showOptions.resultCallback?.Invoke(ready ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
