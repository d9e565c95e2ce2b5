// Stand-in for the AdMob SDK (GoogleMobileAds.Api): interstitial and banner, nothing goes over a
// network. See Ads.cs. Not Google's code.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class InterstitialAd
    {
        /// <summary>
        /// All instances share this one name in the host's ready set and the ad unit ID is ignored,
        /// unlike the SDK, where each InterstitialAd loads its own ad.
        /// </summary>
        const string Ad = "AdMob interstitial";

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Ads.Load(Ad, () => AdLoaded?.Invoke(this, EventArgs.Empty), () => AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" }));
        }

        public bool IsLoaded()
        {
            return Ads.IsReady(Ad);
        }

        public void Show()
        {
            Ads.Show(Ad);
        }

        public void Destroy()
        {
            UnityEngine.Host.readyAds.Remove(Ad);
        }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Ads.Load("AdMob banner", () => AdLoaded?.Invoke(this, EventArgs.Empty), () => AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" }));
        }

        public void Show()
        {
            UnityEngine.Host.Print("ad: AdMob banner shown");
        }

        public void Hide()
        {
            UnityEngine.Host.Print("ad: AdMob banner hidden");
        }

        public void Destroy()
        {
        }
    }
}
