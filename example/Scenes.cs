/*
 * Builds the objects of four scenes in code and registers one builder per scene index with Host;
 * each builder makes plain GameObjects, adds the game's components and wires the references those
 * components read. Each builder first sets by hand the fields that need a particular shape:
 * children, tags, listeners or slider ranges. It then calls Fill, which uses reflection to give
 * every still-empty engine-typed field its own object and every array listed in Sizes that many
 * elements. Fill skips fields already set, so hand wiring must come before it, and steps that
 * touch objects Fill creates must come after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: builds each scene's objects with the game's real components, as the
/// engine would load them (0 intro, 1 menu, 2 race, 3 online race). No art: every reference a script
/// reads gets a plain object, named "Component.field", with the array sizes its users index.
/// </summary>
public static class Scenes
{
    /// <summary>Array and list sizes, by "Component.field"; unlisted arrays stay empty.</summary>
    static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>
    {
        { "TruckShop.SelectionButtons", 3 }, { "TruckShop.WheelSelectionButtons", 3 }, { "TruckShop.rearwheel", 2 },
        { "TruckShop.TruckBtnsCategory", 4 }, { "CareerManager.MapButtons", 2 }, { "DailyChallenge.WeekDays", 7 },
        { "ServiceController.ServiceButton", 6 }, { "UIController.AllBottomBars", 3 },
        { "UIController.GarageColorPanels", 2 }, { "MenuCameraPositions.CameraPositions", 3 },
        { "GamePlayController.SmokePlacements", 7 }, { "GamePlayController.Mufflers", 3 }, { "GamePlayController.AIWheelColliders", 4 },
        { "GamePlayController.WheelCollidersPlacement", 4 }, { "GamePlayController.DailyPlayUI", 4 }, { "GamePlayController.DailyScoretxt", 3 },
        { "GamePlayCameraPositions.CameraPositions", 4 }
    };

    public static void Register()
    {
        Host.RegisterScene(0, Intro);
        Host.RegisterScene(1, Menu);
        // Scenes 2 and 3 share one builder; the flag only decides whether the opponent truck is
        // marked as networked.
        Host.RegisterScene(2, () => Race(false));
        Host.RegisterScene(3, () => Race(true));
    }

    static void Intro()
    {
        Fill(Add<Intro>("Intro"));
    }

    static void Menu()
    {
        Add<EventSystem>("EventSystem");
        Fill(Add<DataController>("DataController"));
        SoundManager sound = Add<SoundManager>("SoundManager");
        Fill(sound);
        GameObject canvas = Obj("MainMenuCanvas");

        // The three sliding menus and the containers each one shows.
        UIController ui = Add<UIController>("UIController", canvas);
        GameObject main = Obj("MainMenu", canvas), second = Obj("SecondScrollRect", canvas), third = Obj("ThirdScrollRect", canvas);
        // The second and third menus start 125 and 250 units to the right of the main menu.
        second.transform.localPosition = new Vector3(125, 0, 0);
        third.transform.localPosition = new Vector3(250, 0, 0);
        ui.MainMenu = (RectTransform)main.transform;
        ui.SecondMenu = (RectTransform)second.transform;
        ui.ThirdMenu = (RectTransform)third.transform;
        ui.AllContainers = Names(second, false, "ShopMenu", "GarageController", "ServiceMenu", "RaceMenu");
        ui.AllThirdContainers = Names(third, false, "TruckMenu", "WheelMenu", "UpgradeMenu");
        GameObject panels = Obj("Panels", canvas);
        // Each name must match a public UIController field exactly, or GetField returns null and
        // SetValue throws. Every panel starts hidden under one shared "Panels" parent.
        foreach (string panel in new[] { "ShopItem", "ServicesPanel", "GaragePanel", "PointsPanel", "TruckPanel", "TruckInfoPanel", "WheelInfoPanel", "RaceInfoPanel", "DailyBonusInfoPanel", "MileStonePanel", "CareerInfoPanel", "CareerPanel", "OnlineRacePanel" })
            typeof(UIController).GetField(panel).SetValue(ui, Obj(panel, panels, false));
        // Order matters: the dial loop below gives item i the dial of (ServicesType)i, and the
        // garage sliders index AllGarageItems by position, e.g. [1] is "ENGINE RPM".
        ui.AllServicesItems = Names(ui.ServicesPanel, false, "FuelItem", "EngineOilItem", "GearOilItem");
        ui.AllGarageItems = Names(ui.GaragePanel, false, "SUSPENSION", "ENGINE RPM", "FINAL DRIVE", "SHIFT", "SHIFT UP RPM");
        // One hidden shop entry per InventoryType except None, each tagged with its part through
        // ItemInformation.
        ui.AllUpgradeButtons = Enum.GetValues(typeof(InventoryType)).Cast<InventoryType>().Where(part => part != InventoryType.None).Select(part =>
        {
            GameObject item = Obj(part.ToString(), ui.ShopItem, false);
            item.AddComponent<ItemInformation>()._OpenItemInfo = part;
            return item;
        }).ToArray();
        ui.RaceEnteredText = Obj("RaceEnteredText", ui.OnlineRacePanel).AddComponent<Text>();
        ui.RaceWonText = Obj("RaceWonText", ui.OnlineRacePanel).AddComponent<Text>();
        ui.MainMenuCanvas = canvas;
        ui.AllTruckPanels = new[] { ui.TruckPanel };
        // The back key: [0] on the main menu, one handler in each second-level container, the last in the truck panel.
        ui.AndroidBackButtons = new[] { main }.Concat(ui.AllContainers).Append(ui.TruckPanel).Select(menu => Obj(menu.name + "Back", menu)).ToArray();
        // This must run before the next line, which reads the component back from element [0].
        foreach (GameObject back in ui.AndroidBackButtons) back.AddComponent<AndroidBackButton>();
        ui.AndroidBackButtons[0].GetComponent<AndroidBackButton>().isMainMenu = true;
        // Runs after the hand wiring so Fill keeps those objects and only creates what is still
        // empty, such as the three bottom bars and InfoPanel.
        Fill(ui);
        // These objects exist only once Fill has made them, so hiding them cannot move above Fill.
        foreach (GameObject bar in ui.AllBottomBars) bar.SetActive(false);
        ui.InfoPanel.SetActive(false);
        // Index 0, the main menu's back button, gets no listener. Each back object is a child of
        // its menu, so a parent equal to TruckPanel picks the third-level return, and every other
        // parent returns from the second menu.
        foreach (GameObject back in ui.AndroidBackButtons.Skip(1))
            back.GetComponent<Button>().onClick.AddListener(back.transform.parent.gameObject == ui.TruckPanel ? () => ui.SecondBackTransform(ui.ThirdMenu) : () => ui.BackTransform(ui.SecondMenu));

        // The shop, its trucks and wheels; the garage shows the same 20 truck models.
        ShopInventory shop = Add<ShopInventory>("ShopInventory", canvas);
        // Five pips, each hidden inside its own visible frame under ShopItem, so UpgradeLevel[i]
        // is "Pip" + i.
        shop.UpgradeLevel = Enumerable.Range(0, 5).Select(i => Obj("Pip" + i, Obj("PipFrame" + i, ui.ShopItem), false).AddComponent<Image>()).ToArray();
        Fill(shop);
        TruckShop trucks = Add<TruckShop>("TruckShop", canvas);
        trucks.Truck = Obj("TruckShop.Truck", trucks.gameObject, false);
        // Names run from 1 and tags cycle through six placements: i = 0 gives TruckDummy1 tagged
        // Placement1, i = 6 gives Placement1 again, and i = 19 gives TruckDummy20 tagged
        // Placement2.
        trucks.TruckDummy = Enumerable.Range(0, 20).Select(i => Obj("TruckDummy" + (i + 1), trucks.Truck, false, "Placement" + (i % 6 + 1))).ToArray();
        GameObject wheels = Obj("WheelDummies", trucks.gameObject, false);
        trucks.Wheels = Enumerable.Range(0, 4).Select(i => Parent("Wheel" + i, wheels, 9, "Rim")).ToArray();
        trucks.wheelPlacements = Enumerable.Range(0, 6).Select(i => Parent("WheelPlacement" + i, trucks.gameObject, 4, "Point")).ToArray();
        Fill(trucks);
        // Ranges are set after Fill because Fill never sets a slider's range.
        trucks.HPSlider.maxValue = 200;
        trucks.TQSlider.maxValue = 200;
        trucks.TurboSlider.maxValue = 5;
        GarageContainer garage = Add<GarageContainer>("GarageContainer", canvas);
        GameObject garageTrucks = Obj("GarageTrucks", garage.gameObject);
        // Twenty hidden trucks, named from 1. The tuning component below gets the same objects as
        // an array.
        garage._GarageInventory = Enumerable.Range(0, 20).Select(i => Obj("GarageTruck" + (i + 1), garageTrucks, false)).ToList();

        // Garage tuning: the sliders save through their change handlers.
        GarageController tuning = ui.GaragePanel.AddComponent<GarageController>();
        tuning.Truck = garage._GarageInventory.ToArray();
        // Sliders are made before Fill(tuning), so Fill leaves them alone. The helper drops the
        // slider value, so each handler receives no argument. Both RPM sliders sit under the same
        // "ENGINE RPM" item.
        tuning.DamperSlider = Slider("GarageController.DamperSlider", ui.AllGarageItems[0], 10000, tuning.DampValueChange);
        tuning.MinRpmSlider = Slider("GarageController.MinRpmSlider", ui.AllGarageItems[1], 1000, tuning.MinimumRPMChange);
        tuning.MaxRpmSlider = Slider("GarageController.MaxRpmSlider", ui.AllGarageItems[1], 8000, tuning.MaximumRPMChange);
        tuning.FinalGearSlidre = Slider("GarageController.FinalGearSlidre", ui.AllGarageItems[2], 10, tuning.FinalGearChange);
        tuning.ShiftDurationSlider = Slider("GarageController.ShiftDurationSlider", ui.AllGarageItems[3], 2, tuning.ShiftDurChange);
        tuning.ShiftUpSlider = Slider("GarageController.ShiftUpSlider", ui.AllGarageItems[4], 8000, tuning.ShiftUpChange);
        Fill(tuning);

        // Services: six offers, a dial for each of the three services.
        ServiceController services = Add<ServiceController>("ServiceController", canvas);
        Fill(services);
        // The fuel ad's prompt, shown by ServiceReward: its button plays the ad as the other services do.
        services.RewardAdObject.SetActive(false);
        // Clicking the prompt hides it and sets the flag before showing the ad. Adsmnger pays the
        // refill through UpgradeServices(true) only when the video finishes with that flag set.
        services.RewardAdObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            services.RewardAdObject.SetActive(false);
            Adsmnger.Instance.isServiceReward = true;
            Adsmnger.Instance.ShowRewardedAd();
        });
        for (int i = 0; i < 6; i++)
        {
            // The copy is needed because a lambda captures the loop variable itself, which is 6
            // once the loop ends. Offers 0, 2 and 4 pay directly; offers 1, 3 and 5 go through
            // ServiceReward.
            int offer = i;
            services.ServiceButton[i].GetComponent<Button>().onClick.AddListener(() => { if (offer % 2 == 0) services.UpgradeServices(false); else services.ServiceReward(); });
        }
        for (int i = 0; i < 3; i++)
        {
            DialScript dial = Add<DialScript>("Dial" + (ServicesType)i, ui.AllServicesItems[i]);
            dial.Service = (ServicesType)i;
            Fill(dial);
        }

        // Races, career and the daily challenge.
        Fill(Add<RaceInventory>("RaceInventory", canvas));
        CareerManager career = Add<CareerManager>("CareerManager", canvas);
        career.RookieMap = Obj("RookieMap", career.gameObject, false);
        career.ClubMap = Obj("ClubMap", career.gameObject, false);
        career.ProMap = Obj("ProMap", career.gameObject, false);
        // Stage N's locker opens CareerButtons[N], the button of stage N + 1; one entry follows the last stage.
        career.CareerButtons = new Button[17];
        // Entry [16] belongs to no map and stays visible.
        career.CareerButtons[16] = Obj("CareerButton17", career.gameObject).AddComponent<Button>();
        for (int id = 1; id <= 16; id++)
        {
            // Stages 1–5 go on the rookie map, 6–11 on the club map and 12–16 on the pro map; id 6
            // lands on ClubMap.
            GameObject map = id <= 5 ? career.RookieMap : id <= 11 ? career.ClubMap : career.ProMap;
            // The single child takes the prefix plus index 0, so stage 3's hidden mark is named
            // "VictoryMark30".
            GameObject button = Parent("CareerButton" + id, map, 1, "VictoryMark" + id);
            button.transform.GetChild(0).gameObject.SetActive(false);
            button.AddComponent<CarrerLocker>().LevelID = id;
            // Stage id is stored at id - 1, so entries [0] to [15] are stages 1 to 16.
            career.CareerButtons[id - 1] = button.GetComponent<Button>();
        }
        Fill(career);
        Fill(Add<DailyChallenge>("DailyChallenge", canvas));
        Fill(Add<MileStonesManager>("MileStonesManager", canvas));
        Fill(Add<MenuCameraPositions>("MenuCamera"));
        // These three points exist only after Fill(MenuCameraPositions), because Sizes lists
        // three. The lookup takes the first object with the exact name and throws if there is
        // none. The points are placed at z = -10, -5 and 0.
        for (int i = 0; i < 3; i++) FindTransform("MenuCameraPositions.CameraPositions[" + i + "]").position = new Vector3(0, 2, -10 + 5 * i);

        // Managers that live outside the menu canvas, so they keep working while a race runs.
        GameManager game = Add<GameManager>("GameManager");
        game.MainMenuCanvas = canvas;
        game.MultiplayerLoading = Obj("GameManager.MultiplayerLoading", game.gameObject, false);
        game.InterstitialAd = Obj("GameManager.InterstitialAd", game.gameObject, false);
        // VictoryImage is visible itself but sits under the hidden RaceInfoPanel, so it shows only
        // with that panel.
        game.VictoryImage = Obj("GameManager.VictoryImage", ui.RaceInfoPanel);
        Fill(game);
        Message message = Add<Message>("Message");
        message.MessageBox = Obj("MessageBox", message.gameObject, false);
        message.Msg = Obj("Message.Msg", message.MessageBox).AddComponent<Text>();
        // Each named Message field must be a public GameObject field, or SetValue throws.
        foreach (string button in new[] { "OkButton", "YesButton", "NoButton", "RaceYes", "IAPButton", "TurboIAPButton", "DBButton", "IAPTrucksButton" })
            typeof(Message).GetField(button).SetValue(message, Obj("Message." + button, message.MessageBox));
        Fill(message);
        // ShopButton and TruckButton are not set by hand, so these listeners must follow
        // Fill(message). They open the first second-level container (ShopMenu) and the first
        // third-level container (TruckMenu).
        message.ShopButton.onClick.AddListener(() => ui.ShopButton(ui.AllContainers[0]));
        message.TruckButton.onClick.AddListener(() => ui.ThirdShopMenuTransform(ui.AllThirdContainers[0]));
        Fill(Add<PlayServices>("PlayServices"));
        LoadingBar loading = Add<LoadingBar>("LoadingBar");
        loading.MainObject = canvas;
        loading.loadingScreen = Obj("LoadingBar.loadingScreen", loading.gameObject, false);
        loading.loadingText = Obj("LoadingBar.loadingText", loading.loadingScreen).AddComponent<Text>();
        // A 0–1 progress slider with no change handler.
        loading.loadingBar = Slider("LoadingBar.loadingBar", loading.loadingScreen, 1, null);
        Fill(loading);
        Linker linker = Add<Linker>("Linker");
        // Set reaches non-public fields too, and the two controllers live on child objects of the
        // Linker.
        Set(linker, "_photonController", Add<PhotonController>("PhotonController", linker.gameObject));
        Set(linker, "_networkController", Add<NetworkController>("NetworkController", linker.gameObject));
        // These three are added without Fill, so their references stay as the components leave
        // them.
        Add<IAPManager>("IAPManager");
        Add<Adsmnger>("Adsmnger");
        Add<FacebookMAnager>("FacebookMAnager");
    }

    static void Race(bool online)
    {
        GamePlayController race = Add<GamePlayController>("GamePlayController");
        GameObject trucks = Obj("Trucks");
        // The tags "Player" and "AICar" set the two roots apart.
        race.VehicleRoot = Obj("VehicleRoot", trucks, true, "Player");
        race.OpponentRoot = Obj("OpponentRoot", trucks, true, "AICar");
        race.TruckBodyContainer = Obj("TruckBodyContainer", race.VehicleRoot);
        race.AIBodyContainer = Obj("AIBodyContainer", race.OpponentRoot);
        race.Wheels = Enumerable.Range(0, 4).Select(i => Parent("Wheel" + i, race.VehicleRoot, 9, "Rim")).ToArray();
        race.AIWheels = Enumerable.Range(0, 4).Select(i => Parent("AIWheel" + i, race.OpponentRoot, 9, "AIRim")).ToArray();
        race.TruckPlacements = Placements("TruckPlacement", race.gameObject);
        race.AIPlacements = Placements("AIPlacement", race.gameObject);
        // With a null parent the result panel sits at the scene root, hidden.
        race.ResultPanel = Obj("ResultPanel", null, false);
        race.FinishLine = Obj("FinishLine");
        Fill(race);
        // One 0–1 slider drives the player's truck and, further down, the smoke.
        Slider throttle = Slider("Throttle", race.gameObject, 1, null);
        Truck(race.VehicleRoot, throttle, false);
        // The opponent gets its own throttle slider and is networked only in the online scene.
        Truck(race.OpponentRoot, Slider("AIThrottle", race.gameObject, 1, null), online);

        race.FinishLine.AddComponent<FinishLine>();
        GamePlayCameraPositions camera = Add<GamePlayCameraPositions>("RaceCamera");
        camera.TargetLookAt = Obj("TargetLookAt", race.VehicleRoot).transform;
        Fill(camera);
        Fill(race.ResultPanel.AddComponent<ResultScore>());
        Add<SmokeManager>("Smoke").slider = throttle;
        Add<ClampWeight>("WeightClamp");
        // These tagged colliders give Session's "cross" command something to pick by tag.
        Obj("Weight", race.VehicleRoot, true, "Weight").AddComponent<Collider>();
        Obj("VisualCollider", race.VehicleRoot, true, "VisualCollider").AddComponent<Collider>();
        Add<FadeOutScript>("Fade");
    }

    static void Truck(GameObject root, Slider throttle, bool network)
    {
        CarController car = root.AddComponent<CarController>();
        root.AddComponent<Collider>();
        car.isNetwork = network;
        // With these values, Engine.UpdateRpm eases toward 1000 + throttle × 6000 rpm; a throttle
        // of 0.5 aims at 4000 rpm and the turbine at 50000.
        car.maxBrakeTorque = 1000f;
        car.ColliderRoot = Obj(root.name + ".ColliderRoot", root);
        car.inputs.sliderSpeed = throttle;
        car.engine.sound = Obj(root.name + ".EngineSound", root).AddComponent<AudioSource>();
        car.engine.minRpm = 1000f;
        car.engine.maxRpm = 7000f;
        car.engine.hasTurbine = true;
        car.engine.turbine.sound = Obj(root.name + ".TurbineSound", root).AddComponent<AudioSource>();
        car.engine.turbine.maxRpm = 100000f;
    }

    /// <summary>Each placement's first child holds the four wheel points.</summary>
    static GameObject[] Placements(string prefix, GameObject parent)
    {
        return Enumerable.Range(0, 6).Select(i =>
        {
            GameObject placement = Obj(prefix + i, parent);
            // Placement i sits at x = i. Its "Points" child holds Point0 to Point3, e.g.
            // "TruckPlacement2.Point3".
            placement.transform.position = new Vector3(i, 0, 0);
            Parent(prefix + i + ".Points", placement, 4, prefix + i + ".Point");
            return placement;
        }).ToArray();
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name);
        // With no parent the object stays at the scene root.
        if (parent != null) go.transform.parent = parent.transform;
        if (tag != null) go.tag = tag;
        // The object is deactivated last, after it has been parented and tagged; it is active by
        // default.
        if (!active) go.SetActive(false);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static GameObject[] Names(GameObject parent, bool active, params string[] names)
    {
        // The objects come back in the order given, which the callers rely on when indexing.
        return names.Select(n => Obj(n, parent, active)).ToArray();
    }

    static GameObject Parent(string name, GameObject parent, int children, string childPrefix)
    {
        GameObject go = Obj(name, parent);
        for (int i = 0; i < children; i++) Obj(childPrefix + i, go);
        return go;
    }

    static Slider Slider(string name, GameObject parent, float max, Action onChange)
    {
        Slider slider = Obj(name, parent).AddComponent<Slider>();
        slider.maxValue = max;
        // The new value is discarded; the handler is called with no argument.
        if (onChange != null) slider.onValueChanged.AddListener(v => onChange());
        return slider;
    }

    static Transform FindTransform(string name)
    {
        return Host.Objects().First(o => o.name == name).transform;
    }

    static void Set(object target, string field, object value)
    {
        // The field may be private. An unknown name makes GetField return null and SetValue throw.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    /// <summary>
    /// Gives each engine-typed reference still empty (GameObject, Text, Button, AudioClip, ...) a plain
    /// object of its own named "Component.field", and each such array the size in Sizes.
    /// </summary>
    static void Fill(Component c)
    {
        // The walk climbs from the concrete class up to MonoBehaviour, and DeclaredOnly visits
        // each inherited field once, at its own class.
        for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Only fields that are public or marked SerializeField are filled.
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                // The key uses the concrete class, so an inherited field is looked up in Sizes
                // under the subclass name.
                string name = c.GetType().Name + "." + f.Name;
                object current = f.GetValue(c);
                if (f.FieldType.IsArray)
                {
                    Type element = f.FieldType.GetElementType();
                    // An array is filled only if its element type is an engine reference, it is
                    // still empty and Sizes lists it.
                    if (!IsReference(element) || ((Array)current).Length > 0 || !Sizes.TryGetValue(name, out int size)) continue;
                    // Elements go under a holder named after the field; e.g.
                    // "UIController.AllBottomBars" gets children [0] to [2]. Transform holders sit
                    // at the scene root, every other holder under the component's object.
                    GameObject holder = Obj(name, typeof(Transform).IsAssignableFrom(element) ? null : c.gameObject);
                    Array items = Array.CreateInstance(element, size);
                    for (int i = 0; i < size; i++) items.SetValue(Make(element, name + "[" + i + "]", holder), i);
                    f.SetValue(c, items);
                }
                else if (IsReference(f.FieldType) && !(current is UnityEngine.Object o && o))
                {
                    // Points the scripts move toward stand apart, so they do not move with the mover.
                    f.SetValue(c, Make(f.FieldType, name, typeof(Transform).IsAssignableFrom(f.FieldType) ? null : c.gameObject));
                }
            }
        }
    }

    static bool IsReference(Type t)
    {
        // Only GameObject, AudioClip and components from the engine's own assembly count.
        // Components defined in other assemblies are never created.
        return t == typeof(GameObject) || t == typeof(AudioClip) || (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(GameObject).Assembly);
    }

    static object Make(Type t, string name, GameObject parent)
    {
        // The clip is one sample on one channel at 44100 Hz, not streamed, and no object is made
        // for it.
        if (t == typeof(AudioClip)) return AudioClip.Create(name, 1, 1, 44100, false);
        GameObject go = Obj(name, parent);
        if (t == typeof(GameObject)) return go;
        if (typeof(Transform).IsAssignableFrom(t)) return go.transform;
        return go.GetComponent(t);
    }
}
