/*
 * Tests the dish washing mode: the countdown clock, scoring by rubbing the dirt off a dish, the
 * best score kept in PlayerPrefs, the game-over screen, and the buttons that leave the screen.
 * Clock joins the Seconds and Hundredths texts into one float, so the tests read the time the
 * player sees. A drag command rubs the named dirt by the amount given, and the amounts add up
 * across drags: a small amount fades the dirt, and enough of it cleans the dish and scores.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DishWashingTests
{
    const string Item = Game.Dish + "DishWashingItem", Dirt = Item + "/Dirt", Over = Game.Dish + "GameOverScreen/";

    /// <summary>
    /// The texts are joined with a dot and parsed in the invariant culture, so "39" and "12" give
    /// 39.12 on any machine locale.
    /// </summary>
    static float Clock(Game game)
    {
        string time = game.Get<Text>(Game.Dish + "Timer/Seconds").text + "." + game.Get<Text>(Game.Dish + "Timer/Hundredths").text;
        return float.Parse(time, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void A_game_runs_the_clock_scores_clean_dishes_and_ends_with_the_scores()
    {
        using Game game = new Game().ToDishWashing().Do("tap", "wait 2");
        // The clock counts down, so two seconds after the tap it must read about 39.
        Assert.InRange(Clock(game), 38.5f, 39.5f);
        DishWashingItem dish = game.Get<DishWashingItem>(Item);
        // The dish can be a plate or a cup, and the expected dish and dirt sprites come from the
        // list matching its type.
        Sprite[] dishes = dish.itemType == Constants.DishWashingItemType.PLATE ? dish.plateSprites : dish.cupSprites;
        Assert.Contains(game.Get<Image>(Item).sprite, dishes);
        Dirt dirt = game.Get<Dirt>(Dirt);
        Assert.Contains(game.Get<Image>(Dirt).sprite, dish.itemType == Constants.DishWashingItemType.PLATE ? dirt.plateDirts : dirt.cupDirts);
        Assert.Equal("weepingFace", game.Get<Image>(Item + "/Face").sprite.name);
        // A rub of 1 leaves the dirt's alpha between 0.6 and 0.8 and changes the face to smiling.
        // A further 2.5, for 3.5 in all, cleans the dish, scores 1 and sets the best score to 1.
        game.Do("drag " + Dirt + " 1");
        Assert.InRange(game.Get<Image>(Dirt).color.a, 0.6f, 0.8f);
        Assert.Equal("smilingFace", game.Get<Image>(Item + "/Face").sprite.name);
        game.Do("drag " + Dirt + " 2.5");
        Assert.Contains("sound: CleanAndApplauseSounds", string.Join("\n", game.Lines));
        Assert.Equal("1", game.Get<Text>(Game.Dish + "Score").text);
        Assert.Equal("Best: 1", game.Get<Text>(Game.Dish + "Score/BestScore").text);
        game.Do("wait 1");
        // One second later the same Dirt object is back at full alpha, ready for the next dish.
        Assert.Equal(1f, game.Get<Image>(Dirt).color.a);
        // 45 more seconds run the clock to zero. The game then ends, shows the scores, saves the
        // best and goes back to the menu music.
        game.Do("wait 45");
        Assert.Equal(0f, Clock(game));
        Assert.Equal("Score : 1", game.Get<Text>(Over + "ScoreLabel").text);
        Assert.Equal("Best Score : 1", game.Get<Text>(Over + "BestScoreLabel").text);
        Assert.Equal(1, PlayerPrefs.GetInt("PREFS_BEST_SCORE"));
        Assert.True(game.Active(Over + "PaintingButton"));
        Assert.Contains("sound: MainMenuBgSound", game.Lines);
    }

    [Fact]
    public void The_clock_runs_as_fast_at_60_frames_a_second()
    {
        using Game game = new Game().ToDishWashing().Do("tap");
        // 600 steps of 1/60 second add up to 10 seconds. The expected range checks that the clock
        // follows elapsed time rather than frame count.
        for (int frame = 0; frame < 600; frame++)
            Host.Step(1f / 60f);
        Assert.InRange(Clock(game), 31.5f, 32.2f);
    }

    [Fact]
    public void Home_replay_play_again_and_painting_leave_the_dish_washing_screen()
    {
        using (Game game = new Game().ToDishWashing())
        {
            TweenAlpha blink = game.Get<TweenAlpha>(Game.Dish + "TapToContinue/TapToPlay");
            Assert.True(blink.enabled);
            Assert.Equal(UITweener.Style.PingPong, blink.style);
            GameObject screen = game.Find("Canvas/DishWashingScreen(Clone)");
            // Going home takes between 2.4 and 2.6 seconds before the mode screen is active again.
            // Going home a second time also shows a Unity Ads video.
            game.Do("click " + Game.Dish + "SettingsMenu/Home", "wait 2.4");
            Assert.False(game.Active("Canvas/ModeSelectionScreen"));
            game.Do("wait 0.2");
            Assert.True(game.Active("Canvas/ModeSelectionScreen"));
            game.Do("wait 0.2", "click " + Game.Mode + "DishWasingButton", "click " + Game.Dish + "SettingsMenu/Home");
            // Assert.False uses the GameObject's bool conversion, which is false once the object
            // has been destroyed.
            Assert.False(screen);
            Assert.Contains("ad: Unity Ads defaultZone shown", game.Lines);
        }
        using (Game game = new Game().ToDishWashing())
        {
            GameObject screen = game.Find("Canvas/DishWashingScreen(Clone)");
            // Replay destroys the screen and builds a new clone. On that clone, 47 seconds after
            // the tap the game is over, and Play Again hides the game-over screen and replaces the
            // clone.
            game.Do("click " + Game.Dish + "SettingsMenu/Replay", "wait 3");
            Assert.False(screen);
            screen = game.Find("Canvas/DishWashingScreen(Clone)");
            game.Do("tap", "wait 47", "click " + Over + "PlayAgainButton");
            Assert.False(game.Active(Game.Dish + "GameOverScreen"));
            game.Do("wait 3");
            Assert.False(screen);
            Assert.NotNull(game.Find("Canvas/DishWashingScreen(Clone)"));
            game.Do("click " + Game.Dish + "PaintingButton");
            Assert.Contains("level 2 loaded", game.Lines);
        }
    }

    [Fact]
    public void The_best_score_only_rises()
    {
        using Game game = new Game();
        // A stored best of 5 is higher than the score of 1 made here, so every best-score display
        // and the pref must stay at 5.
        PlayerPrefs.SetInt("PREFS_BEST_SCORE", 5);
        game.ToDishWashing().Do("tap", "wait 1.5", "drag " + Dirt + " 3.5", "wait 45");
        Assert.Equal("Score : 1", game.Get<Text>(Over + "ScoreLabel").text);
        Assert.Equal("Best Score : 5", game.Get<Text>(Over + "BestScoreLabel").text);
        Assert.Equal("Best: 5", game.Get<Text>(Game.Dish + "Score/BestScore").text);
        Assert.Equal(5, PlayerPrefs.GetInt("PREFS_BEST_SCORE"));
    }

    [Fact]
    public void The_timer_pauses_between_dishes_and_ends_the_game_once()
    {
        using Game game = new Game().ToDishWashing().Do("tap", "wait 1.5", "drag " + Dirt + " 3.4");
        // The clock is read just after the dish is cleaned. It stands still 0.3 seconds later,
        // during the pause between dishes, and has moved on by 0.8 seconds.
        float paused = Clock(game);
        game.Do("wait 0.3");
        Assert.Equal(paused, Clock(game));
        game.Do("wait 0.5");
        Assert.True(Clock(game) < paused);
        // The 50 seconds run far past zero. The end sounds must still play only once, which shows
        // the game-over step runs a single time.
        game.Do("wait 50");
        Assert.Single(game.Said("sound: ApplauseSounds"));
        Assert.Single(game.Said("sound: MainMenuBgSound"));
    }
}
