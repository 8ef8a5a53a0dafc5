/*
 * Builds the three scenes in code. Register maps build indices 0, 1 and 2 to builders that
 * EngineHost runs when that scene loads. Each builder makes the objects, adds the scripts, sets
 * their references and button listeners, then calls Fill to give every reference still null a
 * blank object. Order is the rule throughout: explicit assignments must come before Fill on that
 * component, since Fill skips set fields, and a Fill must run before code that uses what it
 * creates. While a builder runs, EngineHost tags new objects with that scene and holds back Awake,
 * so scripts wake only once the whole scene is wired.
 */
using System;
using System.Linq;
using System.Reflection;
using TapjoyUnity.Internal;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds scene 0 (intro), 1 (menu) and 2 (race) in code, as their scene files would: the objects,
/// the scripts on them and their references, with blank placeholders for the art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene(0, "Intro", BuildIntro);
        EngineHost.RegisterScene(1, "Menu", BuildMenu);
        EngineHost.RegisterScene(2, "Race", BuildRace);
    }

    /// <summary>
    /// An object is a root unless a parent is given. Made during a build, an inactive object is
    /// only marked so, and its scripts wake the first time it becomes active.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static GameObject[] Many(string name, int count, Transform parent, bool active = true)
    {
        // Names run from name0 to name(count-1), e.g. Many("Water", 3, p) gives Water0, Water1 and
        // Water2.
        return Enumerable.Range(0, count).Select(i => Make(name + i, parent, active)).ToArray();
    }

    static Button Button(string name, Transform parent, UnityAction onClick = null, bool active = true)
    {
        Button button = Make(name, parent, active).AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static RectTransform Rect(string name, Transform parent, float x, bool active = true)
    {
        // Adding a RectTransform swaps out the object's Transform in EngineHost, keeping its
        // parent and children, so the x offset is set on the new one; the three menu layers sit
        // side by side at 0, 125 and 250.
        RectTransform rect = Make(name, parent, active).AddComponent<RectTransform>();
        rect.localPosition = new Vector3(x, 0f);
        return rect;
    }

    static void Set(object target, string field, object value)
    {
        // Writes a non-public instance field by reflection; a public or missing name gives null
        // and the call throws. Only GamePlayController's fields below go through it.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Fills each null reference that a scene file sets with a blank placeholder named after the
    /// field, under the given parent (or the component's object); a null array becomes empty.
    /// </summary>
    static T Fill<T>(T component, Transform under = null) where T : Component
    {
        // The fields run from the component's own type down through its game base classes, so
        // inherited references are filled too.
        foreach (FieldInfo f in EngineHost.SerializedFields(component.GetType()))
        {
            // Fields that are already set are kept, including Lists that EngineHost made empty
            // when it added the component; only nulls are filled.
            if (f.GetValue(component) != null) continue;
            Type type = f.FieldType;
            Transform parent = under ?? component.transform;
            // A GameObject or Transform field becomes a new child named after the field; a
            // component field becomes a child holding that component, e.g. Fuelbar becomes an
            // object "Fuelbar" with a Slider. Transform is tested before the Component case, which
            // would otherwise add a second Transform. Strings and plain classes stay null.
            object value = type.IsArray ? Array.CreateInstance(type.GetElementType(), 0)
                : type == typeof(GameObject) ? Make(f.Name, parent)
                : type == typeof(Transform) ? Make(f.Name, parent).transform
                : typeof(Component).IsAssignableFrom(type) ? Make(f.Name, parent).AddComponent(type)
                : typeof(UnityEngine.Object).IsAssignableFrom(type) ? Activator.CreateInstance(type)
                : null;
            if (value != null) f.SetValue(component, value);
        }
        return component;
    }

    static void BuildIntro()
    {
        // The intro is one object whose references are all blanks.
        Fill(Make("Intro").AddComponent<Intro>());
    }

    static void BuildMenu()
    {
        // All manager scripts share this one root and, once the scene is built, wake in the order
        // they are added here.
        GameObject managers = Make("Managers");
        managers.AddComponent<DataController>();
        GameManager game = managers.AddComponent<GameManager>();
        managers.AddComponent<AudioSource>();
        SoundManager sound = managers.AddComponent<SoundManager>();
        Message message = managers.AddComponent<Message>();
        ShopInventory shop = managers.AddComponent<ShopInventory>();
        TruckShop truckShop = managers.AddComponent<TruckShop>();
        UIController ui = managers.AddComponent<UIController>();
        CareerManager career = managers.AddComponent<CareerManager>();
        RaceInventory races = managers.AddComponent<RaceInventory>();
        LoadingBar loading = managers.AddComponent<LoadingBar>();
        AdManager ads = managers.AddComponent<AdManager>();
        IAPManager store = managers.AddComponent<IAPManager>();
        PlayServices play = managers.AddComponent<PlayServices>();
        managers.AddComponent<TapJoyManager>();
        managers.AddComponent<TapjoyUnityInit>();
        DailyChallengeManager daily = managers.AddComponent<DailyChallengeManager>();
        MileStonesManager miles = managers.AddComponent<MileStonesManager>();
        Make("EventSystem").AddComponent<EventSystem>();
        sound.BackgroundMusic = Make("BackgroundMusic", managers.transform).AddComponent<AudioSource>();

        GameObject canvas = Make("MainMenuCanvas");
        Transform screen = canvas.transform;
        // One canvas object serves as the MainMenuCanvas of both GameManager and UIController and
        // as the loading bar's MainObject.
        game.MainMenuCanvas = ui.MainMenuCanvas = loading.MainObject = canvas;
        // The loading screen is an inactive root, and Fill puts LoadingBar's other blanks under
        // it, so they show and hide with it.
        loading.loadingScreen = Make("LoadingScreen", null, false);
        Fill(loading, loading.loadingScreen.transform);

        // The three sliding menu layers and their containers.
        ui.MainMenu = Rect("MainMenu", screen, 0f);
        ui.SecondMenu = Rect("SecondScrollRect", screen, 125f);
        ui.ThirdMenu = Rect("ThirdScrollRect", screen, 250f);
        ui.SecondMenu.gameObject.AddComponent<ScrollRect>();
        ui.ThirdMenu.gameObject.AddComponent<ScrollRect>();
        ui.bottomRect = Make("BottomRect", screen);
        ui.bottomRect.AddComponent<ScrollRect>();
        // The order here fixes the indices used below: 0 is the shop, 2 the career and 3 the daily
        // container. All start hidden under the second layer.
        ui.AllContainers = new[] { "ShopContainer", "RaceContainer", "CareerContainer", "DailyContainer", "GarageContainer" }
            .Select(n => Rect(n, ui.SecondMenu, 0f, false).gameObject).ToArray();
        GameObject trucks = Rect("TrucksContainer", ui.ThirdMenu, 0f, false).gameObject;
        ui.AllThirdContainers = new[] { trucks };
        // The two inner entries are Buttons that step back from their own layer.
        ui.AndroidBackButtons = new[]
        {
            Make("MainMenuBack", ui.MainMenu),
            Button("SecondMenuBack", ui.SecondMenu, () => ui.BackTransform(ui.SecondMenu)).gameObject,
            Button("ThirdMenuBack", ui.ThirdMenu, () => ui.SecondBackTransform(ui.ThirdMenu)).gameObject,
        };
        // Entry 0 is a plain object whose script is marked as the main menu's, while the two inner
        // layers' scripts start disabled.
        ui.AndroidBackButtons[0].AddComponent<AndroidBackButton>().isMainMenu = true;
        ui.AndroidBackButtons[1].AddComponent<AndroidBackButton>().enabled = false;
        ui.AndroidBackButtons[2].AddComponent<AndroidBackButton>().enabled = false;
        ui.InfoPanel = Make("InfoPanel", screen, false);
        ui.InfoPanel.AddComponent<AppearanceAnimation>();
        ui.ShopItem = Make("ShopItem", screen, false);
        // Makes one hidden panel per InventoryType value, in the enum's order, each told which
        // type it opens.
        ui.AllUpgradeButtons = Enum.GetValues(typeof(InventoryType)).Cast<InventoryType>().Select(type =>
        {
            GameObject panel = Make(type + "Panel", ui.ShopItem.transform, false);
            panel.AddComponent<ItemInformation>()._OpenItemInfo = type;
            return panel;
        }).ToArray();

        // The garage: its tuning panel and the owned trucks, each under a slot with a first child.
        ui.GaragePanel = Make("GaragePanel", screen, false);
        GarageController garage = ui.GaragePanel.AddComponent<GarageController>();
        // Eleven slots, each with its truck object as first child: garage.Truck[i] belongs to slot
        // i, e.g. GarageSlot3Truck.
        GameObject[] slots = Many("GarageSlot", 11, ui.GaragePanel.transform);
        garage.Truck = slots.Select(s => Make(s.name + "Truck", s.transform)).ToArray();
        ui.GaragePanel.AddComponent<GarageContainer>()._GarageInventory.AddRange(slots);
        // The sliders exist only after Fill makes them, so the listeners below must follow it;
        // each slider change calls its matching GarageController method.
        Fill(garage);
        garage.MinRpmSlider.onValueChanged.AddListener(v => garage.MinimumRPMChange());
        garage.MaxRpmSlider.onValueChanged.AddListener(v => garage.MaximumRPMChange());
        garage.FinalGearSlidre.onValueChanged.AddListener(v => garage.FinalGearChange());
        garage.ShiftDurationSlider.onValueChanged.AddListener(v => garage.ShiftDurChange());
        garage.ShiftUpSlider.onValueChanged.AddListener(v => garage.ShiftUpChange());
        garage.DamperSlider.onValueChanged.AddListener(v => garage.DampValueChange());

        // One expression makes the panel, stores it in ui.CareerPanel and hands it to Careers.
        Careers(career, ui, ui.CareerPanel = Make("CareerPanel", screen, false));
        // The career button has two listeners: one opens the career container (index 2), and the
        // other runs checkMap.
        Button("CareerButton", ui.MainMenu, () => ui.FirstShopMenuTransform(ui.AllContainers[2])).onClick.AddListener(career.checkMap);
        // Fill on UIController runs after its explicit fields and before the uses of
        // ui.RaceInfoPanel and ui.MileStonePanel below, which it creates.
        Fill(ui, screen);

        // The message box and its buttons.
        message.MessageBox = Make("MessageBox", screen, false);
        Transform box = message.MessageBox.transform;
        // Each message-box button is wired to its handler. ShopButton and TruckButton sit on the
        // main menu and the shop container but are still given to Message.
        message.OkButton = Button("OkButton", box, message.CloseMessageBox).gameObject;
        message.YesButton = Button("YesButton", box, message.ConfirmRequest).gameObject;
        message.NoButton = Button("NoButton", box, message.BackButton).gameObject;
        message.NoRewadButton = Button("NoRewadButton", box, message.CancelReward).gameObject;
        message.RaceYes = Button("RaceYes", box, game.Play).gameObject;
        message.IAPButton = Button("IAPButton", box, store.BuyConsumable).gameObject;
        message.WaterIAPButton = Button("WaterIAPButton", box, store.BuyNonConsumable).gameObject;
        message.DBButton = Button("DBButton", box).gameObject;
        message.ShopButton = Button("ShopButton", ui.MainMenu, () => ui.ShopButton(ui.AllContainers[0]));
        // The truck button opens the trucks container on the third layer.
        message.TruckButton = Button("TruckButton", ui.AllContainers[0].transform, () => ui.ThirdShopMenuTransform(trucks));
        Fill(message, box);

        // The truck preview: a body and four wheels for each of the 11 trucks, in id order.
        truckShop.Truck = Make("Truck");
        Transform preview = truckShop.Truck.transform;
        preview.gameObject.AddComponent<CarRotator>();
        // All five arrays have 11 entries, so index i is truck i's body or wheel throughout.
        truckShop.TruckDummy = Many("TruckDummy", 11, preview);
        truckShop.WheelsFrontLeft = Many("WheelFrontLeft", 11, preview);
        truckShop.WheelsFrontRight = Many("WheelFrontRight", 11, preview);
        truckShop.WheelsBackLeft = Many("WheelBackLeft", 11, preview);
        truckShop.WheelsBackRight = Many("WheelBackRight", 11, preview);
        // Buy and Select both call BuyTruck; Selected has no listener.
        truckShop.SelectionButtons = new[]
        {
            Button("BuyButton", trucks.transform, truckShop.BuyTruck).gameObject,
            Button("SelectButton", trucks.transform, truckShop.BuyTruck).gameObject,
            Button("SelectedButton", trucks.transform).gameObject,
        };
        truckShop.TruckBtnsCategory = new[] { Button("GrassFields", trucks.transform), Button("BlizzardHills", trucks.transform), Button("SandDuneMountains", trucks.transform) };
        Fill(truckShop, screen);
        Fill(shop, screen);
        // RaceInventory's blanks go under the race info panel that Fill(ui, screen) made.
        Fill(races, ui.RaceInfoPanel.transform);

        ads.URIButton = Button("URIButton", ui.MainMenu, ads.ClickTheLink).gameObject;
        // Seven buttons under the daily container (index 3), Monday's first, all calling
        // StartRace.
        daily.DailyButtons = new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" }
            .Select(day => Button(day + "Challenge", ui.AllContainers[3].transform, daily.StartRace)).ToArray();
        Fill(miles, ui.MileStonePanel.transform);
        Fill(play, screen);
        Fill(sound, screen);

        // Props sets the environment and its positions first, so Fill(game) leaves them alone.
        Props(game);
        Fill(game, screen);
        MenuCameraPositions camera = Make("MenuCamera").AddComponent<MenuCameraPositions>();
        // Three camera spots at x 0, 10 and 20, each 5 up and 10 back, in array order.
        camera.CameraPositions = Many("CameraPosition", 3, null).Select((p, i) => { p.transform.position = new Vector3(i * 10f, 5f, -10f); return p.transform; }).ToArray();
        GameObject fade = Make("FadePanel");
        fade.AddComponent<CanvasGroup>();
        fade.AddComponent<FadeOutScript>();

        // The menu's motion scripts.
        Make("CoinIcon", screen).AddComponent<BounceObject>().floatStrength = 1f;
        Make("Notice", screen, false).AddComponent<selfDisable>();
        GameObject menuTrack = Make("MenuTrack");
        MenuPlatFormCreator trackEnd = Make("MenuTrackEnd", menuTrack.transform).AddComponent<MenuPlatFormCreator>();
        trackEnd._newTrack = menuTrack.transform;
        trackEnd._pos = Make("MenuTrackNext").transform;
        GameObject smoke = Make("MenuSmoke", preview);
        smoke.AddComponent<ParticleSystem>();
        Fill(smoke.AddComponent<SmokeManager>(), screen);
        // A second camera script, flagged as the menu's, looks at the truck preview rather than a
        // race truck.
        GamePlayCameraPositions follow = Make("MenuFollowCamera").AddComponent<GamePlayCameraPositions>();
        follow._isMenu = true;
        follow.TargetLookAt = preview;
        Fill(follow);
    }

    /// <summary>Rookie, club and pro maps hold careers 1-5, 6-11 and 12-16; CareerButtons[i] is
    /// career i+1's, and a 17th follows the last.</summary>
    static void Careers(CareerManager career, UIController ui, GameObject panel)
    {
        career.RookieMap = Make("RookieMap", panel.transform, false);
        career.ClubMap = Make("ClubMap", panel.transform, false);
        career.ProMap = Make("ProMap", panel.transform, false);
        // Ids 1 to 17: 1-5 go on the rookie map, 6-11 on the club map and 12 onward on the pro
        // map, so the 17th also lands on the pro map. Only Career1 starts interactable.
        career.CareerButtons = Enumerable.Range(1, 17).Select(id =>
        {
            GameObject map = id <= 5 ? career.RookieMap : id <= 11 ? career.ClubMap : career.ProMap;
            // Each lambda keeps its own id, so Career3's click loads career 3's info and then
            // opens the race panel.
            Button button = Button("Career" + id, map.transform, () => { career.GetCareerInfo(id); ui.OpenCreerRacePanel(); });
            button.interactable = id == 1;
            // Careers 1-16 get a hidden CompletedN child and a locker with their level id; the
            // 17th gets neither.
            if (id <= 16)
            {
                Make("Completed" + id, button.transform, false);
                button.gameObject.AddComponent<CarrerLocker>().LevelID = id;
            }
            return button;
        }).ToArray();
        // MapButtons[0] opens info panel 2 (club) and [1] opens panel 3 (pro); both start
        // non-interactable.
        career.MapButtons = new[] { Button("ClubMapButton", panel.transform, () => ui.CareerInfoPanelOpen(2)), Button("ProMapButton", panel.transform, () => ui.CareerInfoPanelOpen(3)) };
        career.MapButtons[0].interactable = career.MapButtons[1].interactable = false;
        Fill(career, panel.transform);
    }

    static void Props(GameManager game)
    {
        game.Environment = Make("Environment");
        // Three props under the environment root at x 0, 20 and 40, in _oldPositions order.
        game._oldPositions = Many("Prop", 3, game.Environment.transform).Select((p, i) => { p.transform.position = new Vector3(i * 20f, 0f); return p.transform; }).ToArray();
    }

    static void BuildRace()
    {
        // The truck root: what the physics moves, and where the chosen body and wheels go.
        GameObject truck = Make("PlayerTruck");
        truck.tag = "Vehicle";
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<CarController>();
        truck.AddComponent<BoxCollider>();
        Fill(truck.AddComponent<Car_Distance>());
        GameObject[] wheels = Many("WheelsRoot", 4, truck.transform);

        GameObject hud = Make("HUD");
        GUIController gui = hud.AddComponent<GUIController>();
        gui.vehicle = truck;
        gui._parts = new[] { Make("CoinEffect", hud.transform).AddComponent<ParticleSystem>(), Make("FuelEffect", hud.transform).AddComponent<ParticleSystem>() };
        gui.FuelWarning = Make("FuelWarning", hud.transform, false);
        gui.rpmNeedle = Make("rpmNeedle", Make("Gauge", hud.transform).transform).transform;
        Fill(gui);
        // Fill made the smoke and the fuel bar. The smoke starts hidden and the bar holds a full
        // tank of 500, which GUIController burns at 10 a second, so a race with no fuel pickup
        // runs dry after 50 seconds.
        gui._Smoke.gameObject.SetActive(false);
        gui.Fuelbar.maxValue = gui.Fuelbar.value = 500f;

        GameObject result = Make("ResultPanel", hud.transform, false);
        ResultScore score = result.AddComponent<ResultScore>();
        // Accelerate and Brake stay on the HUD outside the result panel; the leaderboard button
        // starts hidden inside it.
        score._Playbuttons = new[] { Button("Accelerate", hud.transform), Button("Brake", hud.transform) };
        score.LeaderBoardButton = Button("LeaderBoardButton", result.transform, score.ShowDailyLeaderBoard, false);
        Fill(score);

        GameObject gamePlay = Make("GamePlay");
        GamePlayController gpc = gamePlay.AddComponent<GamePlayController>();
        // The continue button is not stored anywhere; only its listener, GamePlayController's
        // Unload, ties it to the race.
        Button("ContinueButton", result.transform, gpc.Unload);
        gpc.VehicleRoot = truck;
        gpc.TruckBodyContainer = Make("TruckBodyContainer", truck.transform);
        gpc.WheelsRoots = wheels;
        // One WheelCollider per wheel root, so _WC[i] sits on WheelsRoots[i].
        gpc._WC = wheels.Select(w => w.AddComponent<WheelCollider>()).ToArray();
        gpc.ResultPanel = result;
        gpc.Plane = Make("Plane", null, false);
        gpc.Plane.AddComponent<planeFollower>().Player = truck.transform;
        gpc.Waters = Many("Water", 3, gamePlay.transform);
        gpc.SkyboxMat = Enumerable.Range(0, 4).Select(i => new Material { name = "Skybox" + i }).ToArray();
        gpc.tyreParts = Many("TyreParticles", 2, truck.transform).Select(p => p.AddComponent<ParticleSystem>()).ToArray();
        // These three fields are non-public, so Set writes them: six platform materials, and two
        // top and two base objects, each with a MeshRenderer.
        Set(gpc, "_PlatformMaterial", Enumerable.Range(0, 6).Select(i => new Material { name = "Platform" + i }).ToArray());
        Set(gpc, "PlatformTextures", Many("PlatformTop", 2, gamePlay.transform).Select(p => { p.AddComponent<MeshRenderer>(); return p; }).ToArray());
        Set(gpc, "PlatformBaseTextures", Many("PlatformBase", 2, gamePlay.transform).Select(p => { p.AddComponent<MeshRenderer>(); return p; }).ToArray());
        // Fill(gpc) comes last so that none of the fields set above is replaced.
        Fill(gpc);

        Make("GroundFollower").AddComponent<FollowPlayerCollider>().Player = truck.transform;
        GamePlayCameraPositions camera = Make("RaceCamera").AddComponent<GamePlayCameraPositions>();
        camera.TargetLookAt = truck.transform;
        Fill(camera);
        Track();

        GameObject pickups = Make("Pickups");
        Pickup("CoinPickup", PowerUpgrades.Coins, pickups.transform);
        Pickup("FuelPickup", PowerUpgrades.fuel, pickups.transform);
        Pickup("BoostPickup", PowerUpgrades.speedBoost, pickups.transform);
    }

    static void Pickup(string name, PowerUpgrades kind, Transform parent)
    {
        AddUpgrades pickup = Make(name, parent).AddComponent<AddUpgrades>();
        pickup._upgrade = kind;
        // Every pickup, whether coin, fuel or boost, gets a CoinValue of 50.
        pickup.CoinValue = 50;
    }

    /// <summary>Three starting tracks; Track1 to Track5 with three pieces each, whose first child
    /// is the trigger that builds the next piece; the spots they go to; and the coins of each path.</summary>
    static void Track()
    {
        GameObject root = Make("Tracks");
        TrackManager tracks = root.AddComponent<TrackManager>();
        tracks.StartPosition = Make("StartPosition", root.transform).transform;
        // Each piece starts hidden, and its active first child carries a BoxCollider and a
        // Platform_Creator with the piece's id.
        Func<string, int, GameObject> piece = (name, id) =>
        {
            GameObject go = Make(name, root.transform, false);
            GameObject trigger = Make(name + "Trigger", go.transform);
            trigger.AddComponent<BoxCollider>();
            trigger.AddComponent<Platform_Creator>().Cretor_ID = id;
            return go;
        };
        // The three start pieces all have id 0.
        tracks.Tracks = Enumerable.Range(0, 3).Select(i => piece("StartTrack" + i, 0)).ToArray();
        // sets[t] holds Track(t+1)_0 to _2, each with id t, e.g. Track3_1 has Cretor_ID 2.
        GameObject[][] sets = Enumerable.Range(0, 5).Select(t => Enumerable.Range(0, 3).Select(n => piece("Track" + (t + 1) + "_" + n, t)).ToArray()).ToArray();
        tracks.Track1 = sets[0];
        tracks.Track2 = sets[1];
        tracks.Track3 = sets[2];
        tracks.Track4 = sets[3];
        tracks.Track5 = sets[4];
        tracks.RandomTrackParent = Many("TrackSpots", 5, root.transform);
        for (int t = 0; t < 5; t++)
            for (int n = 0; n < 3; n++)
                Make("TrackSpot" + (t + 1) + "_" + n, tracks.RandomTrackParent[t].transform).transform.position = new Vector3(300f * t + 100f * n, 0f);
        // Three coin groups of three coin pickups each, nine in all.
        tracks.TrackCoins = Many("TrackCoins", 3, root.transform);
        foreach (GameObject coins in tracks.TrackCoins)
            for (int k = 0; k < 3; k++) Pickup(coins.name + "Coin" + k, PowerUpgrades.Coins, coins.transform);
    }
}
