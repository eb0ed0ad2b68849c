// Stands in for the scenes the Unity editor would hold: each builder makes the GameObjects with the
// game's components and sets their fields as the inspector would. The art is blank placeholders.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Scenes
{
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>A label named after its Messages field, which SetLocalization fills in.</summary>
    static Text Label(string key, GameObject parent)
    {
        var go = Obj(key, parent);
        go.AddComponent<SetLocalization>();
        return go.AddComponent<Text>();
    }

    static Text Text(string name, GameObject parent, string text = "")
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A button whose tap runs the calls in order, as its press and release would.</summary>
    static GameObject Btn(string name, GameObject parent, string labelKey, bool active, params UnityAction[] calls)
    {
        var go = Obj(name, parent, active);
        go.AddComponent<Image>();
        var button = go.AddComponent<UnityEngine.UI.Button>();
        // Every call goes on onClick, so a tap runs the press, the release and the handler back to
        // back in one invoke. In Unity, press and release arrive as separate pointer events, and
        // onClick fires only on release.
        foreach (var call in calls) button.onClick.AddListener(call);
        if (labelKey != null) Label(labelKey, go);
        return go;
    }

    /// <summary>A menu button: nudged on press, back with the click sound on release, then its handler.</summary>
    static GameObject MenuBtn(Assets.Button handlers, string name, GameObject parent, string labelKey, UnityAction handler, bool active = true)
    {
        GameObject go = null;
        go = Btn(name, parent, labelKey, active, () => handlers.ButtonPressed(go), () => handlers.ButtonPressedEnded(go), handler);
        return go;
    }

    static Assets.Button Handlers()
    {
        var handlers = Obj("Buttons").AddComponent<Assets.Button>();
        handlers.buttonSound = Obj("ButtonSound", handlers.gameObject).AddComponent<AudioSource>();
        return handlers;
    }

    static void HomeButton(Assets.Button handlers, GameObject canvas)
    {
        MenuBtn(handlers, "Home", canvas, "home", handlers.Home);
    }

    /// <summary>The objects that keep themselves alive, made once at start.</summary>
    public static void KeptAlive()
    {
        Obj("Localize").AddComponent<Localize>();

        var notify = Obj("Notification").AddComponent<Notification>();
        var root = notify.gameObject;
        notify.UIProgressBarPanel = Obj("ProgressPanel", root, false).AddComponent<Image>();
        notify.progressBar = Obj("ProgressBar", root, false);
        notify.progressBar.AddComponent<ProgressBar>();
        notify.UIPanel = Obj("PopUpPanel", root, false).AddComponent<Image>();
        var box = notify.notificationPopUpBox = Obj("PopUp", root, false);
        notify.UITitle = Text("Title", box);
        notify.UITextArea = Text("Message", box);
        notify.UISubmit = Btn("Submit", box, null, true, notify.Submit);
        notify.UISubmitText = Text("SubmitText", notify.UISubmit);
        notify.UICancel = Btn("Cancel", box, null, true, notify.Close);
        notify.UICancelText = Text("CancelText", notify.UICancel);
        notify.reviveTimer = Obj("ReviveTimer", box, false);
        notify.reviveTimer.AddComponent<Loading>();
        notify.videoAdIcon = Obj("VideoAdIcon", box, false);
        notify.videoAdIcon.AddComponent<Image>();

        Obj("JSONService").AddComponent<JSONService>();

        var services = Obj("Services");
        services.AddComponent<AdService>();
        services.AddComponent<IStoreEvents>();
        services.AddComponent<Navigation>();
    }

    /// <summary>Menu, play and game-over screen in one scene.</summary>
    public static void GamePlay()
    {
        var handlers = Handlers();
        handlers.shareImage = new Texture2D(512, 512);
        handlers.pausePressedSprite = new Sprite { name = "PausePressed" };
        handlers.pausePressedEndedSprite = new Sprite { name = "Pause" };

        // The world: the cube, and two arrow roots that take turns after each camera turn.
        var manage = Obj("GameManager").AddComponent<Manage>();
        var control = manage.gameObject.AddComponent<Control>();
        var difficulty = manage.gameObject.AddComponent<Difficulty>();
        manage.gameObject.AddComponent<SwipeGesture>();
        manage.cameraManager = Obj("Main Camera").AddComponent<CameraManager>();
        Obj("ColorList").AddComponent<ColorList>();
        var cube = Obj("Cube").AddComponent<Cube>();
        cube.cube = Obj("CubeModel", cube.gameObject);
        cube.cube.AddComponent<MeshRenderer>();
        manage.rootArrowObjects = new[] { ArrowRoot("ArrowsA"), ArrowRoot("ArrowsB") };
        var effect = Engine.Prefab(Obj("SwipeEffect"));
        effect.AddComponent<Image>();
        var pool = Obj("SwipeEffectsPool").AddComponent<SwipeEffectsPool>();
        pool.pooledObject = effect;

        var sounds = Obj("Sounds").AddComponent<SoundManager>();
        sounds.swipe = Obj("SwipeSound", sounds.gameObject).AddComponent<AudioSource>();
        sounds.dontTap = Obj("DontTapSound", sounds.gameObject).AddComponent<AudioSource>();
        sounds.cheerSound = Obj("CheerSound", sounds.gameObject).AddComponent<AudioSource>();

        var canvas = Obj("Canvas");

        // The run's UI: the bar with pause, score and timer, and the tutorial-only item last.
        var bar = Obj("GamePlayBar", canvas, false);
        GameObject pause = null;
        pause = Btn("Pause", bar, null, true, () => handlers.PauseButtonPressed(pause), () => handlers.PauseButtonEnded(pause), handlers.Pause);
        var score = ScoreManagerOn(canvas, bar);
        var timer = Obj("TimeLoader", bar);
        manage.timeLoader = timer.AddComponent<Image>();
        timer.AddComponent<TimeLoader>();
        var tutorialItem = Obj("TutorialItem", canvas, false);
        Label("tutorial", tutorialItem);
        MenuBtn(handlers, "HideTutorial", tutorialItem, "ok", handlers.HideTutorial);
        control.swipeToDir = score.tutorial;
        control.scoreText = score.score.gameObject;

        manage.tutorial = Obj("TutorialHand", canvas, false);
        manage.tutorial.AddComponent<Image>();
        manage.tutorial.AddComponent<Tutorial>();
        manage.ouch = Obj("Ouch", canvas, false);
        manage.ouchImage = manage.ouch.AddComponent<Image>();
        manage.ouch.AddComponent<WrongSwipe>();
        manage.wrongSwipeSprite = new Sprite { name = "WrongSwipe" };
        var dontTap = Obj("DontTap", canvas, false);
        difficulty.dontTap = dontTap.AddComponent<Text>();
        dontTap.AddComponent<DontTap>();

        // The menu and its panels; the remove-ads button is the menu's last item.
        var topUI = Obj("TopUI", canvas);
        var logo = Obj("Logo", topUI);
        logo.AddComponent<Image>();
        var menuRoot = Obj("MenuPanel", canvas);
        var menuPanel = new[]
        {
            MenuBtn(handlers, "Play", menuRoot, "play", handlers.Play),
            MenuBtn(handlers, "Settings", menuRoot, "settings", handlers.Settings),
            MenuBtn(handlers, "CloudServices", menuRoot, "leaderboard", handlers.CloudServices),
            MenuBtn(handlers, "FacebookOptions", menuRoot, "share", handlers.FacebookOptions),
            MenuBtn(handlers, "More", menuRoot, "more_games", handlers.More),
            MenuBtn(handlers, "LanguagePage", menuRoot, "language", handlers.LanguagePage),
            MenuBtn(handlers, "Stat", menuRoot, "stats", handlers.Stat),
            MenuBtn(handlers, "ShareOnMenu", menuRoot, "share", handlers.ShareOnMenu),
            MenuBtn(handlers, "Rate", menuRoot, "rate", handlers.Rate),
            MenuBtn(handlers, "RemoveAd", menuRoot, "remove_ads", handlers.RemoveAd),
        };
        menuPanel[0].tag = "Play";
        menuPanel[menuPanel.Length - 1].tag = "RemoveAd";

        var settingsRoot = Obj("SettingsPanel", menuRoot);
        GameObject music = null;
        music = Btn("ToggleMusic", settingsRoot, null, false, () => handlers.ButtonPressed(music),
            () => handlers.ButtonPressedEndedWithoutSound(music), () => handlers.ToggleMusic(sounds.musicLabel));
        sounds.musicLabel = Text("MusicLabel", music);
        var settingsPanel = new[]
        {
            music,
            MenuBtn(handlers, "Help", settingsRoot, "help", handlers.Help, false),
            MenuBtn(handlers, "Restore", settingsRoot, "restore", handlers.Restore, false),
            MenuBtn(handlers, "Back", settingsRoot, "back", handlers.Back, false),
        };
        var cloudRoot = Obj("CloudServicesPanel", menuRoot);
        var cloudPanel = new[]
        {
            MenuBtn(handlers, "ShowLoeaderboard", cloudRoot, "leaderboard", handlers.ShowLoeaderboard, false),
            MenuBtn(handlers, "ShowAchievement", cloudRoot, "achievement", handlers.ShowAchievement, false),
            MenuBtn(handlers, "Back", cloudRoot, "back", handlers.Back, false),
        };
        var facebookRoot = Obj("FacebookOptionsPanel", menuRoot);
        var facebookPanel = new[]
        {
            MenuBtn(handlers, "Like", facebookRoot, "share", handlers.Like, false),
            MenuBtn(handlers, "ShareOnFB", facebookRoot, "share", handlers.ShareOnFB, false),
            MenuBtn(handlers, "Invite", facebookRoot, "you_must_try", handlers.Invite, false),
            MenuBtn(handlers, "Back", facebookRoot, "back", handlers.Back, false),
        };

        // Pause.
        var panel = Obj("Panel", canvas, false);
        panel.AddComponent<Image>();
        var pauseMenu = Obj("PauseMenu", canvas, false);
        MenuBtn(handlers, "Resume", pauseMenu, "resume", handlers.Resume);
        MenuBtn(handlers, "Home", pauseMenu, "home", handlers.Home);

        // The game-over screen.
        var gameOverPanel = Obj("GameOverPanel", canvas);
        var gameOverTitle = Text("GameOverTitle", gameOverPanel);
        var gameOverItems = Obj("GameOverItems", canvas);
        Label("score", gameOverItems);
        score.gameOverScore = Text("GameOverScore", gameOverItems);
        Label("best_score", gameOverItems);
        score.bestScore = Text("BestScore", gameOverItems);
        var rawFaulty = Obj("RawFaulty", gameOverItems).AddComponent<Image>();
        var capturePanel = Obj("CapturePanel", gameOverItems).AddComponent<Image>();
        var gameOverButtons = Obj("GameOverButtons", gameOverItems);
        MenuBtn(handlers, "Play", gameOverButtons, "replay", handlers.Play);
        MenuBtn(handlers, "Home", gameOverButtons, "home", handlers.Home);
        MenuBtn(handlers, "ShareOnGameOver", gameOverButtons, "share", handlers.ShareOnGameOver);
        var reviveOption = Obj("ReviveOption", gameOverItems, false);
        MenuBtn(handlers, "Revive", reviveOption, "resume_game", handlers.Revive);
        manage.winParticleSpawner = Obj("WinParticleSpawner", gameOverItems);
        manage.winParticle = Engine.Prefab(Obj("WinParticle"));

        var menu = Obj("ContextMenu").AddComponent<ContextMenu>();
        menu.menuPanel = menuPanel;
        menu.gamePlayPanel = new[] { bar, tutorialItem };
        menu.settingsPanel = settingsPanel;
        menu.cloudServicesPanel = cloudPanel;
        menu.facebookOptions = facebookPanel;
        menu.gameOverPanels = new[] { gameOverButtons };
        menu.gameOverTitle = gameOverTitle;
        menu.tutorialLabel = tutorialItem;
        menu.panel = panel;
        menu.TOP_UI = topUI;
        menu.reviveOption = reviveOption;
        menu.dontTap = dontTap;
        menu.logo = logo;
        menu.menuPanelRoot = menuRoot;
        menu.gameOverPanel = gameOverPanel;
        menu.gameOverItemRoot = gameOverItems;
        menu.pauseMenu = pauseMenu;
        menu.capturePanel = capturePanel;
        menu.rawFaulty = rawFaulty;
        menu.timeLoader = timer;
        menu.removeAd = menuPanel[menuPanel.Length - 1];
    }

    /// <summary>The score label in the bar and the swipe hint, before ContextMenu, whose Awake reads them.</summary>
    static ScoreManager ScoreManagerOn(GameObject canvas, GameObject bar)
    {
        var score = Obj("ScoreManager").AddComponent<ScoreManager>();
        score.score = Text("Score", bar, "0");
        score.tutorial = Label("swipe_to_the_direction", canvas).gameObject;
        score.tutorial.SetActive(false);
        return score;
    }

    /// <summary>Four arrows in the order UP, DOWN, LEFT, RIGHT, each with its Model.</summary>
    static GameObject ArrowRoot(string name)
    {
        var root = Obj(name);
        var arrows = root.AddComponent<Arrows>();
        arrows.arrows = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var sign = (Arrow.ArrowSign)i;
            arrows.arrows[i] = Obj(sign.ToString(), root, false);
            arrows.arrows[i].AddComponent<Arrow>().arrowSign = sign;
            Obj("Model", arrows.arrows[i]);
        }
        return root;
    }

    public static void Language()
    {
        var handlers = Handlers();
        Obj("LanguagePage").AddComponent<LanguagePage>();
        var canvas = Obj("Canvas");
        Label("language", canvas);
        foreach (var language in new[] { Localize.Languages.English, Localize.Languages.Spanish })
        {
            GameObject go = null;
            go = Btn(language.ToString(), canvas, null, true, () => handlers.ButtonPressedInLanguagePage(go),
                () => handlers.ButtonPressedEndedInLanguagePage(go));
            Text("Name", go, language.ToString());
        }
        HomeButton(handlers, canvas);
    }

    public static void More()
    {
        var handlers = Handlers();
        var page = Obj("MoreGames").AddComponent<MoreGames>();
        var canvas = Obj("Canvas");
        Label("more_games", canvas);
        page.content = Obj("Games", canvas);
        var cell = Obj("Cell");
        cell.AddComponent<Image>();
        cell.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(cell.AddComponent<GamesCell>().Open);
        Text("Name", cell);
        page.cell = Engine.Prefab(cell);
        HomeButton(handlers, canvas);
    }

    public static void Stats()
    {
        var handlers = Handlers();
        var stat = Obj("Stat").AddComponent<Stat>();
        var canvas = Obj("Canvas");
        Label("game_played", canvas);
        stat.gamePlayed = Text("GamePlayed", canvas);
        Label("total_score", canvas);
        stat.totalScore = Text("TotalScore", canvas);
        Label("avg", canvas);
        stat.average = Text("Average", canvas);
        Label("best", canvas);
        stat.best = Text("Best", canvas);
        Label("time_spent", canvas);
        stat.timeSpent = Text("TimeSpent", canvas);
        HomeButton(handlers, canvas);
    }
}
