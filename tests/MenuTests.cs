/*
 * Checks the splash, main menu and mode selection through Game: the timed load of the menu, Play,
 * More Games, Feedback, Quit, both mode buttons and the ways back to the menu. Front finds the
 * screen drawn on top by taking the canvas's last child, because in Unity UI later siblings draw
 * over earlier ones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static string Front(Game game)
    {
        Transform canvas = game.Find("Canvas").transform;
        // On a canvas with no children the index would be -1, which is out of range.
        return canvas.GetChild(canvas.childCount - 1).name;
    }

    [Fact]
    public void Splash_loads_the_main_menu_after_one_second_and_the_ad_controller_lives_on()
    {
        using Game game = new Game().Do("wait 0.9");
        // The menu is absent after 0.9 s and loaded at 0.9 + 0.2 = 1.1 s, so the load falls
        // between them; the 1.1 s wait in ToMenu relies on this.
        Assert.DoesNotContain("level 1 loaded", game.Lines);
        // The controller is fetched before the level load, so the final check can confirm that the
        // same instance survives it.
        AdController ads = AdController.SharedInstance();
        game.Do("wait 0.2");
        Assert.Contains("level 1 loaded", game.Lines);
        Assert.Null(game.Find("Splash"));
        Assert.True(game.Get<AdController>("AdController") == ads);
    }

    [Fact]
    public void Play_tweens_the_buttons_in_puts_the_menu_behind_and_locks_out_a_second_tap()
    {
        using Game game = new Game().ToMenu();
        // The Quit button starts at scale zero and reaches one 2.5 s after Play, which shows that
        // Play tweens the buttons in.
        Assert.Equal(Vector3.zero, game.Find(Game.Menu + "QuitButton").transform.localScale);
        game.Do("click " + Game.Menu + "PlayButton");
        Assert.Equal(new[] { "sound: TapSound" }, game.Said("sound:"));
        Assert.Equal("ModeSelectionScreen", Front(game));
        // This second Play click prints no sound, which shows that a repeat tap is ignored.
        game.Do("click " + Game.Menu + "PlayButton", "wait 2.5");
        Assert.Empty(game.Said("sound:"));
        Assert.Equal(Vector3.one, game.Find(Game.Menu + "QuitButton").transform.localScale);
    }

    [Fact]
    public void More_games_shows_chartboost_more_apps_when_cached_else_the_best_fullscreen_ad()
    {
        using Game game = new Game().ToMenu().Do("wait 1", "click " + Game.Menu + "MoreGamesButton");
        Assert.Equal("sound: MoreFunSound", game.Said("sound:").Single());
        // One click prints two ad lines and the next click prints a single, different line, so the
        // result changes between clicks.
        Assert.Equal(new[] { "ad: Chartboost more apps shown", "ad: AdMob interstitial shown" }, game.Said("ad:"));
        game.Do("click " + Game.Menu + "MoreGamesButton");
        Assert.Equal(new[] { "ad: AppLovin interstitial shown" }, game.Said("ad:"));
    }

    [Fact]
    public void Feedback_opens_the_store_page_of_the_platform_and_none_elsewhere()
    {
        var cases = new[]
        {
            (RuntimePlatform.Android, new[] { "open URL: " + MainMenuScreen.RATE_APP_URL_ANDROID }),
            (RuntimePlatform.IPhonePlayer, new[] { "open URL: " + MainMenuScreen.RATE_APP_URL_IOS }),
            (RuntimePlatform.LinuxPlayer, new string[0]),
        };
        // Each platform gets its own Game; on Linux the expected URL list is empty.
        foreach (var (platform, urls) in cases)
        {
            using Game game = new Game(platform).ToMenu().Do("click " + Game.Menu + "FeedbackButton");
            Assert.Equal(new[] { "sound: LoveYouSound" }, game.Said("sound:"));
            Assert.Equal(urls, game.Said("open URL:"));
        }
    }

    [Fact]
    public void Quit_taps_and_quits()
    {
        using Game game = new Game().ToMenu().Do("click " + Game.Menu + "QuitButton");
        // Skip(1) leaves the first line of this Do unchecked; the rest must be exactly the tap
        // sound followed by quit.
        Assert.Equal(new[] { "sound: TapSound", "quit" }, game.Lines.Skip(1));
        Assert.True(Host.quit);
    }

    [Fact]
    public void A_mode_opens_its_screen_under_the_canvas_and_the_selection_goes_inactive_after_two_seconds()
    {
        foreach (var (button, screen) in new[] { ("DressUpButton", "DressUpScreen(Clone)"), ("DishWasingButton", "DishWashingScreen(Clone)") })
        {
            using Game game = new Game().ToMenu().Do("click " + Game.Menu + "PlayButton", "click " + Game.Mode + button);
            Assert.Equal(screen, Front(game));
            // The selection is still active after 1.9 s and inactive after 2.1 s in total, so it
            // turns off between those times; the 2.1 s wait in ToDressUp relies on this.
            game.Do("wait 1.9");
            Assert.True(game.Active("Canvas/ModeSelectionScreen"));
            game.Do("wait 0.2");
            Assert.False(game.Active("Canvas/ModeSelectionScreen"));
        }
    }

    [Fact]
    public void Back_and_escape_show_the_main_menu_play_shows_the_selection_again_and_button_animations_come_back_on()
    {
        using (Game game = new Game().ToMenu().Do("click " + Game.Menu + "PlayButton").Do("click " + Game.Mode + "BackButton"))
        {
            Assert.Equal("MainMenuScreen", Front(game));
            Assert.Equal(new[] { "sound: TapSound" }, game.Said("sound:"));
            // The Play button's animator is off straight after Back and on again 2.3 s later.
            Assert.False(game.Get<Animator>(Game.Menu + "PlayButton").enabled);
            game.Do("wait 2.3");
            Assert.True(game.Get<Animator>(Game.Menu + "PlayButton").enabled);
            game.Do("click " + Game.Menu + "PlayButton");
            Assert.True(game.Active("Canvas/ModeSelectionScreen"));
            Assert.Equal("ModeSelectionScreen", Front(game));
            game.Do("wait 0.4");
            Assert.True(game.Get<Animator>(Game.Mode + "DressUpButton").enabled);
        }
        // The escape key has to return to the main menu in the same way as the Back button.
        using (Game game = new Game().ToMenu().Do("click " + Game.Menu + "PlayButton", "key escape"))
            Assert.Equal("MainMenuScreen", Front(game));
        using (Game game = new Game(RuntimePlatform.Android).ToMenu())
            Assert.False(game.Active(Game.Mode + "BackButton"));
    }
}
