// The scene that Unity would load, built in code: the game's own components, with their fields set
// as the inspector would set them. It adds no behaviour of its own.
using System;
using System.Reflection;
using UnityEngine;

public static class GameScene
{
    /// <summary>Builds the scene, then the engine awakes it.</summary>
    public static void Load()
    {
        // Build is handed over as a delegate instead of being called here, so when it runs is up
        // to Engine.Load.
        Engine.Load(Build);
    }

    /// <summary>
    /// Later steps use locals made earlier, such as speakers, refs, mobile, timer, logo and car, so
    /// a block cannot move above the one that makes what it uses. Several components are added only
    /// after the buttons that target their objects already exist.
    /// </summary>
    static void Build()
    {
        // The interface: one object per panel under MainMenu/Camera.
        Transform ui = Obj("Camera", Obj("MainMenu").transform).transform;
        GameObject speakers = Obj("P_Speakers");
        GameObject refs = Obj("ReferenceManager");

        // Panel names the object after the type, so this object is named P_MainMenu, and it
        // carries a UIPanel and a P_MainMenu.
        GameObject menu = Panel<P_MainMenu>(ui);
        // Each name becomes a child button with no target and the OnClick trigger.
        Buttons(menu, "StartGame", "HowToPlay", "Options", "Credits", "Facebook", "Twitter");
        // These seven children carry SyraVanLinkManager only, with no SyraVan, so Commands.Look
        // does not list them as buttons.
        foreach (string link in new[] { "MoreGames", "ClickedLogo", "ClickedFaceBook", "ClickedTwitter", "Y8", "Preloader", "ClickedLoadingScreen" })
            Obj(link, menu.transform).AddComponent<SyraVanLinkManager>();
        GameObject speakerButton = Button(menu, "ToggleSpeaker", speakers);
        UISprite speakerIcon = speakerButton.AddComponent<UISprite>();
        speakerIcon.spriteName = "SoundOnclick";
        GameObject slide1 = Obj("Slide1", menu.transform), slide2 = Obj("Slide2", menu.transform);
        slide1.AddComponent<UITexture>();
        slide2.AddComponent<UITexture>();
        // logo goes to both LinkManager.BratalinLogos and PlatformDependantManager.logos, and y8
        // goes to LinkManager.y8.
        GameObject logo = Obj("Logo", menu.transform), y8 = Obj("Y8Badge", menu.transform);

        GameObject levels = Panel<P_Levels>(ui);
        GameObject table = Obj("Table", levels.transform);
        // Its length sets both the number of level buttons and P_Levels.MaxLevels. map.levels also
        // holds three entries, one per button.
        ParkingChecker.TypeOfParking[] types = { ParkingChecker.TypeOfParking.Normal, ParkingChecker.TypeOfParking.Pickup, ParkingChecker.TypeOfParking.Trailer };
        for (int i = 0; i < types.Length; i++)
        {
            // Buttons are named 1, 2 and 3 because levels are numbered from 1.
            // ImlLevelEditorData.LoadLevel(2) reads levels[1].
            GameObject level = Obj((i + 1).ToString(), table.transform);
            level.AddComponent<UIImageButton>();
            level.AddComponent<LevelButtonMessage>();
            LevelGui gui = level.AddComponent<LevelGui>();
            gui.ParkingType = types[i];
            // Every level gets the same star times.
            gui.Star2Time = 60f;
            gui.Star3Time = 30f;
            Label(level, "Label", "");
        }
        Buttons(levels, "Back", "SelectVehicle");

        GameObject selection = Panel<P_VehicleSelection>(ui);
        // Label returns the UILabel on a new child of the button, so this one expression makes
        // SelectVehicle, gives it a Label child, and stores that label on the panel.
        selection.GetComponent<P_VehicleSelection>().selectedVehicleText = Label(Button(selection, "SelectVehicle"), "Label", "Select");
        Buttons(selection, "Next", "Levels");

        GameObject hudPanel = Panel<P_HUD>(ui);
        P_HUD hud = hudPanel.GetComponent<P_HUD>();
        Buttons(hudPanel, "Restart", "Levels");
        GameObject pause = Button(hudPanel, "PauseGame");
        // Order matters: index 4 is the wheel used on the next statement, and the whole array goes
        // to PlatformDependantManager.objectsToToggle. The four pedal buttons target refs and fire
        // on press or release rather than on click.
        GameObject[] mobile =
        {
            Button(hudPanel, "PressedGas", refs, SyraVan.Trigger.OnPress),
            Button(hudPanel, "PressedBrake", refs, SyraVan.Trigger.OnPress),
            Button(hudPanel, "ReleaseGas", refs, SyraVan.Trigger.OnRelease),
            Button(hudPanel, "ReleasedBrake", refs, SyraVan.Trigger.OnRelease),
            Obj("SteeringWheel", hudPanel.transform)
        };
        // SteeringWheel is an ALRORIOSingleton, so after its Awake this instance is
        // SteeringWheel.I, the one CarControl reads.
        hud.steeringWheel = mobile[4].AddComponent<SteeringWheel>();
        // Penalty and Pickup start inactive. Commands.Labels skips inactive objects, so look
        // prints their text only once something activates them.
        hud.penalty = Obj("Penalty", hudPanel.transform);
        Label(hud.penalty, "Text", "+10 s penalty");
        hud.penalty.SetActive(false);
        hud.pickup = Obj("Pickup", hudPanel.transform);
        Label(hud.pickup, "Text", "Picked up");
        hud.pickup.SetActive(false);
        // The health bar goes straight into a public HUD field.
        hud._healthBar = Obj("HealthBar", hudPanel.transform).AddComponent<UISlider>();
        UILabel timer = Label(hudPanel, "Timer", "00:00");
        // Two presets, each a height and distance pair.
        hud.camPositions = new[] { new P_HUD.CamPostions { camHeight = 7f, camDistance = 4f }, new P_HUD.CamPostions { camHeight = 3f, camDistance = 8f } };

        Buttons(Panel<P_PauseMenu>(ui), "Continue", "MainMenu");
        GameObject score = Panel<P_ScoreScreen>(ui);
        // The score label sits four levels deep, at P_ScoreScreen/Centre/Text/ScoreTitle/Score, so
        // click and Find can reach it by any tail of that path.
        Label(Obj("ScoreTitle", Obj("Text", Obj("Centre", score.transform).transform).transform), "Score", "000");
        Buttons(score, "Continue", "Facebook", "Twitter");
        Buttons(Panel<P_YouLostScreen>(ui), "Levels", "Restart");
        Buttons(Panel<P_GameCompletedScreen>(ui), "MainMenu");

        GameObject options = Panel<P_Options>(ui);
        P_Options o = options.GetComponent<P_Options>();
        UISlider volume = Obj("VolumeSlider", options.transform).AddComponent<UISlider>();
        UISlider quality = Obj("QualitySlider", options.transform).AddComponent<UISlider>();
        // The quality slider is given six steps and the volume slider keeps its default.
        quality.numberOfSteps = 6;
        // These fields are private, so Set writes them by name. A misspelled name makes Set throw,
        // and Build stops there.
        Set(o, "_volumeLabel", Label(options, "VolumeLabel", "Volume"));
        Set(o, "_volumeSlider", volume);
        Set(o, "_volumeSliderLabel", Label(volume.gameObject, "Value", ""));
        Set(o, "_qualityLabel", Label(options, "QualityLabel", "Quality"));
        Set(o, "_qualitySlider", quality);
        Set(o, "_qualitySliderLabel", Label(quality.gameObject, "Value", ""));
        Buttons(options, "ToggleFullscreen", "Back");

        Buttons(Panel<P_Credits>(ui), "Back");
        Buttons(Panel<P_Tutorial>(ui), "Continue");
        Buttons(Panel<P_Difficulty>(ui), "Easy", "Medium", "Hard", "Practice");
        Buttons(Panel<P_RateUsScreen>(ui), "Yes", "No");
        Buttons(Panel<P_ExitScreen>(ui), "Exit", "Back");

        // The world.
        GameObject mainCamera = Obj("Main Camera", null, 0f, 5f, -10f);
        // Unity's Camera.main looks a camera up by this tag, and this is the only object that gets
        // it.
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CamSmoothFollow>();
        // This camera stands at the same point as Showroom1 and the car, x = 100, and starts
        // inactive.
        GameObject selectionCamera = Obj("VehicleSelectionCamera", null, 100f, 2f, -6f);
        selectionCamera.AddComponent<Camera>();
        selectionCamera.SetActive(false);
        // Showroom1 and Showroom2 stand at x = 100 and 110, matching the car and the truck made on
        // the next line.
        Transform[] showroom = { Obj("Showroom1", null, 100f, 2f, -6f).transform, Obj("Showroom2", null, 110f, 2f, -6f).transform };
        GameObject car = Vehicle("Car", 100f), truck = Vehicle("Truck", 110f);
        // PauseGame was made with no target. Its target becomes the car here, once the car exists.
        pause.GetComponent<SyraVan>().target = car;

        // ImlLevelEditorData.LoadLevel finds objects with GameObject.Find by these exact names,
        // including TargetSpot[S]. A renamed object, or one left inactive, breaks a level load.
        GameObject start = Obj("StartingPosition");
        Obj("TargetSpot[S]", null, 0f, 0f, 20f).AddComponent<TargetSpot>();
        GameObject pickupSpot = Obj("TargetPickupSpot", null, 30f, 0f, 30f);
        pickupSpot.AddComponent<TargetPickupSpot>();
        Obj("Image", pickupSpot.transform).AddComponent<Renderer>();
        GameObject pickupItem = Obj("PickupItem", null, 3f, 0f, 10f), deliverItem = Obj("DeliverItem", null, 3f, 0f, 25f);
        pickupItem.AddComponent<Renderer>();
        deliverItem.AddComponent<Renderer>();

        GameObject trailer = Obj("Trailer", null, 0f, 0f, 9f);
        trailer.AddComponent<HingeJoint>();
        GameObject limiter = Obj("Limiter", trailer.transform);
        GameObject hitch = Obj("Hitch", trailer.transform);
        // Box returns the collider, so the trigger flag is set in the same statement.
        Box(hitch, 2f, 1f, 1f).isTrigger = true;
        hitch.AddComponent<TrailerColisionDetection>();

        Box(Obj("Wall", null, 20f, 0f, 10f), 1f, 2f, 10f);
        GameObject pool = Obj("Pool", null, -20f, 0f, 10f);
        // The pool is marked only by its Water tag and a box collider.
        pool.tag = "Water";
        Box(pool, 6f, 1f, 6f);

        Transform[] waypoints = { Obj("Waypoint1", null, 40f, 0f, 0f).transform, Obj("Waypoint2", null, 40f, 0f, 40f).transform };
        // The traffic car starts on Waypoint1, so its first step heads for that point and then
        // loops between the two.
        GameObject traffic = Obj("TrafficCar", null, 40f, 0f, 0f);
        traffic.AddComponent<s_Waypoints>().waypoints = waypoints;
        // The stopper rides 3 units ahead of the traffic car as its child, so its trigger moves
        // with it.
        GameObject stopper = Obj("Stopper", traffic.transform, 0f, 0f, 3f);
        Box(stopper, 2f, 1f, 2f).isTrigger = true;
        stopper.AddComponent<S_WaypointStopper>();

        GameObject wreck = Obj("Wreck", null, 0f, 0f, -20f);
        Box(wreck, 2f, 1f, 4f).isTrigger = true;
        // The wreck's flames start hidden, in the same way each vehicle's Fire does.
        VehicleHealth wreckHealth = wreck.AddComponent<VehicleHealth>();
        wreckHealth.flames = Obj("Flames", wreck.transform);
        wreckHealth.flames.SetActive(false);
        Obj("Windmill", null, -30f, 0f, 30f).AddComponent<RotateObject>();

        ImlLevelEditorData map = ScriptableObject.CreateInstance<ImlLevelEditorData>();
        // Place leaves rotation at zero. For example, level 2 puts StartingPosition at (0, 0, -5),
        // TargetPickupSpot at (0, 0, 10) and TargetSpot[S] at (0, 0, 25).
        map.levels = new[]
        {
            Level(Place("StartingPosition", 0f, 0f), Place("TargetSpot[S]", 0f, 20f), Place("TargetPickupSpot", 30f, 30f)),
            Level(Place("StartingPosition", 0f, -5f), Place("TargetPickupSpot", 0f, 10f), Place("TargetSpot[S]", 0f, 25f)),
            Level(Place("StartingPosition", 0f, 0f), Place("TargetPickupSpot", 0f, 15f), Place("TargetSpot[S]", 0f, 30f))
        };

        // The managers.
        Obj("GameManager").AddComponent<GameManager>();
        Obj("GuiManager").AddComponent<GuiManager>();
        // ReferenceManager goes on refs, the object the pedal buttons already target. Every
        // reference it gets points at the car's components, none at the truck's.
        ReferenceManager references = refs.AddComponent<ReferenceManager>();
        references.carControl = car.GetComponent<CarControl>();
        references.playerHealth = car.GetComponent<Player_Health>();
        references.player = car.GetComponent<Player>();
        references.scoreSystem = car.GetComponent<ScoreSystem>();
        references.jetSounds = car.GetComponent<JetSoundController>();
        AdManager ads = Obj("AdManager").AddComponent<AdManager>();
        ads.bannerEnabled = true;
        GameObject analytics = Obj("AnalyticsManager");
        // The analytics component is added first and handed to AnalyticsManager, so both live on
        // one object.
        analytics.AddComponent<AnalyticsManager>().googleAnalytics = analytics.AddComponent<GoogleAnalyticsV3>();

        LinkManager links = Obj("LinkManager").AddComponent<LinkManager>();
        links.MoreGamesURLandroid = "https://games.example.com/more";
        links.PreloaderURL = "https://games.example.com/preloader";
        links.LogoURL = "https://games.example.com/";
        links.LoadingScreenURL = "https://games.example.com/loading";
        links.FaceBookURL = "https://facebook.example.com/parking";
        links.TwitterURL = "https://twitter.example.com/parking";
        links.Y8URL = "https://y8.example.com/parking";
        links.RateURLandroid = "https://store.example.com/parking";
        links.y8 = y8;
        links.BratalinLogos = new[] { logo };

        GameFacebookManager facebook = Obj("GameFacebookManager").AddComponent<GameFacebookManager>();
        facebook.link = "https://games.example.com/parking";
        facebook.linkName = "Car Parking";
        facebook.pictureUrl = "https://games.example.com/parking.png";
        facebook.caption = "Park it";
        facebook.description = "Park the car in the spot before the time runs out.";
        Obj("GameTwitterManager").AddComponent<GameTwitterManager>();
        Obj("BCManager").AddComponent<BCManager>();
        Obj("MinuteCounter").AddComponent<MinuteCounter>().timerLabel = timer;

        ParkingChecker checker = Obj("ParkingChecker").AddComponent<ParkingChecker>();
        checker.trailerHingeJoint = trailer;
        checker.trailerHingeLimiter = limiter;
        checker.pickupItem = pickupItem;
        // Transform.Find looks for a child named Cargo, which Vehicle creates. Only the car's
        // cargo is used, and renaming that child makes this line throw.
        checker.pickupPlayerItem = car.transform.Find("Cargo").gameObject;
        checker.deliverItem = deliverItem;

        Obj("PerT").AddComponent<PerT>();
        Obj("Health").AddComponent<Health>();
        Obj("SaveSystem").AddComponent<SaveSystem>();
        Obj("LevelController").AddComponent<LevelController>();
        PlatformDependantManager platform = Obj("PlatformDependantManager").AddComponent<PlatformDependantManager>();
        // The four pedal buttons and the wheel are handed over together.
        platform.objectsToToggle = mobile;
        platform.logos = new[] { logo };
        speakers.AddComponent<P_Speakers>().speakerIcon = speakerIcon;
        ImageChanger changer = Obj("ImageChanger").AddComponent<ImageChanger>();
        changer.targets = new[] { slide1, slide2 };
        // Three textures are given for two target slides.
        changer.textures = new[] { new Texture { name = "SlideA" }, new Texture { name = "SlideB" }, new Texture { name = "SlideC" } };

        VehicleSelection vehicles = Obj("VehicleSelection").AddComponent<VehicleSelection>();
        vehicles.vehicleSelectionCam = selectionCamera;
        vehicles.camMoveSpeed = 1f;
        vehicles.camPositions = showroom;
        // The car is selected at start, which is the vehicle Commands.Look reports.
        vehicles.PlayableVehicles = new[] { car, truck };
        vehicles.SelectedVehicle = car;

        P_Levels p = levels.GetComponent<P_Levels>();
        p.mainCamera = mainCamera;
        p.vehicleSelectionCamera = selectionCamera;
        p.startingPosition = start.transform;
        // This is 3, the same count that built the level buttons.
        p.MaxLevels = types.Length;
        Set(p, "_levelTableParent", table.transform);
        Set(p, "_mapData", map);

        // GameStart is the last component added.
        Obj("GameStart").AddComponent<GameStart>();
    }

