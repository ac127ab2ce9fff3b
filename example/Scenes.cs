// The engine's part: the scenes are engine assets, so each is built here from the objects, names,
// tags and wired fields that its scripts look up, with each button wired to its handler as the
// scene would. Sprites and audio clips are blank placeholders.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from code when EngineHost loads it. Within a builder, objects and components
/// are added in the order the comments below rely on to decide which script wakes first.
/// </summary>
public static class Scenes
{
    /// <summary>The fall line of each level, as CarState checks it.</summary>
    public static readonly int[] FallLines = { 100, 230, 130, 170, 270, 120, 160, 170, 160, 230, 220, 300, 270, 220, 290, 180, 230, 230, 100, 250 };

    public static void Register()
    {
        // Each scene gets both an index and a name, and Program's load command accepts either
        // form.
        EngineHost.RegisterScene(0, "Splash", Splash);
        EngineHost.RegisterScene(1, "MainMenu", MainMenu);
        // The loading scene holds a single object with AsyncLevelLoading and no camera.
        EngineHost.RegisterScene(2, "Loading", () => Add<AsyncLevelLoading>(Obj("AsyncLevelLoading")));
        EngineHost.RegisterScene(3, "Race", Race);
        EngineHost.RegisterScene(4, "LevelSelect", LevelSelect);
        EngineHost.RegisterScene(5, "NewWorld", NewWorld);
    }

