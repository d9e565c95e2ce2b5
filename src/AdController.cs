/*
 * Runs one persistent ad manager for Chartboost, AppLovin, AdMob and Unity Ads, giving the game a
 * single place to cache, show and hide ads. Start caches interstitials and rewarded videos after 2
 * s and, from the fourth launch on, tries a full-screen ad after 4 s. Update then retries a
 * full-screen ad every 300 s. The Show* methods are chained with || in priority order, and each
 * returns true only when its network had an ad ready and showed it. Most misses start a new load,
 * so a later call can succeed. Rewarded results from every network go out through the static
 * onRewardedVideoAd event, and canShowBanner keeps a banner that finishes loading after a hide
 * call hidden.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using ChartboostSDK;

using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AdController : MonoBehaviour
{

    //==============configuration variables===========
    public bool InternalLoggingEnabled = true;
    public bool ExternalLoggingEnabled = true;
    /// <summary>
    /// Gates the full-screen, Unity video and banner paths. The rewarded-video and Chartboost
    /// more-apps show methods never read it, so those still play when it is false.
    /// </summary>
    public bool isAdsEnabled = true;


    //============================private variables==============
	private string AppLovin_SDK_KEY = string.Empty;

    /// <summary>
    /// Last requested banner visibility. It is read when an AdMob banner finishes loading, because
    /// the load can complete after ShowAdmobBanner or HideAdmobBanner has already returned.
    /// </summary>
    private bool canShowBanner = false;

    /// <summary>
    /// Optional on-screen log. When assigned, AddLog appends every message to it, and nothing in
    /// this class ever trims it.
    /// </summary>
    public Text logText;
    /// <summary>
    /// Set by the first instance to run Awake. Later instances destroy themselves, so this stays
    /// the one live controller across scene loads.
    /// </summary>
    private static AdController sharedInstance;

    // interstitial ad
    private InterstitialAd admobInterstitialAd;
    /// <summary>
    /// Created on the first ShowAdmobBanner call, reused by later calls, and destroyed in
    /// OnDestroy.
    /// </summary>
    private BannerView admobBannerView;
    //change this for your own admob ca-app-pub-XXX/XXX

    private const string Admob_iOS_Banner_ID = "ca-app-pub-3940256099942544/6300978111";
    private const string Admob_iOS_Interestitial_ID = "ca-app-pub-3940256099942544/1033173712";
    private const string Admob_Android_Banner_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    private const string Admob_Android_Interestitial_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

    /// <summary>
    /// Unity Ads game IDs, chosen by InitUnityAds for Android or iPhone player builds only.
    /// </summary>
    private const string Unity_Ads_iOS_GAME_ID = "YOUR_UNITY_ADS_IOS_GAME_ID";
    private const string Unity_Ads_Android_GAME_ID = "YOUR_UNITY_ADS_ANDROID_GAME_ID";
    /// <summary>
    /// Placement for the plain video shown by ShowUnityAd. Its result is only logged.
    /// </summary>
    private const string Unity_Ads_VIDEO_PLACEMENT_ID = "defaultZone";
    /// <summary>
    /// Placement for rewarded videos. Its outcome is turned into an onRewardedVideoAd call by
    /// HandleRewardedVideoShowResult.
    /// </summary>
    private const string Unity_Ads_REWARDED_VIDEO_PLACEMENT_ID = "rewardedVideo";

    /// <summary>
    /// Used only when RequestBanner first creates the banner, so changing it does not move a banner
    /// that already exists.
    /// </summary>
    private const AdPosition bannerPosition = AdPosition.Bottom;


 

 

   

    //PrefsKey
    private const string App_Launches = "PREFS_App_Launches";

    //Timer in seconds
    private float time = 0f;
    /// <summary>
    /// Seconds of accumulated frame time between timed full-screen attempts. 300 s is five minutes,
    /// or about 18000 frames at 60 fps.
    /// </summary>
    private float showAdAt = 300;

    /// <summary>
    /// This event is forwarded to Functions such as ShowUnityRewardedVideoAd, ShowChartboostRewardedVideoAd and ShowAppLovinRewardedVideoAd
    /// </summary>
    public static event Action<RALSALIO.AdStatus, string> onRewardedVideoAd;

    // ===================================================Unity===========================================

    void Awake()
    {
        // A second controller removes its whole GameObject and returns before touching the shared
        // reference, so the original keeps its loaded ads and banner.
        if (sharedInstance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        sharedInstance = this;
        // Keeps the controller alive across scene changes such as the LoadLevel call in
        // DressupScreen, so the screens can always reach it through SharedInstance.
        DontDestroyOnLoad(this.gameObject);
	}


    // Use this for initialization
    void Start()
    {
        // SDK setup, caching and the launch ad run only in player builds. In the editor, only the
        // Chartboost setting below is applied.
        if (!isEditor())
        {
		    AppLovin.SetSdkKey( AppLovin_SDK_KEY );
		    AppLovin.InitializeSdk();
		    // Registers this GameObject's name as the AppLovin listener, which is how
		    // onAppLovinEventReceived gets called. Nothing in this class calls that method
		    // directly.
		    AppLovin.SetUnityAdListener( this.gameObject.name );


		    // Invoke looks methods up by name, so renaming CacheInterstitials or
		    // CacheRewardedVideos silently stops these calls. The 2 s wait comes before the 4 s
		    // launch ad, so loading has started by the time the ad is tried.
		    Invoke("CacheInterstitials", 2f);
		    Invoke("CacheRewardedVideos", 2);

		    // The stored count stops at 3. Launches one to three raise it from 0 to 3 and show
		    // nothing. From the fourth launch on it reads 3, the ad branch is taken and the count
		    // is no longer written.
		    int numLaunches = PlayerPrefs.GetInt(App_Launches, 0);
		    if (numLaunches > 2)
		    {
		        Invoke("ShowBestFullscreenAd", 4f);
		    }
		    else
		    {
		        numLaunches++;
		        PlayerPrefs.SetInt(App_Launches, numLaunches);
		    }
		}

        // Runs on every platform, including the editor. CacheInterstitials sets the same flag
        // again on devices.
        Chartboost.setShouldDisplayLoadingViewForMoreApps(true);
    }

    void OnEnable()
    {
        // Chartboost callbacks are static events, so they are added here and removed in OnDisable.
        // Otherwise a disabled or destroyed controller would still receive them.
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;

        Chartboost.didDisplayInterstitial += didDisplayInterstitial;

        // More Apps Delegates
        Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
        Chartboost.didCacheMoreApps += didCacheMoreApps;
        Chartboost.didCloseMoreApps += didCloseMoreApps;

        //Rewarded Video
        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;

        //RewardedVideo
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
    }

    void OnDisable()
    {
        // Remove event handlers
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didCacheInterstitial -= didCacheInterstitial;

        Chartboost.didDisplayInterstitial -= didDisplayInterstitial;

        // More Apps Delegates
        Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
        Chartboost.didCacheMoreApps -= didCacheMoreApps;
        Chartboost.didCloseMoreApps -= didCloseMoreApps;

        //Rewarded Video
        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;

        //RewardedVideo
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    }

    void OnDestroy()
    {
        // The AdMob interstitial and banner are released here. Chartboost handlers were already
        // removed by OnDisable, which Unity runs before OnDestroy.
        if (admobInterstitialAd != null)
        {
            admobInterstitialAd.Destroy();
        }
        if (admobBannerView != null)
        {
            admobBannerView.Destroy();
        }
    }



    // Update is called once per frame
    void Update()
    {
        // time does not advance on the frame that fires. It resets to 0 whether or not an ad was
        // shown, so a miss waits another full 300 s. Only AppLovin and then Chartboost are tried,
        // and there is no editor check here.
        if (time > showAdAt)
        {
            time = 0;
            if (ShowAppLovinFullScreenAd() || ShowChartboostFullscreenAd() )
            {
                AddLog("Timer has shown ads");
            }
        }
        else
        {
            time += Time.deltaTime;
        }
    }

    // ================================================None Unity Functions=====================================

    public static AdController SharedInstance()
    {
        // Returns null until a controller has run Awake. The screen classes use the result without
        // checking for null.
        return sharedInstance;
    }

    public static bool isEditor()
    {
        // Covers the macOS, Windows and Linux editors. Every player build, including standalone
        // desktop, counts as a device.
        return Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.LinuxEditor;
    }

    //events=========Chartboost
    void didDisplayInterstitial(CBLocation location)
    {
        AddLog("CB didDisplayInterstitial: " + location);
    }
    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        AddLog("CB didFailToLoadInterstitial: " + string.Format("{0} at location {1}", error, location));
    }
    void didCacheInterstitial(CBLocation location)
    {
        AddLog("CB didCacheInterstitial: " + location);
    }
    void didFailToLoadMoreApps(CBLocation location, CBImpressionError error)
    {
        AddLog("CB didFailToLoadMoreApps: " + string.Format("{0} at location: {1}", error, location));
    }

    void didCloseMoreApps(CBLocation location)
    {
        AddLog("CB didCloseMoreApps at location: " + string.Format("{0}", location));
        // Closing the more-apps screen immediately tries a full-screen ad, with AdMob first.
        ShowMoreAppsCloseAd();
    }
    void didCacheMoreApps(CBLocation location)
    {
        AddLog("CB didCacheMoreApps at location: " + string.Format("{0}", location));
    }
    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        AddLog("CB didFailToLoadRewardedVideo: " + string.Format("{0} at location {1}", error, location));
    }
    void didCacheRewardedVideo(CBLocation location)
    {
        AddLog("CB didCacheRewardedVideo: " + location);
    }
    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        // The reward amount is only logged. Subscribers get a fixed Completed status and message.
        AddLog("CB didCompleteRewardedVideo: " + string.Format("reward {0} at location {1}", reward, location));

        if (onRewardedVideoAd != null)
        {
            onRewardedVideoAd(RALSALIO.AdStatus.Completed, "CB Rewarded Video Ad was successfully Completed.");
        }
    }


    void onAppLovinEventReceived(string ev)
    {
        // Events are matched by substring in two separate if-chains, so one string can trigger one
        // action from each chain. The interstitial load failure is matched only by exact equality.
        if (ev.Contains("DISPLAYEDINTER"))
        {
            AddLog( "AppLovin Shown" );
        }
        else if (ev.Contains("HIDDENINTER"))
        {
            // A closed interstitial starts preloading the next one, so HasPreloadedInterstitial
            // can be true on the next show.
            AppLovin.PreloadInterstitial();
        }
        else if (ev.Contains("LOADEDINTER"))
        {
            AddLog( "AppLovin interstitial ad was successfully loaded" );
        }
        else if ( String.Equals( ev, "LOADINTERFAILED" ) )
        {
            AddLog("AppLovin interstitial ad failed to load.");
        }



        // For AppLovin, the Completed event comes from reward approval, not from the video being
        // closed.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            AddLog("AppLovin didCompleteRewardedVideo");
            if (onRewardedVideoAd != null)
            {
                onRewardedVideoAd(RALSALIO.AdStatus.Completed, "AppLovin Rewarded Video Ad was successfully Completed.");
            }
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {

            AddLog("AppLovin didCacheRewardedVideo: ");
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            AddLog("AppLovin didFailToLoadRewardedVideo");
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // A rewarded video was closed.  Preload the next rewarded video.
            AppLovin.LoadRewardedInterstitial();
        }


    }

    void AddLog(string text)
    {

        //use unity GUI Text
        if (logText != null)
        {
            // Appends rather than replaces, so the text grows by one line per call.
            logText.text = logText.text + text + "\n";
        }

        if (ExternalLoggingEnabled)
        {
            //Plugin here
        }

        if (InternalLoggingEnabled)
        {
            Debug.Log(text);
        }
    }

    // ================================================Abstract Functions==========================================
    public void CacheInterstitials()
    {
        // Each network is asked to load only when it has nothing ready, so repeated calls do not
        // stack requests. AdMob gets a new interstitial object when none exists or the current one
        // has not loaded.
        if (!isEditor())
        {
            if (!Chartboost.hasMoreApps(CBLocation.Default))
            {
                Chartboost.cacheMoreApps(CBLocation.Default);
            }

            if (!Chartboost.hasInterstitial(CBLocation.Default))
            {
                Chartboost.cacheInterstitial(CBLocation.Default);
            }

            if (!AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.PreloadInterstitial();
            }


            Chartboost.setShouldDisplayLoadingViewForMoreApps(true);
            if (admobInterstitialAd == null || !admobInterstitialAd.IsLoaded())
            {
                RequestAdmobInterstitial();
            }
        }
    }

    public void CacheRewardedVideos()
    {
        if (!isEditor())
        {

            // Called by DressupScreen on Start as well as from this class's Start. In the editor
            // it does nothing.
            if (!Chartboost.hasRewardedVideo(CBLocation.Default))
            {
                Chartboost.cacheRewardedVideo(CBLocation.Default);
            }

            //app lovin
            if (!AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.LoadRewardedInterstitial();
            }
        }
    }

    public void ShowBestFullscreenAd()
    {
        //Fullscreen ads
        bool ret = false;

        int rand = UnityEngine.Random.Range(0, 2);
        rand = 0; //force applovin

        //RANDOMLY choose App Lovin or Chartboost
        if (rand == 0)
        {
                // Each chain stops at the first network that shows an ad. AppLovin, Chartboost and
                // AdMob each start a reload when they are tried and found empty.
                ret = ShowAppLovinFullScreenAd() || ShowChartboostFullscreenAd();
        }
        else
        {
                ret = ShowChartboostFullscreenAd() || ShowAppLovinFullScreenAd();
        }

        // BACKUP: In case the main ad networks failed, display admob
        ret = ret || ShowAdmobFullscreenAd() || ShowUnityAd();


    }

    public bool ShowBestRewardedVideo()
    {
        // No SDK runs in the editor, so Completed is raised at once and true is returned. This
        // lets reward code run without showing anything.
        if (isEditor())
        {
            if (onRewardedVideoAd != null)
            {
                onRewardedVideoAd(RALSALIO.AdStatus.Completed,"Unity Test");
            }
            return true;
        }

        // Try to show all of them until one of them works (starting with chartboost, then app lovin, and lastly unity ads)
        if (ShowChartboostRewardedVideoAd() || ShowAppLovinRewardedVideoAd() || ShowUnityRewardedVideoAd())
        {
            // True means an ad started playing. The reward arrives later through
            // onRewardedVideoAd.
            return true;
        }

        return false;
    }

    public void ShowMoreAppsCloseAd()
    {
        // AdMob leads this chain, whereas ShowBestFullscreenAd uses it only as a fallback. The
        // chain's result is not used.
        if (ShowAdmobFullscreenAd() || ShowChartboostFullscreenAd() || ShowAppLovinFullScreenAd() || ShowUnityAd())
        {

        }
    }

    /// <summary>
    /// Shows the admob fullscreen ad.
    /// Returns true if ads was shown.
    /// </summary>
    /// <returns><c>true</c>, if admob fullscreen ad was shown, <c>false</c> otherwise.</returns>
    public bool ShowAdmobFullscreenAd()
    {
        // The first call only creates and requests the interstitial and returns false, so AdMob
        // never shows on the call that creates it.
        if (admobInterstitialAd == null)
        {
            RequestAdmobInterstitial();
            return false;
        }

        if (isAdsEnabled && admobInterstitialAd.IsLoaded())
        {
            admobInterstitialAd.Show();
            return true;
        }
        else
        {
            // Requests another ad on the existing object. This also happens when ads are disabled
            // but one is already loaded.
            admobInterstitialAd.LoadAd(new AdRequest.Builder().Build());
            return false;
        }
    }

    /// <summary>
    /// Shows the Chartboost fullscreen ad.
    /// Returns true if ads was shown.
    /// </summary>
    /// <returns><c>true</c>, if Chartboost fullscreen ad was shown, <c>false</c> otherwise.</returns>
    public bool ShowChartboostFullscreenAd()
    {
        if (isAdsEnabled && Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            return true;
        }
        else
        {
            // A miss caches an interstitial for the default location so a later call can find one.
            Chartboost.cacheInterstitial(CBLocation.Default);
            return false;
        }
    }

    /// <summary>
    /// Shows the Chartboost more apps ad.
    /// Returns true if ads was shown.
    /// </summary>
    /// <returns><c>true</c>, if Chartboost more apps ad was shown, <c>false</c> otherwise.</returns>
    public bool ShowChartboostMoreApps()
    {
        // Shows regardless of isAdsEnabled. A miss caches more-apps content for the next call.
        if (Chartboost.hasMoreApps(CBLocation.Default))
        {
            Chartboost.showMoreApps(CBLocation.Default);
            return true;
        }
        else
        {
            Chartboost.cacheMoreApps(CBLocation.Default);
            return false;
        }
    }

    /// <summary>
    /// Shows the app lovin fullscreen ad.
    /// Returns true if ads was shown.
    /// </summary>
    /// <returns><c>true</c>, if app lovin fullscreen ad was shown, <c>false</c> otherwise.</returns>
    public bool ShowAppLovinFullScreenAd()
    {

        // Shows when ads are enabled and one is preloaded. Otherwise it preloads and reports
        // false.
        if (isAdsEnabled && AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
            return true;
        }
        else
        {
            AppLovin.PreloadInterstitial(); // fetch another ad for when the user wants.)
            return false;
        }
    }

    /// <summary>
    /// Shows the unity ad.
    /// Returns true if ads was shown.
    /// </summary>
    /// <returns><c>true</c>, if unity ad was shown, <c>false</c> otherwise.</returns>
    public bool ShowUnityAd()
    {
        // Unity Ads is initialized lazily. The first call only starts initialization and returns
        // false, and a later call can show once the placement is ready. A miss requests nothing
        // further.
        if (!Advertisement.isInitialized)
        {
            InitUnityAds();
            return false;
        }

        //Optimal
        if (isAdsEnabled && Advertisement.IsReady(Unity_Ads_VIDEO_PLACEMENT_ID))
        {
            ShowOptions options = new ShowOptions();
            // The result handler only logs, so nothing reaches onRewardedVideoAd from this
            // placement.
            options.resultCallback = HandleVideoShowResult;
            Advertisement.Show(Unity_Ads_VIDEO_PLACEMENT_ID,options);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Shows the unity rewarded video ad.
    /// Returns true if ads was shown.
    /// </summary>
    /// <returns><c>true</c>, if unity rewarded video ad was shown, <c>false</c> otherwise.</returns>
    public bool ShowUnityRewardedVideoAd()
    {
        if (!Advertisement.isInitialized)
        {
            InitUnityAds();
            return false;
        }

        //Optimal
        if (Advertisement.IsReady(Unity_Ads_REWARDED_VIDEO_PLACEMENT_ID))
        {
            ShowOptions options = new ShowOptions();
            // HandleRewardedVideoShowResult turns the outcome into a Completed, Skipped or Failed
            // event.
            options.resultCallback = HandleRewardedVideoShowResult;
            Advertisement.Show(Unity_Ads_REWARDED_VIDEO_PLACEMENT_ID, options);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Shows the app lovin rewarded video ad.
    /// Returns true if ads was shown.
    /// </summary>
    /// <returns><c>true</c>, if app lovin rewarded video ad was shown, <c>false</c> otherwise.</returns>
    public bool ShowAppLovinRewardedVideoAd()
    {

        // Unlike the full-screen path, this does not check isAdsEnabled. A miss starts loading the
        // next rewarded ad.
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            return true;
        }
        else
        {
            AppLovin.LoadRewardedInterstitial();
            return false;
        }
    }

    /// <summary>
    /// Is the Rewarded video ad available?
    /// </summary>
    /// <returns><c>true</c>, if rewarded video ad was available, <c>false</c> otherwise.</returns>
    public bool isRewardedVideoAdAvailable()
    {
        //return true if any of them are available
       return Chartboost.hasRewardedVideo(CBLocation.Default) || AppLovin.IsIncentInterstitialReady() || 
           Advertisement.IsReady(Unity_Ads_REWARDED_VIDEO_PLACEMENT_ID);
    }

    public bool ShowChartboostRewardedVideoAd()
    {
        // Also ignores isAdsEnabled. A miss caches a rewarded video for the next call.
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
             Chartboost.showRewardedVideo(CBLocation.Default);
            return true;
        }
        else
        {
            Chartboost.cacheRewardedVideo(CBLocation.Default);
            return false;
        }
    }


    /// <summary>
    /// Shows the admob banner.
    /// </summary>
    public void ShowAdmobBanner()
    {
        // Visibility is stored before the banner exists, so HandleBannerAdLoaded can apply it when
        // the first load completes. With ads disabled, a banner is still created and loaded but
        // stays hidden.
        canShowBanner = isAdsEnabled;

        if (admobBannerView == null)
        {
            // The first call only creates and loads the banner. It is shown from
            // HandleBannerAdLoaded.
            RequestBanner(bannerPosition);
        }
        else if (canShowBanner)
        {
            admobBannerView.Show();
        }
    }

    /// <summary>
    /// Hides the admob banner.
    /// </summary>
    public void HideAdmobBanner()
    {
        // Clearing the flag first makes a banner that is still loading hide itself when it
        // arrives.
        canShowBanner = false;

        if (admobBannerView != null)
        {
            admobBannerView.Hide();
        }
    }

    private void RequestBanner(AdPosition position)
    {
        // Platforms other than Android and iPhone player keep this fallback string as the unit ID.
        string adUnitId = "unexpected_platform";
        if (Application.platform == RuntimePlatform.Android)
        {
            adUnitId = Admob_Android_Banner_ID;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            adUnitId = Admob_iOS_Banner_ID;
        }

        // Create a smart banner at the given position.
        admobBannerView = new BannerView(adUnitId, AdSize.SmartBanner, position);
        // Register for ad events.
        admobBannerView.AdLoaded += HandleBannerAdLoaded;
        admobBannerView.AdFailedToLoad += HandleBannerAdFailedToLoad;
        // Load a banner ad.
        AdRequest request = new AdRequest.Builder().Build();
        admobBannerView.LoadAd(request);
    }
    public void HandleBannerAdLoaded(object sender, EventArgs args)
    {
        // Runs on each banner load and applies whatever canShowBanner holds at that moment.
        if (admobBannerView != null)
        {
            if (canShowBanner)
            {
                admobBannerView.Show();
            }
            else
            {
                admobBannerView.Hide();
            }
        }
        AddLog("Admob Banner HandleAdLoaded event received.");
    }

    public void HandleBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        AddLog("Admob Banner Failed to load: " + args.Message);
    }

    private void RequestAdmobInterstitial()
    {
        // Each call creates a fresh interstitial and stores it in admobInterstitialAd, and its
        // handlers only log. Platforms other than Android and iPhone player keep this fallback ID.
        string adUnitId = "unexpected_platform";
        if (Application.platform == RuntimePlatform.Android)
        {
            adUnitId = Admob_Android_Interestitial_ID;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            adUnitId = Admob_iOS_Interestitial_ID;
        }
        // Create an interstitial.
        admobInterstitialAd = new InterstitialAd(adUnitId);
        // Register for ad events.
        admobInterstitialAd.AdLoaded += HandleInterstitialAdLoaded;
        admobInterstitialAd.AdFailedToLoad += HandleInterstitialAdFailedToLoad;
        // Load an interstitial ad.
        AdRequest request = new AdRequest.Builder().Build();
        admobInterstitialAd.LoadAd(request);
    }

    #region Interstitial callback handlers

    public void HandleInterstitialAdLoaded(object sender, EventArgs args)
    {
        AddLog("Admob Interstitial HandleAdLoaded event received.");
    }

    public void HandleInterstitialAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        AddLog("Admob Interstitial Failed to load: " + args.Message);
    }


    #endregion


    private void InitUnityAds()
    {
        string gameId = "unexpected_platform";
        if (Application.platform == RuntimePlatform.Android)
        {
            gameId = Unity_Ads_Android_GAME_ID;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gameId = Unity_Ads_iOS_GAME_ID;
        }
        // Initialization happens only where Unity Ads reports support, with test mode off.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, false);
        }
        else
        {
            AddLog("Unity Ads Platform not supported");
        }
    }

    private void HandleVideoShowResult(ShowResult result)
    {
        // For the plain placement, every outcome is only logged.
        switch (result)
        {
            case ShowResult.Finished:
                AddLog("Unity Ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                AddLog("Unity Ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                AddLog("Unity Ad failed to be shown.");
                break;
        }
    }


    private void HandleRewardedVideoShowResult(ShowResult result)
    {
        // Maps each Unity Ads outcome onto the matching AdStatus. Only this path reports Skipped
        // or Failed, since the other networks report Completed only.
        switch (result)
        {
            case ShowResult.Finished:
                AddLog("Unity Rewarded Video Ad was successfully shown.");

                //forward to global rewardedVideoAd event
                if (onRewardedVideoAd != null)
                {
                    onRewardedVideoAd(RALSALIO.AdStatus.Completed,"Unity Rewarded Video Ad was successfully Completed.");
                }
                break;
            case ShowResult.Skipped:
                AddLog("Unity Rewarded Video Ad was skipped before reaching the end.");

                 //forward to global rewardedVideoAd event
                if (onRewardedVideoAd != null)
                {
                    onRewardedVideoAd(RALSALIO.AdStatus.Skipped,"Unity Rewarded Video Ad was skipped before reaching the end.");
                }
                break;
            case ShowResult.Failed:
                AddLog("Unity Rewarded Video Ad failed to be shown.");
                //forward to global rewardedVideoAd event
                if (onRewardedVideoAd != null)
                {
                    onRewardedVideoAd(RALSALIO.AdStatus.Failed,"Unity Rewarded Video Ad failed to be shown.");
                }

                break;
        }
    }
}
