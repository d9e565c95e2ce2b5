/*
 * Checks the ad rules through the Game harness. The rules covered are which network serves
 * banners, interstitials and rewarded videos, the order in which networks are tried, when ads are
 * held back, and the click, timer and start-count triggers. Each test builds a fresh Game, drives
 * it with text commands such as click, wait and tap, and compares the "ad:" lines that the ad
 * networks print. Rewarded results are observed by subscribing to the static
 * AdController.onRewardedVideoAd event. The handler is removed before the assertions, so it does
 * not stay attached for later tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AdTests
{
    [Fact]
    public void The_banner_shows_on_the_game_screens_and_hides_on_the_menus()
    {
        using Game game = new Game().ToDressUp();
        Assert.Equal(new[] { "ad: AdMob banner shown" }, game.Said("ad:"));
        game.Do("click " + Game.Dress + "SettingsMenu/Home");
        Assert.Equal(new[] { "ad: AdMob banner hidden" }, game.Said("ad: AdMob banner"));
        // The wait lets the return to the mode screen finish before the dish washing button on
        // that screen is clicked.
        game.Do("wait 2.1").Do("click " + Game.Mode + "DishWasingButton");
        Assert.Equal(new[] { "ad: AdMob banner shown" }, game.Said("ad:"));
        game.Do("click " + Game.Dish + "PaintingButton");
        // Opening painting hides the banner, and the level it loads shows the banner again, so
        // both lines appear in that order.
        Assert.Equal(new[] { "ad: AdMob banner hidden", "ad: AdMob banner shown" }, game.Said("ad:"));
        Assert.Contains("level 2 loaded", game.Lines);
    }

    [Fact]
    public void Fullscreen_ads_fall_back_from_applovin_to_chartboost_then_admob()
    {
        using Game game = new Game().ToMenu().Do("wait 1");
        List<string> shown = new List<string>();
        for (int i = 0; i < 4; i++)
        {
            // Lines is cleared before each call, so each pass adds only the ad shown by that call.
            game.Lines.Clear();
            AdController.SharedInstance().ShowBestFullscreenAd();
            shown.AddRange(game.Said("ad:"));
        }
        Assert.Equal(new[] { "ad: AppLovin interstitial shown", "ad: Chartboost interstitial shown", "ad: AppLovin interstitial shown", "ad: AdMob interstitial shown" }, shown);
    }

    [Fact]
    public void Rewarded_videos_fall_back_from_chartboost_to_applovin_and_none_answers_false()
    {
        // With fill, each of the three calls returns true and fires Completed. The second game is
        // built with adFill false, and there the call returns false.
        using (Game game = new Game().ToMenu().Do("wait 1"))
        {
            List<RALSALIO.AdStatus> results = new List<RALSALIO.AdStatus>();
            System.Action<RALSALIO.AdStatus, string> listen = (status, message) => results.Add(status);
            AdController.onRewardedVideoAd += listen;
            game.Lines.Clear();
            for (int i = 0; i < 3; i++)
                Assert.True(AdController.SharedInstance().ShowBestRewardedVideo());
            AdController.onRewardedVideoAd -= listen;
            Assert.Equal(new[] { "ad: Chartboost rewarded video shown", "ad: AppLovin rewarded video shown", "ad: Chartboost rewarded video shown" }, game.Said("ad:"));
            Assert.Equal(3, results.FindAll(status => status == RALSALIO.AdStatus.Completed).Count);
        }
        using (Game game = new Game(adFill: false).ToMenu().Do("wait 1"))
            Assert.False(AdController.SharedInstance().ShowBestRewardedVideo());
    }

    [Fact]
    public void Returning_to_the_splash_level_keeps_one_controller_and_rewards_once()
    {
        using Game game = new Game().ToMenu();
        // Loading level 0 replays the splash. A second AdController would show up as two roots, or
        // as two reward events for one completed video.
        Application.LoadLevel(0);
        game.Do("wait 2.1");
        Assert.Single(Host.Roots, root => root.name == "AdController");
        int rewards = 0;
        System.Action<RALSALIO.AdStatus, string> listen = (status, message) => rewards++;
        AdController.onRewardedVideoAd += listen;
        AdController.SharedInstance().ShowBestRewardedVideo();
        AdController.onRewardedVideoAd -= listen;
        Assert.Equal(1, rewards);
    }

    [Fact]
    public void No_fullscreen_banner_or_timed_ad_shows_when_ads_are_disabled()
    {
        using Game game = new Game().ToMenu().Do("wait 1");
        // Disabling ads on the shared controller must stop both a direct fullscreen call and the
        // 301-second timed ad. Only lines ending in " shown" are ruled out, so hide lines may
        // still appear.
        AdController.SharedInstance().isAdsEnabled = false;
        AdController.SharedInstance().ShowBestFullscreenAd();
        Assert.Empty(game.Said("ad:"));
        game.Do("click " + Game.Menu + "PlayButton", "click " + Game.Mode + "DressUpButton", "wait 301");
        Assert.DoesNotContain(game.Said("ad:"), line => line.EndsWith(" shown"));
    }

    [Fact]
    public void A_timed_ad_comes_every_300_seconds_and_a_fullscreen_ad_every_30th_click()
    {
        using Game game = new Game().ToMenu().Do("wait 1");
        // The first 29 taps stay below the click count. The 30th tap shows an interstitial, and
        // because AppLovin served it, the timed ad that follows falls to Chartboost.
        for (int click = 1; click < 30; click++)
            game.Do("tap");
        Assert.Empty(game.Said("ad:"));
        game.Do("tap");
        Assert.Equal(new[] { "ad: AppLovin interstitial shown" }, game.Said("ad:"));
        // The 300-second timer must fire between these two waits, not before the first one ends.
        game.Do("wait 295");
        Assert.DoesNotContain("log: Timer has shown ads", game.Lines);
        game.Do("wait 3");
        Assert.Equal(new[] { "ad: Chartboost interstitial shown" }, game.Said("ad:"));
        Assert.Contains("log: Timer has shown ads", game.Lines);
    }

    [Fact]
    public void From_the_fourth_start_an_ad_shows_four_seconds_in()
    {
        // All four starts share one prefs file, so the start count kept in it carries over. Only
        // the fourth start shows an ad, and it comes between 3.9 and 4.1 seconds in.
        string prefs = Game.TempPrefs();
        for (int start = 1; start <= 4; start++)
        {
            using Game game = new Game(prefs: prefs).Do("wait 3.9");
            Assert.Empty(game.Said("ad:"));
            game.Do("wait 0.2");
            Assert.Equal(start == 4 ? new[] { "ad: AppLovin interstitial shown" } : new string[0], game.Said("ad:"));
        }
        System.IO.File.Delete(prefs);
    }
}