    /// <summary>
    /// Each vehicle stands at (x, 0, 0) with the Player tag, a rigidbody, a 2 by 1 by 4 box, full
    /// health of 100 and hidden fire. Its children are named Cargo and Arrow, and ParkingChecker
    /// looks Cargo up by name.
    /// </summary>
    static GameObject Vehicle(string name, float x)
    {
        GameObject v = Obj(name, null, x, 0f, 0f);
        v.tag = "Player";
        v.AddComponent<Rigidbody>();
        Box(v, 2f, 1f, 4f);
        v.AddComponent<CarControl>();
        v.AddComponent<Player>();
        Player_Health health = v.AddComponent<Player_Health>();
        health.MPlayerHealth = 100f;
        v.AddComponent<ScoreSystem>();
        v.AddComponent<JetSoundController>();
        Obj("Audio", v.transform);
        // The cargo sits 1 unit above the vehicle, and the arrow sits 2 above it.
        Obj("Cargo", v.transform, 0f, 1f, 0f).AddComponent<Renderer>();
        Obj("Arrow", v.transform, 0f, 2f, 0f).AddComponent<LookAtTargetSpot>();
        health.fire = Obj("Fire", v.transform);
        health.fire.SetActive(false);
        return v;
    }

    /// <summary>
    /// The position is set after parenting, so it is local to the parent. With no parent it is the
    /// world position.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// typeof(T).Name names the object, so P_Credits both names the panel and appears in paths and
    /// in look output.
    /// </summary>
    static GameObject Panel<T>(Transform ui) where T : Component, new()
    {
        GameObject panel = Obj(typeof(T).Name, ui);
        panel.AddComponent<UIPanel>();
        panel.AddComponent<T>();
        return panel;
    }

