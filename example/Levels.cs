/*
 * Builds every level and prefab the game loads entirely in code: Register maps level indexes 0 to
 * 3 and three prefab keys to the builder methods below. Each builder creates named GameObjects
 * with Obj, adds the game's components and assigns their fields directly, or by field name through
 * Set, wherever the name is built from a type string. Blank, Sprites and Clip fill art and sound
 * fields with empty objects that carry only a name, so printed output shows which asset a field
 * holds. Button, Animated and MenuPart attach the game's methods as persistent click listeners,
 * and every tween is added disabled through Tween.
 */
using System;
using System.Linq;
using ixbeZa;
using RALSALIO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity's scenes and prefabs would play: builds the levels and prefabs in
/// code, with the objects, Inspector values, blank named art and wired listeners the game looks up.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Paired by index with DressUpArrays and with Constants.DRESSUP_ITEM_TOTAL_IMAGES; for i = 2,
    /// "Glasses" gives sprites Glasses0, Glasses1 and so on, stored in the field glasses and
    /// alongside the Character fields glassesSprite, glassesParticleSystem and glassesGridButton.
    /// </summary>
    static readonly string[] DressUpTypes = { "Dress", "Eyes", "Glasses", "Hairs", "Shoes" };
    /// <summary>
    /// Field names on both GridManager and Character; the order must stay in step with
    /// DressUpTypes.
    /// </summary>
    static readonly string[] DressUpArrays = { "dresses", "eyes", "glasses", "hairs", "shoes" };

    /// <summary>
    /// The level indexes here are the numbers that Splash.SceneToLoad,
    /// SelectionsScreen.homeLevelIndex and paintingLevelIndex, and
    /// PaintController.mainMenuLevelIndex are given below, so renumbering a level means changing
    /// those too.
    /// </summary>
    public static void Register()
    {
        Host.RegisterLevel(0, Splash);
        Host.RegisterLevel(1, MainMenu);
        Host.RegisterLevel(2, Selections);
        Host.RegisterLevel(3, Painting);
        Host.RegisterPrefab("DressUpScreen", DressUpScreen);
        Host.RegisterPrefab("DishWashingScreen", DishWashingScreen);
        Host.RegisterPrefab(Dialogue.PREFAB_FULL_PATH, InfoDialogue);
    }

    static void Splash()
    {
        // Level 1 is MainMenu in Register.
        Obj("Splash").AddComponent<Splash>().SceneToLoad = 1;
        Obj("AdController").AddComponent<AdController>();
    }

    static void MainMenu()
    {
        GameObject canvas = Obj("Canvas");
        canvas.tag = "Canvas";
        ModeSelectionScreen mode = Obj("ModeSelectionScreen", canvas.transform).AddComponent<ModeSelectionScreen>();
        Tween<TweenPosition>(mode.gameObject);
        MainMenuScreen menu = Obj("MainMenuScreen", canvas.transform).AddComponent<MainMenuScreen>();
        Tween<TweenPosition>(menu.gameObject);
        // Gives the mode screen a link back to the main menu screen built on the previous line.
        mode.mainMenuScreen = menu;
        Animated("DressUpButton", mode.transform, mode.OnClickDressUp);
        // The object names used throughout are the paths Player.Find resolves from action lines,
        // so renaming one changes which lines reach it. When this button's scale tween finishes,
        // the mode screen's button animations are switched on.
        Animated("DishWasingButton", mode.transform, mode.OnClickDishWashing)
            .GetComponent<TweenScale>().onFinished.Add(new EventDelegate((Action)mode.TurnOnButtonAnimations));
        mode.backbutton = Button("BackButton", mode.transform, mode.OnClickBack).gameObject;
        mode.backbutton.SetActive(false);
        menu.childs = new[]
        {
            Animated("PlayButton", menu.transform, menu.OnClickPlay, mode.ShowMyself),
            Animated("MoreGamesButton", menu.transform, menu.OnClickMoreGames),
            Animated("FeedbackButton", menu.transform, menu.OnClickFeedback),
            Animated("QuitButton", menu.transform, menu.OnClickQuit),
        };
        // The main menu's button animations start when QuitButton's scale tween, the last in
        // childs, finishes.
        menu.childs[3].GetComponent<TweenScale>().onFinished.Add(new EventDelegate((Action)menu.TurnOnButtonAnimations));

        GameObject sounds = Obj("SoundController");
        AudioSource source = sounds.AddComponent<AudioSource>();
        SoundController soundController = sounds.AddComponent<SoundController>();
        // Must run before the next line, or MainMenuBgSound could still be null when it is read.
        Blank(soundController);
        source.clip = soundController.MainMenuBgSound;
        Obj("ShowAdAt").AddComponent<ShowAdAt>();
        UIToggle toggle = Obj("SoundToggle").AddComponent<UIToggle>();
        toggle.onChange.Add(new EventDelegate(soundController.OnClickedSoundButton));
        soundController.soundButton = toggle;

        Obj("ItemDatabase").AddComponent<InvDatabase>().items.AddRange(new[]
        {
            new InvBaseItem { id = 1, name = "Crown", minItemLevel = 1, maxItemLevel = 5 },
            new InvBaseItem { id = 2, name = "Necklace", minItemLevel = 10, maxItemLevel = 20 },
        });
        // Of these IDs, only 1 and 2 match an item in the database above.
        Obj("Equipment").AddComponent<EquipItems>().itemIDs = new[] { 1, 2, 99 };
    }

    static GameObject DressUpScreen()
    {
        // The grid item template is a root object, not under the screen; GridManager receives its
        // DressUpItem as GridItemPrefab.
        GameObject gridItem = Obj("GridItem");
        gridItem.AddComponent<Image>();
        gridItem.AddComponent<Button>();
        DressUpItem itemPrefab = gridItem.AddComponent<DressUpItem>();
        // Starts inactive, whereas the lock under each selection sketch button stays active.
        Obj("lock", gridItem.transform).SetActive(false);

        DressupScreen screen = Obj("DressUpScreen").AddComponent<DressupScreen>();
        GameObject grid = Obj("GridManager", screen.transform);
        grid.AddComponent<GridLayoutGroup>();
        GridManager gridManager = grid.AddComponent<GridManager>();
        gridManager.scrollRect = grid.AddComponent<ScrollRect>();
        gridManager.GridItemPrefab = itemPrefab;
        Character character = Obj("Character", screen.transform).AddComponent<Character>();
        gridManager.character = character;
        screen.tweenAnimations = new UITweener[DressUpTypes.Length];
        for (int i = 0; i < DressUpTypes.Length; i++)
        {
            string type = DressUpTypes[i], prefix = type.ToLowerInvariant();
            // Sprites are named by type and index, for example Hairs0 up to one less than the
            // count for that type.
            Sprite[] sprites = Sprites(type, Constants.DRESSUP_ITEM_TOTAL_IMAGES[i]);
            Set(gridManager, DressUpArrays[i], sprites);
            Set(character, DressUpArrays[i], sprites);
            // prefix is the lowercased type, so "Eyes" sets the field eyesSprite.
            Set(character, prefix + "Sprite", Obj(type, character.transform).AddComponent<Image>());
            GameObject particles = Obj(type + "Particles", character.transform);
            particles.AddComponent<AudioSource>().clip = Clip(type + "Sparkle");
            Set(character, prefix + "ParticleSystem", particles.AddComponent<ParticleSystem>());
            Button tab = Button(type + "Button", character.transform);
            // The button passes its own name, such as "ShoesButton", to OnClickGridSideItem when
            // clicked.
            tab.onClick.AddPersistentListener((Action<string>)gridManager.OnClickGridSideItem, tab.name);
            tab.gameObject.AddComponent<Animator>();
            // tweenAnimations[i] is the tab tween for DressUpTypes[i].
            screen.tweenAnimations[i] = Tween<TweenScale>(tab.gameObject);
            Set(character, prefix + "GridButton", tab.transform);
        }
        character.forwardButton = Button("ForwardButton", character.transform, screen.OnClickMoveForward).gameObject;
        Tween<TweenPosition>(character.forwardButton);
        character.forwardButton.SetActive(false);

        GameObject dialogue = Obj("UnlockItemDialgoue", screen.transform);
        dialogue.AddComponent<Image>();
        // Starting from a zero scale makes the dialogue grow from nothing when its tween plays.
        Tween<TweenScale>(dialogue).from = Vector3.zero;
        UnlockItemDialgoue unlock = dialogue.AddComponent<UnlockItemDialgoue>();
        unlock.itemSprite = Obj("ItemImage", dialogue.transform).AddComponent<Image>();
        Button("WatchButton", dialogue.transform, unlock.OnClickWatchAVideoAd);
        Button("CloseButton", dialogue.transform, unlock.CloseSelf);

        // The replay and home actions of the screen are passed on, so the settings menu's Replay
        // and Home buttons call them.
        SettingsMenu(screen.transform, screen.OnClickReplay, screen.OnClickHome);
        screen.paintingButton = Button("PaintingButton", screen.transform, screen.OnClickPainting).gameObject;
        screen.paintingButton.SetActive(false);
        return screen.gameObject;
    }

    static GameObject DishWashingScreen()
    {
        DishWashingScreen screen = Obj("DishWashingScreen").AddComponent<DishWashingScreen>();
        DishWashingController controller = Obj("DishWashingController", screen.transform).AddComponent<DishWashingController>();
        GameObject scoreObject = Obj("Score", screen.transform);
        scoreObject.AddComponent<Text>();
        controller.score = scoreObject.AddComponent<Score>();
        controller.score.bestScoreLabel = Obj("BestScore", scoreObject.transform).AddComponent<Text>();

        GameObject dish = Obj("DishWashingItem", screen.transform);
        dish.AddComponent<Image>();
        // The same component is both the controller's dishWashingItem and item.
        DishWashingItem item = controller.dishWashingItem = dish.AddComponent<DishWashingItem>();
        item.tweenPositionIn = Tween<TweenPosition>(dish);
        item.tweenPositionOut = Tween<TweenPosition>(dish);
        // Both tweens run for 0.5 s instead of Tween's default 0.35 s.
        item.tweenPositionIn.duration = item.tweenPositionOut.duration = 0.5f;
        // Finishing the out tween calls OnAnimateOutScreen on the item.
        item.tweenPositionOut.onFinished.Add(new EventDelegate(item.OnAnimateOutScreen));
        // Index 0 of the DISHWASHING constants is plates and index 1 cups, here and for the dirt
        // sprites below.
        item.plateSprites = Sprites("Plate", Constants.DISHWASHING_ITEM_TOTAL_IMAGES[0]);
        item.cupSprites = Sprites("Cup", Constants.DISHWASHING_ITEM_TOTAL_IMAGES[1]);
        GameObject dirtObject = Obj("Dirt", dish.transform);
        dirtObject.AddComponent<Image>();
        Obj("Particles", dirtObject.transform).AddComponent<ParticleSystem>();
        Dirt dirt = item.dirt = dirtObject.AddComponent<Dirt>();
        dirt.plateDirts = Sprites("PlateDirt", Constants.DISHWASHING_ITEM_TOTAL_DIRT_IMAGES[0]);
        dirt.cupDirts = Sprites("CupDirt", Constants.DISHWASHING_ITEM_TOTAL_DIRT_IMAGES[1]);
        GameObject face = Obj("Face", dish.transform);
        face.AddComponent<Image>();
        // Blank runs once Face is assigned, filling its empty sprite and clip fields.
        Blank(dirt.face = face.AddComponent<Face>());

        Timer timer = Obj("Timer", screen.transform).AddComponent<Timer>();
        // The object names differ from the field names (Seconds goes into minuteLabel, Hundredths
        // into secondsLabel); action lines address the object names.
        timer.minuteLabel = Obj("Seconds", timer.transform).AddComponent<Text>();
        timer.secondsLabel = Obj("Hundredths", timer.transform).AddComponent<Text>();
        TapToContinue tap = Obj("TapToContinue", screen.transform).AddComponent<TapToContinue>();
        tap.timer = timer;
        tap.dishwashingController = controller;
        GameObject tapToPlay = Obj("TapToPlay", tap.transform);
        tapToPlay.AddComponent<Text>().text = "Tap to play";
        screen.tweenAnimations = new UITweener[] { Tween<TweenPosition>(scoreObject), Tween<TweenPosition>(timer.gameObject) };
        // tweenAnimations[1] is the timer's tween; when it finishes, BlinkTapToPlay receives the
        // TapToPlay object.
        screen.tweenAnimations[1].onFinished.Add(new EventDelegate((Action<GameObject>)screen.BlinkTapToPlay, tapToPlay));

        GameOverScreen over = Obj("GameOverScreen", screen.transform).AddComponent<GameOverScreen>();
        over.tweenAnimations = new[] { Tween<TweenPosition>(over.gameObject) };
        over.scoreLabel = Obj("ScoreLabel", over.transform).AddComponent<Text>();
        over.bestScoreLabel = Obj("BestScoreLabel", over.transform).AddComponent<Text>();
        // Play Again both hides the game-over screen and replays through the screen.
        over.playAgainButton = Button("PlayAgainButton", over.transform, over.HideMyself, screen.OnClickReplay).gameObject;
        over.playAgainButton.AddComponent<Image>();
        over.paintingButton = Button("PaintingButton", over.transform, controller.OnClickPainting).gameObject;
        over.paintingButton.SetActive(false);

        SettingsMenu(screen.transform, screen.OnClickReplay, screen.OnClickHome);
        Button("PaintingButton", screen.transform, controller.OnClickPainting);
        return screen.gameObject;
    }

    /// <summary>
    /// Registered under Dialogue.PREFAB_FULL_PATH, so the key follows that constant.
    /// </summary>
    static GameObject InfoDialogue()
    {
        Dialogue dialogue = Obj("InfoDialogue").AddComponent<Dialogue>();
        dialogue.title = Obj("Title", dialogue.transform);
        dialogue.title.AddComponent<Text>().text = "Info";
        dialogue.descriptionText = Obj("Description", dialogue.transform).AddComponent<Text>();
        dialogue.closeButton = Button("CloseButton", dialogue.transform, dialogue.OnClickedClose).gameObject;
        dialogue.okayButton = Button("OkayButton", dialogue.transform, dialogue.OnClickedOkay).gameObject;
        return dialogue.gameObject;
    }

    static void Selections()
    {
        GameObject root = Obj("SelectionsScreen");
        root.AddComponent<AudioSource>();
        SelectionsScreen screen = root.AddComponent<SelectionsScreen>();
        Blank(screen);
        // Level 1 is MainMenu and level 3 is Painting in Register.
        screen.homeLevelIndex = 1;
        screen.paintingLevelIndex = 3;
        screen.kidSprites = Sprites("Kid", 6);
        // Nine 600×750 textures named Sketch0 to Sketch8, in the same order as the nine sketch
        // buttons below.
        screen.textures = Enumerable.Range(0, 9).Select(i => new Texture2D(600, 750) { name = "Sketch" + i }).ToArray();
        // Each sketch button carries the children Picture, lock and Kid, in that order, so their
        // child indexes are 0, 1 and 2.
        screen.sketchButtons = Enumerable.Range(0, 9).Select(i =>
        {
            Button sketch = Button("Sketch" + i, root.transform);
            Obj("Picture", sketch.transform).AddComponent<RawImage>();
            Obj("lock", sketch.transform);
            Obj("Kid", sketch.transform).AddComponent<Image>();
            return sketch;
        }).ToArray();
        screen.videoAdDialogue = Obj("VideoAdDialogue", root.transform);
        screen.videoAdPaintingPicture = Obj("Picture", screen.videoAdDialogue.transform).AddComponent<RawImage>();
        Button("WatchButton", screen.videoAdDialogue.transform, screen.OnClickVideoDialogueWatch);
        Button("CloseButton", screen.videoAdDialogue.transform, screen.OnClickVideoDialogueClose);
        // Deactivated after its children are built, so Show prints none of it until it is switched
        // on.
        screen.videoAdDialogue.SetActive(false);
        Button("HomeButton", root.transform, screen.OnClickHome);
    }

    static void Painting()
    {
        GameObject root = Obj("PaintController");
        root.AddComponent<AudioSource>();
        PaintController paint = root.AddComponent<PaintController>();
        paint.mainMenuLevelIndex = 1;
        // A new Sounds is created and its empty clip fields are filled by Blank.
        Blank(paint.soundsData = new Sounds());
        GameObject canvas = Obj("MobilePaint");
        paint.mobilePaint = canvas.AddComponent<MobilePaint>();
        GameObject brushSize = Obj("BrushSize");
        brushSize.AddComponent<Slider>();
        brushSize.AddComponent<BrushSizeUI>().mobilePaint = paint.mobilePaint;
        GameObject fill = Obj("FloodFill");
        // isOn is set before the listener on the next line is added, so this assignment does not
        // reach PlayShapeAndFillSound.
        fill.AddComponent<Toggle>().isOn = false;
        fill.GetComponent<Toggle>().onValueChanged.AddPersistentListener((Action<bool>)paint.PlayShapeAndFillSound);
        fill.AddComponent<ToggleFloodFillModeUI>().mobilePaint = paint.mobilePaint;
        // ClearButton gets the canvas GameObject, not the MobilePaint component.
        Obj("ClearButton").AddComponent<ClearButton>().painter = canvas;
        GameObject startColor = Obj("GetStartColor");
        startColor.AddComponent<GUITexture>();
        startColor.AddComponent<GetStartColor>().canvas = canvas;
        PaletteDialog palette = Obj("PaletteDialog").AddComponent<PaletteDialog>();
        palette.canvas = canvas;
        palette.modalBackground = Obj("ModalBackground");
        GameObject close = Obj("CloseColorDialog", palette.modalBackground.transform);
        close.AddComponent<GUITexture>();
        close.AddComponent<CloseColorDialog>().paletteButton = palette.gameObject;
        // The palette's modal background and its close control start hidden.
        palette.modalBackground.SetActive(false);
        paint.captureAndSave = Obj("CaptureAndSave").AddComponent<CaptureAndSave>();
        // These buttons have no parent, so each is its own root and is found by its name alone.
        Button("HelpButton", null, paint.OnClickHelp);
        Button("HomeButton", null, paint.OnClickHome);
        Button("SaveButton", null, paint.OnClickSave);
        Button("ColorButton", null, paint.OnClickColor);
        Button("EraserButton", null, paint.OnClickEraser);
        Button("ClearAllButton", null, paint.OnClickClearAll);
        Button("BrushButton", null, paint.OnClickBrush);
        Button("UndoButton", null, paint.OnClickUndo);
    }

    /// <summary>Settings, Replay, Home and Sound, opened and closed by their tweens; Replay and Home also call the screen's.</summary>
    static void SettingsMenu(Transform parent, Action replay, Action home)
    {
        // The menu's four parts are created as children of the settings object, each with tweens
        // set by MenuPart.
        SettingsController settings = Obj("SettingsMenu", parent).AddComponent<SettingsController>();
        settings.settingsGO = MenuPart("Settings", settings, 0, settings.OnClickSettings);
        settings.replayGO = MenuPart("Replay", settings, 1, settings.OnClickReplay, replay);
        settings.homeGO = MenuPart("Home", settings, 2, settings.OnClickHome, home);
        // Sound gets no click actions, so it is a plain object; the Toggle on the next line
        // supplies its click instead.
        settings.soundGO = MenuPart("Sound", settings, 3);
        settings.soundGO.AddComponent<Toggle>().onValueChanged.AddPersistentListener((Action)settings.OnClickSound);
    }

    static GameObject MenuPart(string name, SettingsController settings, int place, params Action[] onClick)
    {
        // With no actions the part is a plain object; otherwise it is a Button carrying every
        // given action.
        GameObject part = onClick.Length == 0 ? Obj(name, settings.transform) : Button(name, settings.transform, onClick).gameObject;
        // Each part turns one full revolution about z when its rotation tween plays.
        Tween<TweenRotation>(part).to = new Vector3(0f, 0f, 360f);
        // Parts after the first also slide down 100 units per place: Home at place 2 ends at y =
        // −200, Sound at place 3 at y = −300. Settings, at place 0, only rotates.
        if (place > 0)
            Tween<TweenPosition>(part).to = new Vector3(0f, -100f * place, 0f);
        return part;
    }

    /// <summary>
    /// A button that scales up from zero when its tween plays, with an Animator added; its
    /// transform is returned so callers can hold it in Transform arrays.
    /// </summary>
    static Transform Animated(string name, Transform parent, params Action[] onClick)
    {
        Button button = Button(name, parent, onClick);
        Tween<TweenScale>(button.gameObject).from = Vector3.zero;
        button.gameObject.AddComponent<Animator>();
        return button.transform;
    }

    /// <summary>
    /// Each action becomes a persistent listener on onClick; with none given, the button has no
    /// listeners.
    /// </summary>
    static Button Button(string name, Transform parent, params Action[] onClick)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        foreach (Action call in onClick)
            button.onClick.AddPersistentListener(call);
        return button;
    }

    /// <summary>
    /// Each tween starts disabled with a 0.35 s duration; callers change from, to or duration on
    /// the returned tween where they need to.
    /// </summary>
    static T Tween<T>(GameObject go) where T : UITweener
    {
        T tween = go.AddComponent<T>();
        tween.duration = 0.35f;
        tween.enabled = false;
        return tween;
    }

    static GameObject Obj(string name, Transform parent = null)
    {
        // Every object gets a RectTransform, so UI layout components can be added to any of them.
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
            go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>Gives each empty clip and sprite field a blank one named after the field, and each clip array three.</summary>
    static void Blank(object target)
    {
        foreach (var field in target.GetType().GetFields())
            if (field.GetValue(target) == null)
            {
                if (field.FieldType == typeof(AudioClip))
                    field.SetValue(target, Clip(field.Name));
                else if (field.FieldType == typeof(Sprite))
                    field.SetValue(target, new Sprite { name = field.Name });
                else if (field.FieldType == typeof(AudioClip[]))
                    field.SetValue(target, Enumerable.Range(0, 3).Select(i => Clip(field.Name + i)).ToArray());
            }
    }

    /// <summary>
    /// GetField finds public fields only; a name with no matching field gives null, and SetValue
    /// then throws a NullReferenceException.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field).SetValue(target, value);
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// Sprites("Kid", 6) gives Kid0 to Kid5; a count of 0 gives an empty array.
    /// </summary>
    static Sprite[] Sprites(string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite { name = prefix + i }).ToArray();
    }
}
