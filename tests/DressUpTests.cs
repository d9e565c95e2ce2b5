/*
 * Tests the dress-up mode. It covers the item grid built for each character tab, wearing items,
 * locked items and unlocking them with a rewarded video, and the buttons that leave the screen.
 * Items lists the DressUpItem of each grid child in child order, and the tests use index n and the
 * child named n in click paths as the same item. Locks come from PlayerPrefs keys made of the
 * upper-case type name and the index. The first three items of a type are always free, and a
 * stored 0 unlocks any other item.
 */
using System.Linq;
using RALSALIO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressUpTests
{
    const string Grid = Game.Dress + "GridManager", Character = Game.Dress + "Character/", Dialog = Game.Dress + "UnlockItemDialgoue";

    static DressUpItem[] Items(Game game)
    {
        return game.Find(Grid).transform.Cast<Transform>().Select(t => t.GetComponent<DressUpItem>()).ToArray();
    }

    [Fact]
    public void The_eyes_grid_comes_first_and_a_tab_builds_its_own_grid_once()
    {
        using Game game = new Game().ToMenu().Do("click " + Game.Menu + "PlayButton", "click " + Game.Mode + "DressUpButton", "wait 1.9");
        // At 1.9 seconds the grid is still empty. By 2.1 seconds it holds the six eye sprites, and
        // the eyes voice line has played.
        Assert.Empty(Items(game));
        game.Do("wait 0.2");
        Assert.Equal(new[] { "sound: ColorOfMyEyes" }, game.Said("sound:"));
        Assert.Equal(new[] { "Eyes0", "Eyes1", "Eyes2", "Eyes3", "Eyes4", "Eyes5" }, Items(game).Select(item => item.GetComponent<Image>().sprite.name));
        // The eyes tab uses a spacing of (0, 40), while the dress tab sets a 150 by 316 cell and
        // no spacing, so each tab applies its own layout.
        Assert.Equal(new Vector2(0, 40), game.Get<GridLayoutGroup>(Grid).spacing);
        game.Do("click " + Character + "DressButton");
        Assert.Equal(new[] { "sound: TapSound", "sound: ChooseADress" }, game.Said("sound:"));
        DressUpItem[] dresses = Items(game);
        Assert.Equal(10, dresses.Length);
        Assert.All(dresses, item => Assert.Equal(Constants.DressUpItemType.DRESS, item.itemType));
        // Only the first four dresses are checked: three free ones, then a locked one with its
        // lock icon showing.
        Assert.Equal(new[] { false, false, false, true }, dresses.Take(4).Select(item => item.isLocked));
        Assert.True(dresses[3].transform.Find("lock").gameObject.activeSelf);
        Assert.Equal(new Vector2(150, 316), game.Get<GridLayoutGroup>(Grid).cellSize);
        Assert.Equal(new Vector2(0, 0), game.Get<GridLayoutGroup>(Grid).spacing);
        // Clicking the tab that is already open plays only the tap sound, without the voice line
        // of a newly built grid.
        game.Do("click " + Character + "DressButton");
        Assert.Equal(new[] { "sound: TapSound" }, game.Said("sound:"));
    }

    [Fact]
    public void Wearing_an_item_of_each_type_brings_the_forward_button_thanks_and_an_ad()
    {
        using Game game = new Game().ToDressUp();
        // Grid child 2 is free in every type, so it is worn at once with its particles and sparkle
        // sound. The forward button appears only after the last type, Shoes, which completes the
        // set and also brings the thank-you line and one interstitial.
        foreach (string type in new[] { "Dress", "Eyes", "Glasses", "Hairs", "Shoes" })
        {
            game.Do("click " + Character + type + "Button", "click " + Grid + "/2");
            Assert.Equal(type + "2", game.Get<Image>(Character + type).sprite.name);
            Assert.True(game.Get<ParticleSystem>(Character + type + "Particles").isPlaying);
            Assert.Contains("sound: " + type + "Sparkle", game.Lines);
            Assert.Single(game.Said("sound: FeedbackSounds"));
            Assert.Equal(type == "Shoes", game.Active(Character + "ForwardButton"));
        }
        Assert.Contains("sound: ThankYouImReady", game.Lines);
        Assert.Equal(new[] { "ad: AppLovin interstitial shown" }, game.Said("ad:"));
    }

    [Fact]
    public void A_watched_video_unlocks_saves_and_wears_the_locked_item()
    {
        using Game game = new Game().ToDressUp().Do("click " + Character + "ShoesButton", "click " + Grid + "/4");
        Assert.True(game.Active(Dialog));
        Assert.Equal("Shoes4", game.Get<Image>(Dialog + "/ItemImage").sprite.name);
        game.Do("click " + Dialog + "/WatchButton", "wait 0.5");
        Assert.Equal(new[] { "ad: Chartboost rewarded video shown" }, game.Said("ad:"));
        // GetInt defaults to 1 here, so the check fails unless the video actually wrote 0 for
        // SHOES4.
        Assert.Equal(0, PlayerPrefs.GetInt("SHOES4", 1));
        Assert.False(game.Get<DressUpItem>(Grid + "/4").isLocked);
        Assert.False(game.Find(Grid + "/4/lock").activeSelf);
        Assert.Equal("Shoes4", game.Get<Image>(Character + "Shoes").sprite.name);
        Assert.False(game.Active(Dialog));
    }

    [Fact]
    public void In_the_editor_a_rewarded_video_completes_at_once()
    {
        using Game game = new Game(RuntimePlatform.OSXEditor).ToDressUp().Do("click " + Grid + "/5", "click " + Dialog + "/WatchButton");
        Assert.Empty(game.Said("ad:"));
        Assert.Equal(0, PlayerPrefs.GetInt("EYES5", 1));
    }

    [Fact]
    public void With_no_video_the_info_dialogue_opens_and_close_only_hides_the_dialog()
    {
        using Game game = new Game(adFill: false).ToDressUp().Do("click " + Grid + "/5", "click " + Dialog + "/WatchButton");
        // Without fill, the watch button opens the info dialogue with this message and with its
        // close button hidden.
        Assert.Equal("Video Ad is not available right now. Please try later!", game.Get<Text>("InfoDialogue(Clone)/Description").text);
        Assert.False(game.Find("InfoDialogue(Clone)/CloseButton").activeSelf);
        // Child 4 is clicked to reopen the unlock dialogue. Its own Close button only hides it,
        // plays the disappear sound and leaves the item locked.
        game.Do("click " + Grid + "/4", "click " + Dialog + "/CloseButton", "wait 0.5");
        Assert.False(game.Active(Dialog));
        Assert.Contains("sound: DisappearSound", game.Lines);
        Assert.True(game.Get<DressUpItem>(Grid + "/4").isLocked);
    }

    [Fact]
    public void Home_forward_replay_and_painting_leave_the_dress_up_screen()
    {
        using (Game game = new Game().ToDressUp())
        {
            GameObject screen = game.Find("Canvas/DressUpScreen(Clone)");
            game.Do("click " + Game.Dress + "SettingsMenu/Home");
            Assert.True(game.Active("Canvas/ModeSelectionScreen"));
            game.Do("wait 2", "click " + Game.Mode + "DressUpButton", "click " + Game.Dress + "SettingsMenu/Home");
            Assert.False(screen);
            Assert.Contains("ad: Unity Ads defaultZone shown", game.Lines);
        }
        using (Game game = new Game().ToDressUp())
        {
            GameObject screen = game.Find("Canvas/DressUpScreen(Clone)");
            game.Do("click " + Game.Dress + "SettingsMenu/Replay", "wait 2");
            Assert.False(screen);
            Assert.NotNull(game.Find("Canvas/DressUpScreen(Clone)"));
            // Nothing has been worn, so the forward button is not shown. Its onClick is invoked
            // directly, and it must still open dish washing.
            game.Get<Button>(Character + "ForwardButton").onClick.Invoke();
            Assert.NotNull(game.Find("Canvas/DishWashingScreen(Clone)"));
        }
        using (Game game = new Game().ToDressUp().Do("wait 7.8"))
        {
            // The painting button is not shown at 7.8 seconds into dress up and is clickable by
            // 8.0 seconds.
            Assert.False(game.Active(Game.Dress + "PaintingButton"));
            game.Do("wait 0.2", "click " + Game.Dress + "PaintingButton");
            Assert.Contains("level 2 loaded", game.Lines);
        }
    }

    [Fact]
    public void The_first_three_items_are_free_and_the_rest_locked_unless_prefs_unlock_them()
    {
        using Game game = new Game();
        // EYES1 = 1 does not lock item 1, which is free anyway, and EYES4 = 0 unlocks item 4. Only
        // items 3 and 5 stay locked, with their lock icons showing.
        PlayerPrefs.SetInt("EYES1", 1);
        PlayerPrefs.SetInt("EYES4", 0);
        game.ToDressUp();
        Assert.Equal(new[] { false, false, false, true, false, true }, Items(game).Select(item => item.isLocked));
        Assert.Equal(new[] { false, false, false, true, false, true }, Items(game).Select(item => item.transform.Find("lock").gameObject.activeSelf));
    }

    [Fact]
    public void A_skipped_or_failed_video_unlocks_nothing()
    {
        using Game game = new Game().ToDressUp().Do("click " + Grid + "/4");
        GridManager grid = game.Get<GridManager>(Grid);
        // The handler is called directly with Skipped and then Failed. Neither call may unlock
        // item 4, write its pref or put an eye sprite on the character.
        grid.onVideoAdCompleted(AdStatus.Skipped, "skipped");
        grid.onVideoAdCompleted(AdStatus.Failed, "failed");
        Assert.True(game.Get<DressUpItem>(Grid + "/4").isLocked);
        Assert.Equal(1, PlayerPrefs.GetInt("EYES4", 1));
        Assert.Null(game.Get<Image>(Character + "Eyes").sprite);
    }
}