    /// <summary>A button calls the method it is named after, on its panel or on the target.</summary>
    static GameObject Button(GameObject panel, string name, GameObject target = null, SyraVan.Trigger trigger = SyraVan.Trigger.OnClick)
    {
        GameObject button = Obj(name, panel.transform);
        // Every button gets a SyraVan. Without a target it uses the defaults: a null target and
        // the OnClick trigger.
        SyraVan s = button.AddComponent<SyraVan>();
        s.target = target;
        s.trigger = trigger;
        return button;
    }

    /// <summary>
    /// Each name gets the default target and trigger, so these buttons act on their own panel.
    /// </summary>
    static void Buttons(GameObject panel, params string[] names)
    {
        foreach (string name in names) Button(panel, name);
    }

    /// <summary>
    /// The label is a new child of parent, named name, and it is returned so callers can keep it.
    /// </summary>
    static UILabel Label(GameObject parent, string name, string text)
    {
        UILabel label = Obj(name, parent.transform).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Box returns the collider so callers can set isTrigger.
    /// </summary>
    static Collider Box(GameObject go, float x, float y, float z)
    {
        Collider c = go.AddComponent<Collider>();
        c.size = new Vector3(x, y, z);
        return c;
    }

    /// <summary>
    /// Height is always 0 and rotation stays zero, so only x and z vary between levels.
    /// </summary>
    static ImlLevelEditorData.PlacedObject Place(string name, float x, float z)
    {
        return new ImlLevelEditorData.PlacedObject { name = name, position = new Vector3(x, 0f, z) };
    }

    /// <summary>
    /// The params array becomes the level's objects array as it is.
    /// </summary>
    static ImlLevelEditorData.Level Level(params ImlLevelEditorData.PlacedObject[] objects)
    {
        return new ImlLevelEditorData.Level { objects = objects };
    }

    /// <summary>Sets a serialized private field, as the inspector does.</summary>
    static void Set(object target, string field, object value)
    {
        // It matches only instance non-public fields found through the target's runtime type, so a
        // private field declared in a base class is not found. A field that is not found makes
        // GetField return null, and SetValue then throws NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
