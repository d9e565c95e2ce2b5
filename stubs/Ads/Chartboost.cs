// Stand-in for the Chartboost SDK (ChartboostSDK): interstitial, more-apps page and rewarded
// video, nothing goes over a network. See Ads.cs. Not Chartboost's code.
using System;

namespace ChartboostSDK
{
    public enum CBImpressionError { NoAdFound }

    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();

        public override string ToString()
        {
            return "Default";
        }
    }

    public static class Chartboost
    {
        /// <summary>
        /// Each ad kind has one ready entry whatever the CBLocation, so caching at one location
        /// counts for every location, unlike Chartboost, which caches per location.
        /// </summary>
        const string Interstitial = "Chartboost interstitial", MoreApps = "Chartboost more apps", RewardedVideo = "Chartboost rewarded video";

        public static event Action<CBLocation> didCacheInterstitial, didDisplayInterstitial, didCacheMoreApps, didCloseMoreApps, didCacheRewardedVideo;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadMoreApps, didFailToLoadRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void setShouldDisplayLoadingViewForMoreApps(bool shouldDisplay)
        {
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return Ads.IsReady(Interstitial);
        }

        public static void cacheInterstitial(CBLocation location)
        {
            Ads.Load(Interstitial, () => didCacheInterstitial?.Invoke(location), () => didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound));
        }

        public static void showInterstitial(CBLocation location)
        {
            if (Ads.Show(Interstitial))
                didDisplayInterstitial?.Invoke(location);
        }

        public static bool hasMoreApps(CBLocation location)
        {
            return Ads.IsReady(MoreApps);
        }

        public static void cacheMoreApps(CBLocation location)
        {
            Ads.Load(MoreApps, () => didCacheMoreApps?.Invoke(location), () => didFailToLoadMoreApps?.Invoke(location, CBImpressionError.NoAdFound));
        }

        /// <summary>The page is shown, and closed at once.</summary>
        public static void showMoreApps(CBLocation location)
        {
            if (Ads.Show(MoreApps))
                didCloseMoreApps?.Invoke(location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return Ads.IsReady(RewardedVideo);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Ads.Load(RewardedVideo, () => didCacheRewardedVideo?.Invoke(location), () => didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound));
        }

        /// <summary>The video is watched to its end at once.</summary>
        public static void showRewardedVideo(CBLocation location)
        {
            if (Ads.Show(RewardedVideo))
                didCompleteRewardedVideo?.Invoke(location, 1);
        }
    }
}
