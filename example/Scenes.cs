// The host's part: the game's four scenes, built in code as a Unity scene would hold them (objects,
// components, field values, event joins), and the blank placeholder assets they use.
using System;
using System.Linq;
using SoundPlugin;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects when Host loads it; the static fields hold assets shared by all four
/// builders and survive scene changes.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The first letters of these names are what Commands.Grid prints for a triangle.
    /// </summary>
    static Material top, left, right, clear;
    static AudioMixer mixer;
    static AudioMixerGroup musicGroup, soundGroup;
    static AudioClip click, music, win;
    static GameObject trianglePrefab, previewPrefab, soundPrefab;

    /// <summary>
    /// Names map to builders; "menu" is also the name the level's Menu button loads.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("init", Init);
        Host.AddScene("start", Start);
        Host.AddScene("menu", Menu);
        Host.AddScene("scene", Level);
    }

    // Blank placeholders, made once (materials, mixer, silent clips) and the three prefabs.
    static void Assets()
    {
        // Every builder calls Assets, so whichever scene loads first creates them; a set
        // trianglePrefab marks the work as done.
        if (trianglePrefab != null) return;
        top = new Material("top"); left = new Material("left"); right = new Material("right"); clear = new Material("clear");
        mixer = new AudioMixer { name = "Mixer" };
        musicGroup = new AudioMixerGroup { name = "Music" };
        soundGroup = new AudioMixerGroup { name = "Sound" };
        // Lengths are in samples at 44100 Hz, so click is 0.1 s, music 10 s and win 1 s; no data
        // is written, so each clip is silence.
        click = AudioClip.Create("click", 4410, 1, 44100, false);
        music = AudioClip.Create("music", 441000, 1, 44100, false);
        win = AudioClip.Create("win", 44100, 1, 44100, false);

        trianglePrefab = new GameObject("TrianglePrefab");
        // The Triangle component sits on a child of the prefab root; its 10×10 collider matches
        // the 10×10 cells of the level grid, and it starts with the clear material.
        var face = Obj("Triangle", trianglePrefab, typeof(Triangle), typeof(MeshRenderer), typeof(BoxCollider));
        face.GetComponent<MeshRenderer>().sharedMaterial = clear;
        face.GetComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        Host.Prefab(trianglePrefab);

        previewPrefab = new GameObject("PreviewTriangle");
        Obj("Face", previewPrefab, typeof(MeshRenderer)).GetComponent<MeshRenderer>().sharedMaterial = clear;
        Host.Prefab(previewPrefab);

        // SoundPlayer's links point at components on the same object, so every instance made from
        // the prefab refers to its own copies.
        soundPrefab = new GameObject("SoundPlayer", typeof(AudioSource), typeof(FollowToTarget), typeof(AutoDestroy), typeof(SoundPlayer));
        var player = soundPrefab.GetComponent<SoundPlayer>();
        player.followToTarget = soundPrefab.GetComponent<FollowToTarget>();
        player.autoDestroy = soundPrefab.GetComponent<AutoDestroy>();
        Host.Prefab(soundPrefab);
    }

    /// <summary>
    /// Builds the two persistent objects, Services and Prompt, with their hidden message and prompt
    /// windows.
    /// </summary>
    static void Init()
    {
        Assets();
        var parser = new GameObject("Parser");
        parser.AddComponent<StartParser>().automaticlyLoadNextScene = false;
        parser.AddComponent<WordsSelectLanguage>();

        // DontDestroyObject sits on Services, and the NoInternet message and the Fps label are
        // children of it.
        var services = new GameObject("Services", typeof(DontDestroyObject));
        var loader = services.AddComponent<InitSceneLoader>();
        loader.isActiveStartScene = true;
        loader.isPaid = false;
        services.AddComponent<LevelSelector>();
        services.AddComponent<IAP>();
        services.AddComponent<InternetChecker>();
        services.AddComponent<EscapeMain>();
        var noInternet = Obj("NoInternet", services, typeof(Image));
        Label("Message", noInternet, "No internet connection");
        // The close button's click is ShowMessage of the CloseMessageBut added to Services.
        var messageClose = Button("MessageClose", noInternet, services.AddComponent<CloseMessageBut>().ShowMessage);
        // Escape priorities across the scenes are 0 for the menu and level canvases, 1 for
        // settings, 2 for the ad prompt and 3 for this message.
        Escape(noInternet, 3, messageClose);
        // The message is hidden only after its children and close button are joined, so messageObj
        // starts inactive.
        noInternet.SetActive(false);
        services.AddComponent<InternetCheckerMessageManager>().messageObj = noInternet;
        // The pool gets the sound prefab with an initial count of 3.
        services.AddComponent<SoundPool>().listPrefabs = new[] { new PoolObject { prefab = soundPrefab, initCount = 3 } };
        services.AddComponent<SoundPlugin.ApplicationPause>();
        services.AddComponent<ApplicationPauseManager>();
        services.AddComponent<CrossManager>();
        // Looping music goes to the Music mixer group, on the same object as MusicPlayer.
        var source = services.AddComponent<AudioSource>();
        source.clip = music;
        source.loop = true;
        source.outputAudioMixerGroup = musicGroup;
        services.AddComponent<MusicPlayer>();
        var fps = services.AddComponent<FpsManager>();
        fps.isShow = true;
        fps.fpsText = Label("Fps", services, "");
        services.AddComponent<NeverSleep>();

        var prompt = new GameObject("Prompt", typeof(DontDestroyObject));
        var manager = prompt.AddComponent<ShowInterstitialManager>();
        // "No Ads" is also the BuyBut purchase id in the menu scene.
        manager.purchaseID = "No Ads";
        manager.initTimer = 3;
        prompt.AddComponent<InterstitialContainer_Timer>().time = 3;
        prompt.AddComponent<InterstitialContainer_FocusManager>();
        // Chained assignment: window is both the manager's window and the parent of the prompt's
        // labels and buttons.
        var window = manager.window = Obj("PromptWindow", prompt, typeof(Image));
        var texts = prompt.AddComponent<InterstitialContainerLocalization>();
        texts.textText = Label("PromptText", window, "");
        var getPro = Button("PromptGetPro", window, prompt.AddComponent<InterstitialContainer_GetPro>().OnClick);
        texts.getProText = Label("Label", getPro.gameObject, "");
        var removeAds = Button("PromptRemoveAds", window, prompt.AddComponent<InterstitialContainer_RemoveAds>().OnClick).gameObject;
        // Only this label has text, so click Remove ADS finds no object of that name and falls
        // back to this Text's object, not the button.
        texts.removeAdsText = Label("Label", removeAds, "Remove ADS");
        var scale = removeAds.AddComponent<InterstitialContainer_ScaleBut>();
        // The scale pulse runs from 1 to 1.1 on every axis.
        scale.minScale = Vector3.one;
        scale.maxScale = Vector3.one * 1.1f;
        var close = Button("PromptClose", window, prompt.AddComponent<InterstitialContainer_Close>().OnClick);
        texts.cancelText = Label("Label", close.gameObject, "");
        Escape(window, 2, close);
        // The window starts hidden once all its children are joined.
        window.SetActive(false);
    }

    static void Start()
    {
        Assets();
        var canvas = new GameObject("Canvas", typeof(Canvas));
        var manager = canvas.AddComponent<StartSceneManager>();
        manager.progressSlider = Obj("Progress", canvas, typeof(Image)).GetComponent<Image>();
        manager.progressSlider.type = Image.Type.Filled;
        manager.progressText = Label("ProgressText", canvas, "");
        manager.progressTimer = Label("Timer", canvas, "");
        manager.isShowProgressSlider = manager.isShowProgressText = manager.isShowProgressTimer = true;
        // Null is passed for the click list because the handler lives on a component of the button
        // itself, so it is joined on the next line once that component exists.
        var removeAds = Button("RemoveAds", canvas, null).gameObject;
        removeAds.GetComponent<Button>().onClick.AddListener(removeAds.AddComponent<RemoveAdsStartSceneBut>().Purchase);
        var pulse = removeAds.AddComponent<RemoveAdsAnim>();
        pulse.minScale = Vector3.one;
        pulse.maxScale = Vector3.one * 1.1f;
        canvas.AddComponent<LoaderManager>().loaderObj = Obj("Loader", canvas);
        var cars = canvas.AddComponent<StartAnimManager>();
        cars.car = Obj("Car", canvas);
        cars.roll_0 = Obj("Roll0", cars.car);
        cars.roll_1 = Obj("Roll1", cars.car);
        var jumps = canvas.AddComponent<AnimManager>();
        jumps.elem_0 = Obj("Elem0", canvas);
        jumps.elem_1 = Obj("Elem1", canvas);
        Obj("Effect", canvas, typeof(Image), typeof(EffectButton));
        var beggar = Obj("Beggar", canvas, typeof(Image)).AddComponent<BeggarAnimation>();
        // Four placeholder frames, each a blank 4×4 texture with a centred pivot.
        beggar.images = Enumerable.Range(0, 4).Select(i => Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.one / 2)).ToArray();
    }

    static void Menu()
    {
        Assets();
        var canvas = new GameObject("Canvas", typeof(Canvas), typeof(Animator));
        canvas.AddComponent<CanvasAnimator>();
        var panels = canvas.AddComponent<PanelMain>();
        Obj("EventSystem", canvas, typeof(EventSystem), typeof(StandaloneInputModule));

        var levelsObj = Obj("Levels", canvas);
        var levels = levelsObj.AddComponent<Levels>();
        var page1 = Obj("Page1Grid", levelsObj);
        var page2 = Obj("Page2Grid", levelsObj);
        // Page order is Train, Level1 and Level2 on page 1, and Level3 on page 2.
        levels.grids = new[] { page1.transform, page2.transform };
        // The flags are isLevel, isLock: Train is not a level, Level1 is an open level, and Level2
        // and Level3 start locked.
        LevelButton("Train", page1, false, false);
        var level1 = LevelButton("Level1", page1, true, false);
        LevelButton("Level2", page1, true, true);
        LevelButton("Level3", page2, true, true);
        var tutorial = levelsObj.AddComponent<TutorialLoadLevel>();
        tutorial.tutorialCompleteState = levelsObj.AddComponent<TutorialCompleteState>();
        // The tutorial's level state is Level1's button.
        tutorial.levelState = level1;
        tutorial.levels = levels;

        var points = Obj("Points", canvas, typeof(PointsVisible));
        var selector = points.AddComponent<PointsSelector>();
        selector.points = new[] { Obj("Dot1", points, typeof(Image)).transform, Obj("Dot2", points, typeof(Image)).transform };
        // Only the first dot is shown, matching page 1; the Page buttons pass 0 and 1 to Select.
        selector.points[1].gameObject.SetActive(false);
        Button("Page1", canvas, () => selector.Select(0));
        Button("Page2", canvas, () => selector.Select(1));

        var settings = Obj("SettingsPanel", canvas, typeof(Image));
        // The key "settings" joins this panel, the open button and the close button; the active
        // and deactive events show and hide the object.
        var panel = Panel(settings, "settings", panels);
        panel.activeEvent.AddListener(() => settings.SetActive(true));
        panel.deactiveEvent.AddListener(() => settings.SetActive(false));
        Button("Settings", canvas, null).gameObject.AddComponent<PanelOpenButton>().keyPanel = "settings";
        var settingsClose = Button("SettingsClose", settings, null);
        settingsClose.gameObject.AddComponent<PanelCloseButton>().keyPanel = "settings";
        var exit = Button("Exit", canvas, null);
        exit.onClick.AddListener(exit.gameObject.AddComponent<Exit>().ApplicationQuit);
        Escape(canvas, 0, exit);
        Escape(settings, 1, settingsClose);

        var noAds = Button("NoAds", canvas, null);
        var buy = noAds.gameObject.AddComponent<BuyBut>();
        buy.idPurchase = "No Ads";
        buy.priceLabel = Label("Price", noAds.gameObject, "-").gameObject;
        buy.icon = Obj("Icon", noAds.gameObject, typeof(Image));
        noAds.onClick.AddListener(buy.OnClick);
        Button("RemoveAdsMenu", canvas, null).gameObject.AddComponent<RemoveAdsBut>();
        // Restore only gets its component, while Restore2's click is joined to
        // RunRestorePurchases.
        Button("Restore", canvas, null).gameObject.AddComponent<RestorePurchasesButtton>();
        var restore2 = Button("Restore2", canvas, null);
        restore2.onClick.AddListener(restore2.gameObject.AddComponent<RestorePurchasesBut>().RunRestorePurchases);
        Obj("Banner", canvas, typeof(Image), typeof(Paid_DeactiveObject));

        // Group names Music and Sound match the mixer group names.
        var volumes = new[] { Volume("Music", settings), Volume("Sound", settings) };
        canvas.AddComponent<StartScene.SettingsInitManager>().audioVolumeManagers = volumes;
        // Settings is hidden after its sliders and mute buttons are built inside it.
        settings.SetActive(false);

        var demo = Obj("SoftMaskDemo", canvas);
        var mask = Obj("Mask", demo, typeof(Image), typeof(RandomchaosLtd.SAUIM.SoftMaskScript), typeof(GraphicIgnoreRaycast));
        // CutOff has a Scrollbar and no Slider, so set CutOff takes the Scrollbar branch of
        // Commands.Set.
        Obj("CutOff", demo, typeof(Image), typeof(Scrollbar), typeof(CutOffSlider)).GetComponent<CutOffSlider>().SoftMask =
            mask.GetComponent<RandomchaosLtd.SAUIM.SoftMaskScript>();
        var map = demo.AddComponent<MapUIScript>();
        map.maskPointer = (RectTransform)mask.transform;
        map.Map = Obj("Map", demo, typeof(Image));
        map.Map.SetActive(false);

        var background = Obj("Background", canvas, typeof(Image), typeof(GetPixel), typeof(EventTrigger));
        var sheet = new Texture2D(64, 64);
        // A 64×64 all-white sheet serves as the background sprite that GetPixel reads from.
        for (int x = 0; x < 64; x++) for (int y = 0; y < 64; y++) sheet.SetPixel(x, y, Color.white);
        background.GetComponent<Image>().sprite = Sprite.Create(sheet, new Rect(0, 0, 64, 64), Vector2.one / 2);
        var down = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
        // PointerDown events arrive as BaseEventData and are cast to PointerEventData for
        // GetPixel.
        down.callback.AddListener(data => background.GetComponent<GetPixel>().OnPointerDown((PointerEventData)data));
        background.GetComponent<EventTrigger>().triggers.Add(down);

        new GameObject("Console", typeof(CreateUIPanel));
    }

    static void Level()
    {
        Assets();
        var canvas = new GameObject("Canvas", typeof(Canvas), typeof(Animator));
        var animator = canvas.AddComponent<CanvasAnimator>();
        var panels = canvas.AddComponent<PanelMain>();
        var events = Obj("EventSystem", canvas, typeof(EventSystem), typeof(StandaloneInputModule));
        var interactable = canvas.AddComponent<InteractableState>();
        interactable.animationNameActive = new[] { "levelRun", "levelRunEndGame" };
        interactable.eventSystem = events.GetComponent<EventSystem>();
        var clips = canvas.GetComponent<Animator>();
        // Clip events on the canvas Animator: at 0.5 of levelRun the CanvasAnimator runs it and at
        // 1 ends it, while levelRunEndGame only ends. Through the listeners at the end of Level,
        // the run starts TutorialStart and turns interaction off, and the end turns it back on.
        clips.AddClipEvent("levelRun", 0.5f, () => animator.RunAnimation("levelRun"));
        clips.AddClipEvent("levelRun", 1f, () => animator.EndAnimation("levelRun"));
        clips.AddClipEvent("levelRunEndGame", 1f, () => animator.EndAnimation("levelRunEndGame"));

        var renderCamera = new GameObject("RenderCamera", typeof(Camera), typeof(RenderGrid), typeof(ScreenshotRenderer));
        // RenderGrid draws with the camera on its own object, which TouchState and
        // RenderCameraSize also use.
        renderCamera.GetComponent<RenderGrid>().cam = renderCamera.GetComponent<Camera>();
        var previewCamera = new GameObject("PreviewCamera", typeof(Camera)).GetComponent<Camera>();
        var sounds = Obj("Sounds", canvas);
        var oneShot = Sound(sounds.AddComponent<OneShot>());
        var oneShotRandom = sounds.AddComponent<OneShotRandom>();
        // The win sound is the only clip to pick from.
        oneShotRandom.clip = new[] { win };
        oneShotRandom.soundPlayerPrefab = soundPrefab;
        oneShotRandom.audioMixerGroup = soundGroup;

        var logic = Obj("Logic", canvas);
        var figureToMatrix = logic.AddComponent<FigureToMatrix>();
        // Figure building, clearing, saving and loading all use the same four asset materials.
        figureToMatrix.clearMaterial = clear;
        var gridClear = logic.AddComponent<GridClear>();
        gridClear.clearMaterial = clear;
        var check = logic.AddComponent<CheckStateFigure>();
        var save = logic.AddComponent<SaveFigure>();
        save.figureToMatrix = figureToMatrix;
        save.topMaterial = top; save.leftMaterial = left; save.rightMaterial = right; save.clearMaterial = clear;
        var progress = logic.AddComponent<SaveProgress>();
        var loading = logic.AddComponent<Loading>();
        var load = logic.AddComponent<LoadFigure>();
        load.topMaterial = top; load.leftMaterial = left; load.rightMaterial = right; load.clearMaterial = clear;
        var previewSize = logic.AddComponent<PreviewCemeraSize>();
        previewSize.cam = previewCamera;
        // Each loaded figure is passed to PreviewCemeraSize.
        load.loadFigureEvent.AddListener(previewSize.SetFigure);

        var previewPanel = Obj("PreviewPanel", canvas);
        // Registered as previewPanel with no show or hide listeners, unlike the win, complete and
        // settings panels.
        Panel(previewPanel, "previewPanel", panels);
        var targetPreview = Obj("TargetPreview", previewPanel, typeof(PreviewState));
        var target = Preview(targetPreview, "TargetGrid");
        // TargetGrid, under the preview panel, goes to LevelRun; FigureGrid, on the canvas, goes
        // to CreateCurrentFigure.
        var figurePreview = Preview(Obj("FigurePreview", canvas), "FigureGrid");
        var run = logic.AddComponent<LevelRun>();
        run.loadFifure = load;
        run.gridPreviewGeneration = target;

        var gridParent = Obj("GridParent", canvas);
        ((RectTransform)gridParent.transform).anchoredPosition = new Vector2(0, 100);
        var grid = Obj("Grid", gridParent, typeof(NonDrawingGraphic), typeof(GridLayoutGroup));
        var gridRect = (RectTransform)grid.transform;
        gridRect.sizeDelta = new Vector2(100, 100);
        var layout = grid.GetComponent<GridLayoutGroup>();
        layout.cellSize = new Vector2(10, 10);
        // The rect is 100×100 with 10×10 cells, so ten cells fit across: 10 × 10 = 100.
        layout.constraintCount = 10;
        var size = logic.AddComponent<PreviewGridSize>();
        size.previewGrid = (RectTransform)target.grid[0];
        size.grid = gridRect;
        var touch = grid.AddComponent<TouchState>();
        touch.cam = renderCamera.GetComponent<Camera>();
        touch.activeMove = touch.activeZoom = true;
        var generation = grid.AddComponent<GridGeneration>();
        generation.parent = grid.transform;
        generation.trianglePrefab = trianglePrefab;
        var state = grid.AddComponent<TriangleState>();
        var move = grid.AddComponent<GridMove>();
        move.grid = gridRect;
        move.xMin = move.yMin = -50;
        // Move limits are ±50 on each axis, half the 100 grid size.
        move.xMax = move.yMax = 50;
        var zoom = grid.AddComponent<GridZoom>();
        zoom.grid = new[] { gridRect };
        zoom.sensitivity = 0.01f;
        var cameraSize = grid.AddComponent<RenderCameraSize>();
        cameraSize.grid = grid.transform;
        cameraSize.cam = renderCamera.GetComponent<Camera>();
        var loop = grid.AddComponent<LoopController>();
        loop.clip = click;
        // The loop sound uses the click clip and is started and stopped by TouchState's draw
        // events below.
        loop.soundPlayerPrefab = soundPrefab;
        loop.audioMixerGroup = soundGroup;

        var current = logic.AddComponent<CreateCurrentFigure>();
        current.figureToaMatrix = figureToMatrix;
        current.gridPreviewGeneration = figurePreview;
        var winState = logic.AddComponent<WinState>();
        winState.figureToMatrix = figureToMatrix;
        winState.checkStateFigure = check;
        winState.loadFigure = load;

        var tutorialObj = Obj("Tutorial", canvas);
        var tutorial = tutorialObj.AddComponent<TutorialMain>();
        var complete = tutorialObj.AddComponent<TutorialCompleteState>();
        var paint = logic.AddComponent<SetColor>();
        paint.faceMaterial = top;

        // Listeners run in the order added, so on draw end DeactiveSaveState runs before
        // WinState.Check, then CreateCurrentFigure.Create, then StopSound.
        touch.selectTransformEvent.AddListener(paint.Set);
        touch.runDrawEvent.AddListener(state.ActiveSaveState);
        touch.runDrawEvent.AddListener(loop.RunSound);
        touch.endDrawEvent.AddListener(state.DeactiveSaveState);
        touch.endDrawEvent.AddListener(winState.Check);
        touch.endDrawEvent.AddListener(current.Create);
        touch.endDrawEvent.AddListener(loop.StopSound);
        touch.zoomEvent.AddListener(zoom.SetDelta);
        touch.zoomEvent.AddListener(tutorial.Zoom);
        touch.moveEvent.AddListener(move.SetDelta);
        touch.moveEvent.AddListener(tutorial.Move);
        // Each newly generated grid is handed to all four matrix users: FigureToMatrix, GridClear,
        // TriangleState and the tutorial.
        generation.createEvent.AddListener(figureToMatrix.SetMatrix);
        generation.createEvent.AddListener(gridClear.SetMatrix);
        generation.createEvent.AddListener(state.SetMatrix);
        generation.createEvent.AddListener(tutorial.SetMatrix);
        paint.selectTransformEvent.AddListener(tutorial.DrawTriangle);
        // SetColor's old and new states go to the same TriangleState whose PrevState and NextState
        // the Undo and Redo buttons call.
        paint.oldStateEvent.AddListener(state.SaveOldState);
        paint.newStateEvent.AddListener(state.SaveNewState);

        // Top, Left and Right draw with their material and advance tutorial steps 0 to 2; Erase
        // uses the clear material in Clear mode with no step.
        var colours = new[]
        {
            ColourButton("Top", canvas, top, SetColor.Mode.Draw, paint, oneShot, tutorial.InitStep0),
            ColourButton("Left", canvas, left, SetColor.Mode.Draw, paint, oneShot, tutorial.InitStep1),
            ColourButton("Right", canvas, right, SetColor.Mode.Draw, paint, oneShot, tutorial.InitStep2),
            ColourButton("Erase", canvas, clear, SetColor.Mode.Clear, paint, oneShot, null)
        };
        // Child 0 of each colour button is the Border made right after it in ColourButton.
        paint.borderButtons = colours.Select(b => b.transform.GetChild(0).gameObject).ToArray();
        // Only Top's border stays visible, matching the top face material SetColor starts with.
        for (int i = 1; i < colours.Length; i++) paint.borderButtons[i].SetActive(false);

        // Undo, Redo and Clear each rebuild the current-figure preview after changing the state,
        // since Button joins its calls in order.
        var undo = Button("Undo", canvas, state.PrevState, current.Create);
        var redo = Button("Redo", canvas, state.NextState, current.Create);
        var clearButton = Button("Clear", canvas, gridClear.Clear, state.Clear, current.Create);
        // Save stores the figure, then calls SaveScreenshot with figure.png.
        Button("Save", canvas, save.Save, () => renderCamera.GetComponent<ScreenshotRenderer>().SaveScreenshot("figure.png"));
        // The Menu button is also the level canvas's Escape button at priority 0.
        var menu = Button("Menu", canvas, () => loading.LoadLevel("menu"));
        Button("Restart", canvas, loading.RelaodLevel);
        Escape(canvas, 0, menu);

        var winPanel = Obj("WinPanel", canvas, typeof(Image));
        Button("Next", winPanel, loading.LoadNextLevel);
        var completePanel = Obj("CompletePanel", canvas, typeof(Image));
        // The win and complete panels follow the settings pattern: a key, show and hide listeners,
        // and hidden at the start.
        foreach (var (panelObj, key) in new[] { (winPanel, "win"), (completePanel, "complete") })
        {
            var p = Panel(panelObj, key, panels);
            p.activeEvent.AddListener(() => panelObj.SetActive(true));
            p.deactiveEvent.AddListener(() => panelObj.SetActive(false));
            panelObj.SetActive(false);
        }
        // A win saves progress, opens the win panel and plays the win sound; finishing the game
        // saves and opens the complete panel, with no sound.
        winState.winEvent.AddListener(progress.Save);
        winState.winEvent.AddListener(() => panels.Active("win"));
        winState.winEvent.AddListener(oneShotRandom.PlaySound);
        winState.completeGameEvent.AddListener(progress.Save);
        winState.completeGameEvent.AddListener(() => panels.Active("complete"));

        tutorial.winState = winState;
        tutorial.touchState = touch;
        tutorial.colorButton_1 = colours[0];
        tutorial.colorButton_2 = colours[1];
        tutorial.colorButton_3 = colours[2];
        // These are (i, j) pairs: top at (4,4),(4,5), left at (5,4),(5,5) and right at
        // (4,6),(5,6).
        tutorial.topTriangles = Cells(4, 4, 4, 5);
        tutorial.leftTriangles = Cells(5, 4, 5, 5);
        tutorial.rightTriangles = Cells(4, 6, 5, 6);
        // On finish the tutorial is marked complete, progress is saved and the next level is
        // loaded, in that order.
        tutorial.endTutorial.AddListener(complete.Complete);
        tutorial.endTutorial.AddListener(progress.Save);
        tutorial.endTutorial.AddListener(loading.LoadNextLevel);
        var hands = tutorial.tutorialAnimator = tutorialObj.AddComponent<TutorialAnimator>();
        hands.tutorialAnimator = Obj("TutorialMask", tutorialObj, typeof(Animator)).GetComponent<Animator>();
        hands.handAnimator = Obj("Hand", tutorialObj, typeof(Animator)).GetComponent<Animator>();
        hands.moveHandAnimator = Obj("MoveHand", tutorialObj, typeof(Animator)).GetComponent<Animator>();
        hands.zoomHandAnimator = Obj("ZoomHand", tutorialObj, typeof(Animator)).GetComponent<Animator>();
        // Only the mask and the tap hand start active.
        hands.moveHandAnimator.gameObject.SetActive(false);
        hands.zoomHandAnimator.gameObject.SetActive(false);
        var controller = tutorial.tutorialControllerUI = tutorialObj.AddComponent<TutorialControllerUI>();
        // The blocked buttons are Undo, Redo, Clear, Menu and Erase; the three colour buttons are
        // passed separately.
        controller.buttonsBlock = new[] { undo, redo, clearButton, menu, colours[3].GetComponent<Button>() };
        controller.colorButton1 = colours[0].GetComponent<Button>();
        controller.colorButton2 = colours[1].GetComponent<Button>();
        controller.colorButton3 = colours[2].GetComponent<Button>();
        controller.touchState = touch;
        var start = tutorialObj.AddComponent<TutorialStart>();
        start.tutorialMain = tutorial;
        // TutorialStart is tied to levelRun, whose run event it listens to below.
        start.animationName = "levelRun";
        animator.runAnimation.AddListener(start.Run);
        animator.runAnimation.AddListener(interactable.Deactive);
        animator.endAnimation.AddListener(interactable.Active);
    }

    static GameObject Obj(string name, GameObject parent, params Type[] types)
    {
        var go = new GameObject(name, types);
        // A null parent leaves the object at the root.
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Obj(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Button(string name, GameObject parent, params UnityAction[] onClick)
    {
        var button = Obj(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        // Passing null for the params array gives a null array, not an array holding null, so it
        // is replaced by an empty one.
        foreach (var call in onClick ?? new UnityAction[0]) button.onClick.AddListener(call);
        return button;
    }

    static Panel Panel(GameObject go, string key, PanelMain panels)
    {
        var panel = go.AddComponent<Panel>();
        // One key serves both activation names and the PanelMain entry; duplicate keys are not
        // checked here.
        panel.activeName = panel.deactiveName = key;
        panels.list.Add(new PanelItem { panel = panel, key = key });
        return panel;
    }

    static void Escape(GameObject go, int priority, Button button)
    {
        var escape = go.AddComponent<Escape>();
        escape.priority = priority;
        escape.button = button;
    }

    /// <summary>
    /// Each level button gets six child parts; the lock background, ready mark and lock icon start
    /// hidden.
    /// </summary>
    static LevelState LevelButton(string name, GameObject page, bool isLevel, bool isLock)
    {
        var go = Button(name, page, null).gameObject;
        var level = go.AddComponent<LevelState>();
        level.isLevel = isLevel;
        level.isLock = isLock;
        level.numberLevelText = Label("Number", go, "");
        level.bgImage = Obj("Bg", go, typeof(Image)).GetComponent<Image>();
        level.bgLockImage = Obj("BgLock", go, typeof(Image)).GetComponent<Image>();
        level.readyImage = Obj("Ready", go, typeof(Image)).GetComponent<Image>();
        level.currentImage = Obj("Current", go, typeof(Image)).GetComponent<Image>();
        level.lockImage = Obj("Lock", go, typeof(Image)).GetComponent<Image>();
        foreach (var image in new[] { level.bgLockImage, level.readyImage, level.lockImage }) image.gameObject.SetActive(false);
        return level;
    }

    static AudioVolumeManager Volume(string group, GameObject settings)
    {
        var slider = Obj(group, settings, typeof(Image), typeof(Slider)).GetComponent<Slider>();
        // The range -80 to 0 spans a mixer group's attenuation in decibels, for the group named by
        // group.
        slider.minValue = -80;
        slider.maxValue = 0;
        var mute = Button(group + "Mute", settings, null).gameObject;
        var state = mute.AddComponent<SettingsStateBut>();
        state.slider = slider;
        state.activeImage = Obj("On", mute, typeof(Image));
        state.deactiveImage = Obj("Off", mute, typeof(Image));
        var volume = slider.gameObject.AddComponent<AudioVolumeManager>();
        volume.mixer = mixer;
        volume.nameGroup = group;
        // The mute button is the volume manager's only button and is also given the slider.
        volume.buttons = new[] { mute };
        return volume;
    }

    static GridPreviewGeneration Preview(GameObject go, string gridName)
    {
        var preview = go.AddComponent<GridPreviewGeneration>();
        var grid = Obj(gridName, go, typeof(GridLayoutGroup));
        grid.GetComponent<GridLayoutGroup>().cellSize = new Vector2(10, 10);
        // The preview draws into its one GridLayoutGroup child, which has 10×10 cells, using the
        // preview prefab.
        preview.grid = new[] { grid.transform };
        preview.trianglePrefab = previewPrefab;
        return preview;
    }

    static OneShot Sound(OneShot shot)
    {
        shot.clip = click;
        shot.soundPlayerPrefab = soundPrefab;
        shot.audioMixerGroup = soundGroup;
        return shot;
    }

    static GameObject ColourButton(string name, GameObject parent, Material material, SetColor.Mode mode, SetColor paint, OneShot shot, UnityAction step)
    {
        var button = Button(name, parent, null);
        var border = Obj("Border", button.gameObject, typeof(Image));
        var select = button.gameObject.AddComponent<SelectColorButton>();
        select.faceMaterial = material;
        select.mode = mode;
        select.selectColorEvent.AddListener(paint.SelectMaterial);
        // Each click shows this button's border through SetColor, plays the click, then runs the
        // tutorial step if one was given; the material reaches SetColor through
        // SelectColorButton's event.
        button.onClick.AddListener(() => paint.ActiveBorder(border));
        button.onClick.AddListener(shot.PlaySound);
        if (step != null) button.onClick.AddListener(step);
        return button.gameObject;
    }

    /// <summary>
    /// Reads the numbers in (i, j) pairs, and an odd count drops the last: Cells(4,4,4) gives one
    /// cell (4,4).
    /// </summary>
    static TriangleCoordinate[] Cells(params int[] ij) =>
        Enumerable.Range(0, ij.Length / 2).Select(k => new TriangleCoordinate { i = ij[2 * k], j = ij[2 * k + 1] }).ToArray();
}
