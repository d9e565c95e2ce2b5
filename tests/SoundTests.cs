/*
 * Checks sound settings and music through Game. The dress-up settings menu and the menu's sound
 * toggle both mute the SoundController's AudioSource. Each choice is stored in the prefs file, so
 * a second Game on the same file starts muted. The dish-washing test checks which music plays
 * during a game and after it.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests
{
    const string Settings = Game.Dress + "SettingsMenu/";

    [Fact]
    public void The_settings_menu_opens_and_closes_and_a_muted_sound_is_restored_at_the_next_start()
    {
        string prefs = Game.TempPrefs();
        using (Game game = new Game(prefs: prefs).ToDressUp().Do("click " + Settings + "Settings", "wait 0.4"))
        {
            // A factor of 1 after 0.4 s means the opening tweens have finished; after Replay the
            // Home tween is back at 0.
            Assert.Equal(1f, game.Get<TweenRotation>(Settings + "Home").factor);
            Assert.Equal(1f, game.Get<TweenPosition>(Settings + "Sound").factor);
            game.Do("click " + Settings + "Replay", "wait 0.4");
            Assert.Equal(new[] { "sound: TapSound" }, game.Said("sound:"));
            Assert.Equal(0f, game.Get<TweenPosition>(Settings + "Home").factor);
            game.Do("click " + Settings + "Settings", "click " + Settings + "Home");
            Assert.Contains("ad: AppLovin interstitial shown", game.Lines);
            game.Do("click " + Settings + "Sound");
            Assert.True(game.Get<AudioSource>("SoundController").mute);
            // Even the tap of the mute click prints no sound line, because the source is already
            // muted.
            Assert.Empty(game.Said("sound:"));
        }
        using (Game game = new Game(prefs: prefs).ToDressUp())
        {
            // The new run restores the muted state: the toggle is off and isMute is set.
            Assert.False(game.Get<Toggle>(Settings + "Sound").isOn);
            Assert.True(game.Get<SoundController>("SoundController").isMute);
            Assert.Empty(game.Said("sound:"));
            game.Do("click " + Settings + "Sound");
            // Unmuting makes the tap audible again.
            Assert.Equal(new[] { "sound: TapSound" }, game.Said("sound:"));
        }
        File.Delete(prefs);
    }

    [Fact]
    public void Game_music_plays_during_a_game_and_menu_music_two_seconds_after_it()
    {
        using Game game = new Game().ToDishWashing().Do("tap");
        Assert.Equal(new[] { "sound: GameBgSound" }, game.Said("sound:"));
        // The applause has played by 46.5 s but the menu music has not; it has started by 48 s in
        // total.
        game.Do("wait 46.5");
        Assert.Contains(game.Said("sound:"), line => line.StartsWith("sound: ApplauseSounds"));
        Assert.DoesNotContain("sound: MainMenuBgSound", game.Lines);
        game.Do("wait 1.5");
        Assert.Contains("sound: MainMenuBgSound", game.Lines);
    }

    [Fact]
    public void The_ngui_sound_toggle_mutes_and_saves_and_shows_the_stored_choice_at_the_next_start()
    {
        string prefs = Game.TempPrefs();
        using (Game game = new Game(prefs: prefs).ToMenu().Do("click SoundToggle"))
        {
            Assert.True(game.Get<AudioSource>("SoundController").mute);
            // The defaults passed here (1, and 0 further down) are the opposite of the expected
            // values, so each assertion can only pass if the key was actually stored.
            Assert.Equal(0, PlayerPrefs.GetInt("IS_SOUND_ON", 1));
        }
        using (Game game = new Game(prefs: prefs).ToMenu())
        {
            Assert.False(game.Get<UIToggle>("SoundToggle").value);
            game.Do("click SoundToggle", "click " + Game.Menu + "PlayButton");
            Assert.Equal(1, PlayerPrefs.GetInt("IS_SOUND_ON", 0));
            Assert.Equal(new[] { "sound: TapSound" }, game.Said("sound:"));
        }
        File.Delete(prefs);
    }
}