    /// <summary>
    /// Parenting keeps the local transform because worldPositionStays is false. Activity is set
    /// last, so an object made inactive is already under its parent when it is hidden.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Add<Text>(Obj(name, parent));
        label.text = text;
        return label;
    }

    /// <summary>
    /// The button's target graphic is an Image on the same object. A listener is added only when
    /// onClick is given, so a button built without one does nothing on click unless a listener is
    /// added later, as the level buttons get.
    /// </summary>
    static B Btn<B>(string name, GameObject parent, UnityAction onClick = null, bool active = true) where B : Button, new()
    {
        var go = Obj(name, parent, active);
        var button = Add<B>(go);
        button.targetGraphic = Add<Image>(go);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static Button Btn(string name, GameObject parent, UnityAction onClick = null, bool active = true)
    {
        return Btn<Button>(name, parent, onClick, active);
    }

    /// <summary>
    /// Makes a root-level cube trigger with equal sides, placed at a world position.
    /// </summary>
    static GameObject Trigger(string name, Vector3 position, float size)
    {
        var go = Obj(name);
        go.transform.position = position;
        var box = Add<BoxCollider>(go);
        box.isTrigger = true;
        box.size = new Vector3(size, size, size);
        return go;
    }

    /// <summary>
    /// The camera is tagged MainCamera, the tag Camera.main looks up, and gets an AudioSource
    /// holding a one-second click clip.
    /// </summary>
    static GameObject MainCamera(string name)
    {
        var go = Obj(name);
        go.tag = "MainCamera";
        Add<Camera>(go);
        Add<AudioSource>(go).clip = new AudioClip("click", 1f);
        return go;
    }

    // A button with its looks as children, in the order the panel scripts switch them.
    static Button Looks(Button button, params string[] looks)
    {
        // Looks become children in argument order after any existing children, so callers can
        // reach them by index, as the ADtimer label does with index 2.
        foreach (string look in looks) Obj(look, button.gameObject);
        return button;
    }

    static void Splash()
    {
        // The splash scene creates only these three script objects, each on its own root.
        Add<FirstIn>(Obj("FirstIn"));
        Add<AdmobControl>(Obj("AdmobInterstitial"));
        Add<CheckTouchInputShowAd>(Obj("CheckTouchInputShowAd"));
    }

    static void MainMenu()
    {
        MainCamera("Camera");
        // GameMenu wakes first, so that PlayerData's new-day reset comes before the dialog reads it.
        var gameMenu = Add<GameMenu>(Obj("GameMenu"));
        var dialog = Add<MainScenceDialog>(Obj("MainScenceDialog"));
        // DrawPanel starts hidden and is shared: the shop and tip panels are later handed this
        // same object.
        var drawPanel = dialog.DrawPanel = Obj("DrawPanel", null, false);
        Btn("CloseBtn", drawPanel, () => dialog.SetFalse(drawPanel));

        var language = dialog.LangeuageDialog = Obj("LanguageDialog", null, false);
        var languageDialog = Add<LangeuageDialog>(language);
        Btn("Chinese", language, languageDialog.ChangeChinese);
        Btn("English", language, languageDialog.ChangeEnglish);
        Btn("Indonesian", language, languageDialog.ChangIndonesia);
        Btn("BackBtn", language, languageDialog.BackBtn);

        // The about panel is reached through GameMenu's field, while its own buttons call
        // AboutAsPanel.
        var about = gameMenu._aboutUsPanel = Obj("AboutPanel", null, false);
        var aboutPanel = Add<AboutAsPanel>(about);
        aboutPanel.textVersion = Label("Version", about);
        aboutPanel._lorroFenButton = Btn("OfficialBtn", about, aboutPanel.OnClick_lorroFenButton);
        aboutPanel._qqButton = Btn("QQBtn", about, aboutPanel.OnClick_qqButtonn);
        aboutPanel._emailButton = Btn("EmailBtn", about, aboutPanel.OnClick_emailButton);
        aboutPanel._phoneButton = Btn("PhoneBtn", about, aboutPanel.OnClick_phoneButton);
        aboutPanel._backButton = Btn("BackBtn", about, aboutPanel.OnClick_backButton);

        var menu = Obj("Menu");
        var garage = Obj("Garage");
        var levels = Obj("LevelsPanel", null, false);
        Btn("StartBtn", menu, gameMenu.StartLevel);
        gameMenu._btnExit = Btn("ExitBtn", menu, gameMenu.ExitGame);
        // A single AboutUs button is stored on both GameMenu and AboutAsPanel.
        gameMenu._btnAboutUs = aboutPanel._btnAboutUs = Btn("AboutUsBtn", menu, gameMenu.OnClick_btnAboutUs);
        Btn("SettingBtn", menu, dialog.SettingBtn);
        Btn("BackBtn", menu, dialog.Back);
        Btn("QuitBtn", menu, dialog.ExitGame);
        dialog.DrawBtn = Btn("DrawBtn", menu, dialog.OpenDrawPanel);
        // Garage and the hidden levels panel open through dialog.SetTrue and close through
        // SetFalse from their CloseBtn.
        Btn("GarageBtn", menu, () => dialog.SetTrue(garage));
        Btn("LevelsBtn", menu, () => dialog.SetTrue(levels));

        // The garage: CarMananger's children are the four car models.
        var cars = Obj("Cars", garage);
        // Builds four car models, Car0 to Car3, with only Car0 active.
        for (int i = 0; i < 4; i++) Obj("Car" + i, cars, i == 0);
        var carManager = Add<CarMananger>(cars);
        // Prices are indexed like the car children, so Car0 costs 0 and Car3 costs 5000.
        carManager.CarMoney = new[] { 0, 1000, 3000, 5000 };
        carManager.MyCoins = Label("MyCoins", garage);
        carManager.CarSellMoney = Label("CarSellMoney", garage);
        carManager.TiShiText = Label("TiShiText", garage, "Not enough coins");
        carManager.Right = Btn("Right", garage, carManager.OnNextButtonClick);
        // Left starts hidden because the first car is the one shown.
        carManager.Left = Btn("Left", garage, carManager.OnPreButtonClick, false);
        carManager.BuyButton = Btn("BuyButton", garage, carManager.BuyCarBtnClick);
        carManager.UseButton = Looks(Btn("UseButton", garage, carManager.UseCarBtnClick), "VideoReady", "NoVideo", "Cooling");
        // The cooldown label goes under Cooling, which is the third look added to UseButton.
        carManager.ADtimer = Label("ADtimer", carManager.UseButton.transform.GetChild(2).gameObject);
        // UpGrade gets no click handler here; its Text child is added on the next line.
        carManager.UpGrade = Btn<MultiImageButton>("UpGrade", garage);
        Label("Text", carManager.UpGrade.gameObject, "Upgrade");
        // StartGame calls the same GameMenu.StartLevel as the menu's StartBtn.
        carManager.StartGame = Btn<MultiImageButton>("StartGame", garage, gameMenu.StartLevel);
        Label("Text", carManager.StartGame.gameObject, "Start");
        Btn("OkButton", garage, carManager.OnOkButtonClick);
        Btn("ShopBtn", garage, carManager.OnShopClick);
        Btn("CloseBtn", garage, () => dialog.SetFalse(garage));
        carManager.Lock = Obj("Lock", garage);
        carManager.GuidePlane = Obj("GuidePlane", garage, false);
        carManager.NoUseTipPane = Obj("NoUseTipPane", garage, false);
        carManager.CarVehiclePanel = new GameObject[4];
        // Vehicle panels run parallel to the car children, with only panel 0 active.
        for (int i = 0; i < 4; i++) carManager.CarVehiclePanel[i] = Obj("CarVehiclePanel" + i, garage, i == 0);

        var shop = carManager.ShopPanel = Obj("ShopPanel", null, false);
        var shopDialog = Add<ShopDialog>(shop);
        shopDialog.DrawPanel = drawPanel;
        Btn("_btnHide", shop);
        Btn("DrawBtn", shop, shopDialog.OpenDrawPanel);
        var shopManager = Add<ShopManager>(shop);
        // The shop list is read from ShopInfoList.txt next to the program; if the file is missing,
        // File.ReadAllText throws while the scene is being built.
        shopManager.ShopInfoListText = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ShopInfoList.txt")));
        // The no-ads item wakes last, so it is the GoodsPlay that takes the store's answers.
        for (int id = 1; id <= 6; id++)
        {
            var item = Btn("Item_" + id, shop);
            var goods = Add<GoodsPlay>(item.gameObject);
            // Goods ids run from 1 to 6, and every item shares the garage's MyCoins label.
            goods.GoodsId = id;
            goods.sumCoins = carManager.MyCoins;
            // btn is overwritten on every pass, so after the loop it holds Item_6.
            shopManager.btn = item;
        }

        var tip = carManager.TiShiPanel = Obj("TiShiPanel", null, false);
        var tipPanel = Add<TipPanel>(tip);
        tipPanel.DrawBtn = Btn("DrawBtn", tip, tipPanel.NowDraw);
        tipPanel.DrawPanel = drawPanel;
        // The tip panel's store target is the shop object itself.
        tipPanel.StorePanel = shop;
        Btn("StartBtn", tip, tipPanel.StartBtn);
        Btn("CloseTip", tip, tipPanel.CloseTip);
        Btn("StoreBtn", tip, tipPanel.StoreBtn);

        // One loading panel, holding a slider and its text, is shared by all twenty level buttons.
        var loading = Obj("LoadingPanel", null, false);
        Label("Text", Add<Slider>(Obj("Slider", loading)).gameObject);
        // Every level button starts with the open sprite; LevelMenu receives the locked and
        // entered sprites to swap in.
        Sprite locked = new Sprite("locked"), entered = new Sprite("entered"), open = new Sprite("level");
        for (int n = 1; n <= 20; n++)
        {
            var button = Btn("Level_" + n, levels);
            button.GetComponent<Image>().sprite = open;
            Label("Text", button.gameObject);
            var levelMenu = Add<LevelMenu>(button.gameObject);
            // CurrentLevelCount runs from 1 to 20, matching the number in the button's name.
            levelMenu.CurrentLevelCount = n;
            levelMenu.LockedLevelSprite = locked;
            levelMenu.EnteredLevelSprite = entered;
            levelMenu.objLoadingPanel = loading;
            // ToLevel is added only after LevelMenu is configured, and it is the button's only
            // listener.
            button.onClick.AddListener(levelMenu.ToLevel);
        }
        Btn("CloseBtn", levels, () => dialog.SetFalse(levels));
    }

    static void Race()
    {
        var camera = MainCamera("Camera");
        // Three follow cameras share the main camera. CamSmoothFollow stays enabled with the base
        // distance 8 and height 4, while the near (4, 1.5) and far (14, 8) cameras start disabled
        // for CameraManager to switch to.
        Add<CamSmoothFollow>(camera);
        var near = Add<CamSmoothFollow_2>(camera);
        near.distance = 4f;
        near.height = 1.5f;
        near.enabled = false;
        var far = Add<CamSmoothFollow_3>(camera);
        far.distance = 14f;
        far.height = 8f;
        far.enabled = false;
        var cameraManager = Add<CameraManager>(camera);

        var points = Obj("LevelPoints");
        for (int n = 1; n <= 20; n++)
        {
            var level = Obj("Level_" + n, points);
            // Levels are spaced 1000 apart on x. Level 3 starts at (2000, 180, 0), where y is 130
            // + 50, and finishes 300 further on at x 2300.
            float x = (n - 1) * 1000, y = FallLines[n - 1] + 50;
            Obj("StartPoint", level).transform.position = new Vector3(x, y, 0);
            Obj("FinishPoint", level).transform.position = new Vector3(x + 300, y, 0);
        }

        var game = Add<CarToPoint>(Obj("GAME_SETTINGS"));
        // TotalLevelCount matches the twenty Level_n point groups built above.
        game.TotalLevelCount = 20;
        var carsRoot = Obj("Cars");
        game.Car = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // All four race cars start inactive. Each has a 2 by 1 by 4 box collider and
            // FollowPoint and LookPoint children one unit up, with the look point two units ahead.
            var car = game.Car[i] = Obj("Car" + i, carsRoot, false);
            Add<Rigidbody>(car);
            Add<BoxCollider>(car).size = new Vector3(2, 1, 4);
            Add<CarState>(car);
            Obj("FollowPoint", car).transform.localPosition = new Vector3(0, 1, 0);
            Obj("LookPoint", car).transform.localPosition = new Vector3(0, 1, 2);
        }
        // The finish trigger Cube starts far below the track, at y -1000.
        game.Cube = Trigger("Cube", new Vector3(0, -1000, 0), 10f);
        Add<FinishPoint>(game.Cube);
        // StartZone carries both CarGoPosition and an Adzone flagged as the start point; MidZone's
        // Adzone keeps the default flag.
        var startZone = Trigger("StartZone", new Vector3(0, -2000, 0), 10f);
        Add<CarGoPosition>(startZone);
        Add<Adzone>(startZone).StartPoint = true;
        Add<Adzone>(Trigger("MidZone", new Vector3(0, 500, 0), 10f));
        var terrain = Obj("Terrain");
        Add<T4MPartSC>(terrain);
        Add<T4MPlantObjSC>(Obj("Tree", terrain));

        var ui = Obj("ControlUI");
        // GoodsConfigontent sits on ControlUI and takes the gas button's clicks; its gas hint and
        // guide plane start hidden.
        var gasGuide = Add<GoodsConfigontent>(ui);
        Add<StopCheck>(Btn("Control_Gas", ui, gasGuide.OnClickGas).gameObject);
        // The brake button gets StopCheck but no click listener.
        Add<StopCheck>(Btn("Control_Brake", ui).gameObject);
        gasGuide.gas = Obj("GasHint", ui, false);
        gasGuide.GuidePlane = Obj("GuidePlane", ui, false);
        Btn("CameraBtn", ui, cameraManager.OnPressClick);
        Btn("PauseBtn", ui, game.Pause);
        game.carLife = Add<Slider>(Obj("LifeSlider", ui));

        // The pause, success, failed and video panels all start inactive.
        var pause = game.PanelBack = Obj("PausePanel", null, false);
        Btn("ContinueBtn", pause, game.Continue);
        Btn("ExitBtn", pause, game.ExitToStart);

        var success = game.panelSucess = Obj("SuccessPanel", null, false);
        Btn("NextBtn", success, game.Next);
        Btn("NextVideoBtn", success, game.WatchVieoForNext);

        var failed = game.panelFailed = Obj("FailedPanel", null, false);
        var failedPanel = Add<FailedPanel>(failed);
        Btn("RetryBtn", failed, game.Retry);
        // NowRetryBtn's looks are Icon, Label and NoVideo, at child indexes 0 to 2.
        failedPanel.WatchButton = Looks(Btn("NowRetryBtn", failed, game.NowRetry), "Icon", "Label", "NoVideo");
        Btn("ExitBtn", failed, game.ExitToStart);
        Btn("YesBtn", failed, game.Yes);
        game.resurgeneButton = Btn("ResurgenceBtn", failed, game.ResurrctionCar);

        var video = game.VieoPanel = Obj("VideoPanel", null, false);
        var videoPanel = Add<VideoPanel>(video);
        // VideoPanel holds its own object as TipVideoPanel, along with the success panel it
        // returns to.
        videoPanel.TipVideoPanel = video;
        videoPanel.panelSucess = success;
        // The same WatchBtn is stored on both VideoPanel and CarToPoint.
        videoPanel.WatchButton = game.WatchBtn = Looks(Btn("WatchBtn", video, videoPanel.WatchVideoBtn), "Ready", "NotReady");
        Btn("CloseBtn", video, videoPanel.CloseTipVideoPanel);
        game.TipWatchVideoCount = Label("TipWatchVideoCount", video);

        var videoForCar = game.VideoPanelForCar = Obj("VideoPanelForCar", null, false);
        var videoPanelForCar = Add<VideoPanelForCar>(videoForCar);
        videoPanelForCar.TipVideoPanel = videoForCar;
        // VideoPanelForCar is linked to the failed panel instead of the success panel.
        videoPanelForCar.panelFailed = failed;
        videoPanelForCar.WatchButton = Looks(Btn("WatchBtn", videoForCar, videoPanelForCar.WatchVideoBtn), "Ready", "NotReady");
        Btn("CloseBtn", videoForCar, videoPanelForCar.CloseTipVideoPanel);
    }

    static void LevelSelect()
    {
        MainCamera("Camera");
        // LevelMenuSystem keeps the twenty level buttons in LevelButtons, where index n-1 is level
        // n.
        var system = Add<LevelMenuSystem>(Obj("LevelMenuSystem"));
        system.audioClip = new AudioClip("click", 1f);
        system.LevelPanel = Obj("LevelPanel");
        system.LevelButtons = new Button[20];
        for (int n = 1; n <= 20; n++)
        {
            var button = system.LevelButtons[n - 1] = Btn("Level" + n, system.LevelPanel);
            Label("Text", button.gameObject, n.ToString());
            // button is declared inside the loop body, so each listener captures its own button;
            // the shared for variable n is never captured.
            button.onClick.AddListener(() => system.GoToLevel(button));
        }
        // These buttons have no parent, and apart from PraiseBtn they get no listener here.
        system.LeftButton = Btn("LeftButton", null);
        system.RightButton = Btn("RightButton", null);
        system._btnPraise = Btn("PraiseBtn", null, system.OnClick_btnPraise);
        Btn("ClosePraiseBtn", null, system.Close_Praise);
        // The five-star window starts hidden, and its CloseBtn hides it directly.
        var fiveStar = system._fiveStarWind = Obj("FiveStarWind", null, false);
        Btn("CloseBtn", fiveStar, () => fiveStar.SetActive(false));
        system.Guide = Obj("Guide", null, false);
        var video = system.VideoPanel = Obj("VideoPanel", null, false);
        Btn("WatchBtn", video, system.WatchVideoBtnForLevel);
        Btn("CloseBtn", video, system.CloseVideoPanel);
        system.WatchVideoRewardMoneyCount = Label("RewardCount", video);
        Btn("BackBtn", null, system.OnClickBack);
        Add<AdSource>(Obj("AdSource"));
    }

    static void NewWorld()
    {
        var camera = MainCamera("Camera");
        // The camera starts 10 units up and 20 units back from the origin.
        camera.transform.position = new Vector3(0, 10, -20);
        Add<MouseLook>(camera);

        // The coin comes from EngineHost.Prefab. It is tagged Coin, plays its sound through Sphere
        // and an AudioSource, and triggers within a 4-unit box.
        var coin = EngineHost.Prefab("Coin");
        coin.tag = "Coin";
        Add<AudioSource>(coin);
        Add<Sphere>(coin).sound = new AudioClip("coin", 1f);
        var coinBox = Add<BoxCollider>(coin);
        coinBox.isTrigger = true;
        coinBox.size = new Vector3(4, 4, 4);

        var game = Add<GameSettings>(Obj("GAME"));
        game.coin = coin;
        game.perLevelCoinCount = 2;
        game.perLevelTime = 10;
        var checkPoints = Obj("CheckPoints");
        // Builds ten checkpoints tagged CheckPoint, spaced 50 apart on x from 0 to 450, all at z
        // 100.
        for (int i = 0; i < 10; i++)
        {
            var point = Obj("CheckPoint" + i, checkPoints);
            point.tag = "CheckPoint";
            point.transform.position = new Vector3(i * 50, 0, 100);
        }

        var player = Obj("Player");
        Add<Rigidbody>(player);
        Add<BoxCollider>(player);
        Add<RotateTarget>(Obj("Arrow", player)).speed = 2f;
        var orbit = Obj("Orbit", player);
        orbit.transform.localPosition = new Vector3(0, 2, -6);
        Add<CarRoat>(orbit).RoatSpeed = 1f;
        // The goal trigger is 6 units wide at z 200, with NextTarget further out at (200, 0, 400).
        Add<GoalTarget>(Trigger("Target", new Vector3(0, 0, 200), 6f));
        Obj("NextTarget").transform.position = new Vector3(200, 0, 400);

        var waypoints = Obj("Waypoints");
        Add<WaypointCam>(waypoints);
        for (int i = 0; i < 4; i++)
            Obj("Waypoint" + i, waypoints).transform.position = new Vector3(i % 2 * 100, 30, i / 2 * 100);
        Add<FlyCam>(Obj("FlyCam")).transform.position = new Vector3(0, 30, -50);
        var music = Obj("Music");
        Add<AudioSource>(music);
        Add<BgMusic>(music).levelBackgroundMusic = new AudioClip("music", 60f);
        Add<banner>(Obj("Banner"));

        game.endMessage = Obj("EndMessage", null, false);
        Label("Text", game.endMessage);
        // The Hud stays active while Menu starts hidden; MenuBtn shows the menu and its CloseBtn
        // hides it.
        var hud = game.endGui = Obj("Hud");
        var menu = Obj("Menu", null, false);
        var panelControl = Add<PanelControl>(menu);
        panelControl._GUI = hud;
        panelControl.ClickClips = new[] { new AudioClip("click1", 3f), new AudioClip("click2", 3f) };
        Btn("MenuBtn", hud, () => menu.SetActive(true));
        Btn("CloseBtn", menu, () => menu.SetActive(false));
        // Five level buttons pass levels 1 to 5 to Levels.LoadLevel.
        for (int n = 1; n <= 5; n++)
        {
            var button = Btn("Level" + n, menu);
            Label("Text", button.gameObject, n.ToString());
            var levels = Add<Levels>(button.gameObject);
            levels.level = n;
            button.onClick.AddListener(levels.LoadLevel);
        }

        // The loading panel wakes before the splash, so it keeps the time scale that was running.
        var loading = Add<PanelLoading>(Obj("PanelLoading")).gameObject;
        var splash = Add<PanelSplash>(Obj("PanelSplash")).gameObject;
        // The two promo groups share the loading and splash panels and differ only in button type
        // and mode.
        Promo("Promo", ExtendedButtonControls.ExtendedButtonType.Show, ExtendedButtonControls.ExtendedButtonsMode.AllButtons, loading, splash);
        Promo("Promo2", ExtendedButtonControls.ExtendedButtonType.PeriodicShow, ExtendedButtonControls.ExtendedButtonsMode.OnlyMoreButton, loading, splash);
    }

    /// <summary>
    /// Builds one ExtendedButtonControls with its two buttons and a badge; the buttons are stored
    /// as GameObjects, not as Button components.
    /// </summary>
    static void Promo(string name, ExtendedButtonControls.ExtendedButtonType type, ExtendedButtonControls.ExtendedButtonsMode mode, GameObject loading, GameObject splash)
    {
        var go = Obj(name);
        var controls = Add<ExtendedButtonControls>(go);
        controls.ButtonsType = type;
        controls.ButtonsMode = mode;
        controls.PnlLoading = loading;
        controls.PnlSplash = splash;
        controls.BtnMoreGames = Btn("MoreGames", go, controls.btnMoreGames).gameObject;
        controls.BtnVoteGame = Btn("VoteGame", go, controls.btnVoteGame).gameObject;
        // The badge is a plain object with a Text child.
        controls.BtnNotificationCount = Obj("Badge", go);
        Label("Text", controls.BtnNotificationCount);
        controls.NotificationSound = new AudioClip("notification", 1f);
    }
}
