/*
 * Checks the sketch selection level and the painting level that a sketch opens. A locked sketch
 * goes through the video dialogue, whose unlock is written to PlayerPrefs under a key ending in
 * the sketch index. A second Game on the same prefs file reads that unlock back. The painting
 * tests cover the tool sounds, saving, brush size, fill mode, clearing, the palette dialog, and a
 * return home that is delayed, or immediate when muted.
 */
using System.Linq;
using ixbeZa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PaintingTests
{
    /// <summary>
    /// This path starts at SelectionsScreen, with no Canvas prefix.
    /// </summary>
    const string Dialog = "SelectionsScreen/VideoAdDialogue";

    [Fact]
    public void Sketches_show_their_pictures_and_a_free_one_opens_the_painting_level()
    {
        using Game game = new Game().ToSelections();
        Transform[] sketches = Enumerable.Range(0, 9).Select(i => game.Find("SelectionsScreen/Sketch" + i).transform).ToArray();
        Assert.Equal(Enumerable.Range(0, 9).Select(i => "Sketch" + i), sketches.Select(s => s.GetChild(0).GetComponent<RawImage>().texture.name));
        // Child 1 of each sketch is its lock. Here only Sketch0 has the lock inactive, so only
        // that sketch is free.
        Assert.Equal(new[] { false, true, true, true, true, true, true, true, true }, sketches.Select(s => s.GetChild(1).gameObject.activeSelf));
        // The names are sorted because only the set of kid sprites is checked, not which sketch
        // shows which kid.
        string[] kids = sketches.Select(s => s.GetChild(2).GetComponent<Image>().sprite.name).OrderBy(name => name).ToArray();
        Assert.Equal(new[] { "Kid0", "Kid0", "Kid1", "Kid1", "Kid2", "Kid2", "Kid3", "Kid4", "Kid5" }, kids);
        game.Do("click SelectionsScreen/Sketch0");
        Assert.Equal(new[] { "sound: startColouring" }, game.Said("sound:"));
        // After 1.1 s level 3 has loaded, and MobilePaint is drawing the sketch that was clicked.
        game.Do("wait 1.1");
        Assert.Contains("level 3 loaded", game.Lines);
        Assert.Equal("Sketch0", game.Get<MobilePaint>("MobilePaint").drawing.name);
    }

    [Fact]
    public void A_locked_sketch_is_unlocked_by_a_video_under_its_own_index()
    {
        // Both Games share this prefs path so the unlock can be checked across a restart, and the
        // file is deleted at the end.
        string prefs = Game.TempPrefs();
        using (Game game = new Game(prefs: prefs).ToSelections().Do("click SelectionsScreen/Sketch5"))
        {
            Assert.True(game.Active(Dialog));
            Assert.Equal("Sketch5", game.Get<RawImage>(Dialog + "/Picture").texture.name);
            game.Do("click " + Dialog + "/CloseButton");
            Assert.False(game.Active(Dialog));
            game.Do("click SelectionsScreen/Sketch5", "click " + Dialog + "/WatchButton");
            Assert.Equal(new[] { "ad: Chartboost rewarded video shown" }, game.Said("ad:"));
            // The key suffix matches the clicked index, 5. Sketch 3 was not watched, so its key
            // must still be 0.
            Assert.Equal(1, PlayerPrefs.GetInt("UNLOCK_PREFS5"));
            Assert.Equal(0, PlayerPrefs.GetInt("UNLOCK_PREFS3"));
            game.Do("wait 1.1");
            Assert.Equal("Sketch5", game.Get<MobilePaint>("MobilePaint").drawing.name);
        }
        // The new run reads the stored unlock: the lock on Sketch5 is hidden and the lock on
        // Sketch3 is still shown.
        using (Game game = new Game(prefs: prefs).ToSelections())
        {
            Assert.False(game.Find("SelectionsScreen/Sketch5/lock").activeSelf);
            Assert.True(game.Find("SelectionsScreen/Sketch3/lock").activeSelf);
        }
        System.IO.File.Delete(prefs);
    }

    [Fact]
    public void With_no_video_a_locked_sketch_opens_the_info_dialogue_and_home_loads_the_menu()
    {
        using Game game = new Game(adFill: false).ToSelections().Do("click SelectionsScreen/Sketch2", "click " + Dialog + "/WatchButton");
        Assert.Equal("Video Ad is not available right now. Please try later!", game.Get<Text>("InfoDialogue(Clone)/Description").text);
        Assert.False(game.Active(Dialog));
        game.Do("click SelectionsScreen/HomeButton", "wait 1.1");
        Assert.Equal("sound: homeSound", game.Said("sound:").First());
        Assert.Contains("level 1 loaded", game.Lines);
    }

    [Fact]
    public void Each_painting_button_plays_its_clip_save_captures_and_home_loads_the_menu_after_the_clip()
    {
        using Game game = new Game().ToPainting();
        // Each tool button must play exactly its own clip and nothing else.
        foreach (var (button, clip) in new[] { ("Help", "helpSound"), ("Color", "colourPickingSound"), ("Eraser", "eraserSound"), ("Brush", "brushSound"), ("Undo", "quackQuackSound"), ("ClearAll", "clearSound") })
            Assert.Equal(new[] { "sound: " + clip }, game.Do("click " + button + "Button").Said("sound:"));
        game.Do("click SaveButton");
        // Skip(1) leaves the first line unchecked; the save sound has to come before the capture
        // line.
        Assert.Equal(new[] { "sound: saveSound", "CaptureAndSave: saved (0, 200, 600, 750) to the album" }, game.Lines.Skip(1));
        // The menu is not loaded 0.9 s after Home but is loaded at 1.1 s, so the load waits for
        // the home clip.
        game.Do("click HomeButton", "wait 0.9");
        Assert.Equal(new[] { "sound: homeSound" }, game.Said("sound:"));
        Assert.DoesNotContain("level 1 loaded", game.Lines);
        game.Do("wait 0.2");
        Assert.Contains("level 1 loaded", game.Lines);
    }

    [Fact]
    public void Home_loads_the_menu_at_once_when_muted()
    {
        using Game game = new Game().ToPainting();
        // Muting this source makes Home load the menu in the same Do, with no wait.
        game.Get<AudioSource>("PaintController").mute = true;
        game.Do("click HomeButton");
        Assert.Contains("level 1 loaded", game.Lines);
    }

    [Fact]
    public void The_tools_set_brush_size_and_fill_mode_clear_to_the_sketch_and_show_the_start_colour()
    {
        using Game game = new Game().ToPainting();
        MobilePaint paint = game.Get<MobilePaint>("MobilePaint");
        Assert.Equal(paint.paintColor, game.Get<GUITexture>("GetStartColor").color);
        game.Do("slide BrushSize 12.7");
        // A slider value of 12.7 gives 12, so the fraction is dropped rather than rounded up to
        // 13.
        Assert.Equal(12, paint.brushSize);
        game.Do("click FloodFill");
        Assert.Equal(MobilePaint.DrawMode.FloodFill, paint.drawMode);
        Assert.Equal(new[] { "sound: buttonSound" }, game.Said("sound:"));
        game.Do("click FloodFill");
        // A second FloodFill click, with that mode already set, plays no sound.
        Assert.Empty(game.Said("sound:"));
        // Setting drawing to null shows that Clear puts the sketch back itself instead of keeping
        // what was there.
        paint.drawing = null;
        game.Do("click ClearButton");
        Assert.Equal("Sketch0", paint.drawing.name);
    }

    [Fact]
    public void The_palette_shows_its_background_and_the_close_button_toggles_back_after_a_moment()
    {
        using Game game = new Game().ToPainting().Do("click PaletteDialog");
        Assert.True(game.Active("ModalBackground"));
        // While the palette is open MobilePaint is on layer 2, and it returns to 0 once the
        // palette closes.
        Assert.Equal(2, game.Find("MobilePaint").layer);
        game.Do("click ModalBackground/CloseColorDialog", "wait 0.3");
        // For 0.3 s after Close, the button stays disabled and the background stays up; by 0.4 s
        // the background is hidden and the button is enabled again.
        Assert.False(game.Get<GUITexture>("ModalBackground/CloseColorDialog").enabled);
        Assert.True(game.Active("ModalBackground"));
        game.Do("wait 0.1");
        Assert.False(game.Active("ModalBackground"));
        Assert.Equal(0, game.Find("MobilePaint").layer);
        Assert.True(game.Get<GUITexture>("ModalBackground/CloseColorDialog").enabled);
    }
}
