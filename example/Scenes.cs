/*
 * Builds the game's scenes from code. Register stores one builder per scene name in
 * SceneManager.builders, and Engine.Load runs a builder with its loading flag set, so nothing made
 * here gets Awake until the builder returns and the active roots are woken. Every object comes
 * from Make, which parents it, places it on the x–z plane and sets it shown or hidden; the
 * builders then add scripts and fill their public fields. In Game Play one GameManager is made
 * first and passed to the stops, buses, doors, drop targets and camera scripts built after it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the five scenes the scripts load, as Unity's scene files would: plain objects carrying the
/// scripts, each inspector field wired as its name says. UI objects hang under "Canvas"; art stays blank.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Has to run before the first SceneManager.LoadScene, since Engine.Load reads builders with
    /// the dictionary indexer and an unregistered name throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        SceneManager.builders["Main Menu"] = MainMenuScene;
        SceneManager.builders["Vehicle Selection"] = VehicleSelectionScene;
        SceneManager.builders["Level Selection"] = LevelSelectionScene;
        SceneManager.builders["Game Play"] = GamePlayScene;
        SceneManager.builders["Game Over"] = GameOverScene;
    }

    /// <summary>
    /// x and z are local to the parent and y is always 0, so a child moves with its parent.
    /// SetActive calls Engine.Wake, which returns at once while a builder runs; an object made with
    /// active false stays unawoken, with its children, until SetActive(true) is called on it later.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, float x = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, 0, z);
        go.SetActive(active);
        return go;
    }

    static TextMeshProUGUI Label(string name, GameObject parent) => Make(name, parent).AddComponent<TextMeshProUGUI>();

    /// <summary>
    /// The dialogue starts hidden, with a Title Text holding the given title and a Content Text
    /// left unset; the GameObject is returned so it fits GameObject fields, and MainMenuScene
    /// reaches the script with GetComponent.
    /// </summary>
    public static GameObject Dialogue(string name, GameObject canvas, string title)
    {
        var dialogue = Make(name, canvas, active: false).AddComponent<SimpleDialogue>();
        dialogue.TitleObj = Make("Title", dialogue.gameObject);
        dialogue.TitleObj.AddComponent<Text>().text = title;
        dialogue.ContentObj = Make("Content", dialogue.gameObject);
        dialogue.ContentObj.AddComponent<Text>();
        return dialogue.gameObject;
    }

    /// <summary>
    /// The box is width along x, 2 high and length along z. The engine counts two boxes as touching
    /// when on every axis their centres are closer than half the summed sizes: a 2 by 5 bus and an
    /// 8 by 8 stop touch along z once under (5 + 8) / 2 = 6.5 apart.
    /// </summary>
    public static GameObject Box(GameObject go, float width, float length)
    {
        go.AddComponent<BoxCollider>().size = new Vector3(width, 2, length);
        return go;
    }

    /// <summary>
    /// Segments are children named "#", all shown at first; with 10 segments, setBarValue(4) leaves
    /// segments 0 to 3 shown.
    /// </summary>
    public static GameObject MakeBar(string name, GameObject parent, int segments)
    {
        var bar = Make(name, parent).AddComponent<PointBar>();
        bar.Bars = new GameObject[segments];
        for (int a = 0; a < segments; a++) bar.Bars[a] = Make("#", bar.gameObject);
        return bar.gameObject;
    }

    /// <summary>
    /// The MainMenu script sits on a root object outside Canvas, so Program.Screen never lists it.
    /// </summary>
    static void MainMenuScene()
    {
        var canvas = Make("Canvas");
        var exit = Dialogue("ExitDialogue", canvas, "Exit the game?");
        exit.GetComponent<SimpleDialogue>().GoBackInterface = Make("Menu", canvas);
        Make("MainMenu").AddComponent<MainMenu>().ExitDialogue = exit;
    }

    static void VehicleSelectionScene()
    {
        var canvas = Make("Canvas");
        var showroom = Make("Showroom");
        var selection = Make("VehicleSelection").AddComponent<VehicleSelection>();
        string[] names = { "CityBus", "Coach", "DoubleDecker" };
        selection.Vehicles = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var data = Make(names[i], showroom, active: i == 0).AddComponent<VehicleData>();
            data.VehicleName = names[i];
            // CityBus gets top speed 0.5, handling 0.8, brake 0.6 and price 0; DoubleDecker gets
            // 0.9, 0.6, 0.8 and 1500 * 2 = 3000. Only CityBus is shown and unlocked at start.
            data.TopSpeed = 0.5f + 0.2f * i;
            data.Handling = 0.8f - 0.1f * i;
            data.Brake = 0.6f + 0.1f * i;
            data.Grip = 0.7f;
            data.Price = 1500 * i;
            data.UnlockOnStart = i == 0;
            data.VehicleLocked = i > 0;
            selection.Vehicles[i] = data.gameObject;
        }
        var detail = Make("VehicleDetail", canvas).AddComponent<VehicleDetail>();
        detail.TopSpeedBar = Make("TopSpeedBar", detail.gameObject);
        detail.HandlingBar = Make("HandlingBar", detail.gameObject);
        detail.BrakeBar = Make("BrakeBar", detail.gameObject);
        detail.GripBar = Make("GripBar", detail.gameObject);
        detail.VehiclePrice = Label("Price", detail.gameObject);
        detail.VehiclePrice.text = "0";
        detail.DetailImage = Make("DetailImage", detail.gameObject);
        var images = detail.DetailImage.AddComponent<ChangeImageOnClick>();
        images.Sprites = new Sprite[3];
        // Program.Screen prints an Image's sprite name. The Image starts on index 0 and
        // ChangeImageOnClick's counter also starts at 0, so the first ChangeImage call shows
        // "Coach picture".
        for (int i = 0; i < 3; i++) images.Sprites[i] = new Sprite { name = names[i] + " picture" };
        detail.DetailImage.AddComponent<Image>().sprite = images.Sprites[0];
        selection.VehicleDetail = detail.gameObject;
        selection.leftButton = Make("LeftArrow", canvas);
        selection.rightButton = Make("RightArrow", canvas);
        selection.TotalCashText = Label("TotalCash", canvas);
        selection.Lock = Make("Lock", canvas, active: false);
        selection.BuyButton = Make("BuyButton", canvas, active: false);
        selection.InsufficentCashDialogue = Dialogue("InsufficientCashDialogue", canvas, "Not enough cash");
        selection.BuyVehicleDialogue = Dialogue("BuyVehicleDialogue", canvas, "Buy this vehicle first");
        // The camera starts 5 units behind the origin, orbiting the Showroom root; the mask 1 << 8
        // = 256 selects layer 8 only.
        var orbit = Make("Camera", z: -5).AddComponent<DragMouseOrbit>();
        orbit.gameObject.AddComponent<Camera>();
        orbit.target = showroom.transform;
        orbit.Layermask = new LayerMask { value = 1 << 8 };
    }

    static void LevelSelectionScene()
    {
        var canvas = Make("Canvas");
        var selection = Make("LevelSelection").AddComponent<LevelSelection>();
        selection.LevelsParent = Make("Levels", canvas);
        selection.Levels = new GameObject[3];
        // Counting from 1 makes each button's LevelNo match its name.
        for (int i = 1; i <= 3; i++)
        {
            var level = Make("Level" + i, selection.LevelsParent);
            level.AddComponent<Level>().LevelNo = i;
            Make("Lock", level);
        }
        selection.Loading = Make("Loading", canvas, active: false);
        selection.LevelLockDiaogue = Dialogue("LevelLockDialogue", canvas, "Level locked");
    }

    /// <summary>
    /// One FuelDialogue is shared by the gas stations of all three levels.
    /// </summary>
    static void GamePlayScene()
    {
        var canvas = Make("Canvas");
        var manager = Make("GameManager").AddComponent<GameManager>();
        manager.MainCamera = Make("MainCamera").AddComponent<Camera>();
        manager.TimeText = Label("Time", canvas);
        manager.PassengersText = Label("Passengers", canvas);
        manager.EarningText = Label("Earning", canvas);
        manager.PickPassengerDialogue = Dialogue("PickPassengerDialogue", canvas, "Pick passengers");
        manager.DropPassengerDialogue = Dialogue("DropPassengerDialogue", canvas, "Drop passengers");
        manager.PassengersFullDialogue = Dialogue("PassengersFullDialogue", canvas, "Not enough seats");
        manager.PauseDialogue = Make("PauseDialogue", canvas, active: false);
        var fuelDialogue = Dialogue("FuelDialogue", canvas, "Buy fuel");
        // Every level and bus is made inactive, so its boxes take no part in triggers and its
        // scripts get no Awake until one is activated.
        manager.Levels = new[] { MakeLevel(1, manager, fuelDialogue), MakeLevel(2, manager, fuelDialogue), MakeLevel(3, manager, fuelDialogue) };
        manager.Vehicles = new[] { MakeBus(1, manager), MakeBus(2, manager), MakeBus(3, manager) };

        // The economy labels hang under GameEconomy, which is under Canvas, so Screen shows them
        // indented beneath it.
        var economy = Make("GameEconomy", canvas).AddComponent<GameEconomy>();
        economy.EarningText = Label("Cash", economy.gameObject);
        economy.GoldText = Label("Gold", economy.gameObject);
        economy.PointsText = Label("Points", economy.gameObject);
        economy.StarText = Label("Stars", economy.gameObject);
        var fuel = Make("FuelManager").AddComponent<FuelManager>();
        fuel.gameEconomy = economy;
        fuel.FuelBar = MakeBar("FuelBar", canvas, 10);
        fuel.TankFullDialogue = Dialogue("TankFullDialogue", canvas, "Tank full");
        fuel.InsufficientCashDialogue = Dialogue("InsufficientCashDialogue", canvas, "Not enough cash");
        fuel.InsufficientGoldDialogue = Dialogue("InsufficientGoldDialogue", canvas, "Not enough gold");

        var carCamera = Make("CarCamera");
        carCamera.AddComponent<Camera>();
        var switchCamera = carCamera.AddComponent<SwitchCamera>();
        switchCamera.gameManager = manager;
        switchCamera.CamScript = carCamera.AddComponent<RCC_Camera>();
        var miniMap = Make("MiniMap").AddComponent<MiniMapScript>();
        miniMap.gameManager = manager;
        miniMap.miniMap = miniMap.gameObject.AddComponent<bl_MiniMap>();

        var controls = Make("SettingControls").AddComponent<SettingControls>();
        controls.mobileButton = Make("MobileButtons").AddComponent<RCC_MobileButtons>();
        controls.SteeringControls = Make("SteeringControls", canvas);
        controls.SteeringRace = Button("Race", controls.SteeringControls);
        controls.SteeringBreak = Button("Brake", controls.SteeringControls);
        controls.SteeringWheel = Make("SteeringWheel", controls.SteeringControls).AddComponent<RCC_UISteeringWheelController>();
        controls.TiltControls = Make("TiltControls", canvas, active: false);
        controls.TiltRace = Button("Race", controls.TiltControls);
        controls.TiltBreak = Button("Brake", controls.TiltControls);
        controls.ArrowControls = Make("ArrowControls", canvas, active: false);
        controls.ArrowRace = Button("Race", controls.ArrowControls);
        controls.ArrowBreak = Button("Brake", controls.ArrowControls);
        controls.TurnLeft = Button("Left", controls.ArrowControls);
        controls.TurnRight = Button("Right", controls.ArrowControls);
    }

    /// <summary>
    /// Several buttons are named Race and Brake, and Program.Find returns the first object of a
    /// name in creation order, so the argument Race reaches the steering panel's button.
    /// </summary>
    static RCC_UIController Button(string name, GameObject panel) => Make(name, panel).AddComponent<RCC_UIController>();

    /// <summary>
    /// Level n: a start point at z -10, a pickup stop at z 30 with n + 2 passengers, a drop-off stop at z 60 with its target,
    /// a drop point and a gas station at z 90. It clears at 400 n earnings or 3 n delivered passengers.
    /// </summary>
    public static GameObject MakeLevel(int n, GameManager manager, GameObject fuelDialogue)
    {
        // Worked for n = 2: 180 seconds, clears at 800 earnings or 6 passengers, with 4 passengers
        // at x 3.5 and z 30, 30.7, 31.4 and 32.1.
        var level = Make("Level" + n, active: false).AddComponent<GameLevel>();
        level.StartPoint = Make("StartPoint" + n, level.gameObject, 0, -10);
        level.levelTotalTime = 60 + 60 * n;
        level.levelClearEarning = 400 * n;
        level.levelClearPassenger = 3 * n;
        var pickup = MakeStop("PickupStop" + n, level.gameObject, 30, manager, BusStop.StopType.Pickup);
        pickup.Passengers = new GameObject[n + 2];
        // At x 3.5 each passenger overlaps the pickup stop, since 3.5 < (8 + 0.5) / 2 = 4.25;
        // passengers are 0.7 apart along z, more than their 0.5 size, so they never touch each
        // other.
        for (int i = 0; i < n + 2; i++) pickup.Passengers[i] = MakePassenger("Passenger" + n + "." + (i + 1), level.gameObject, 3.5f, 30 + 0.7f * i);
        var dropOff = MakeStop("DropOffStop" + n, level.gameObject, 60, manager, BusStop.StopType.DropOff);
        dropOff.Passengers = new GameObject[0];
        // At x 4.5 the target just misses the stop's box, since 4.5 is not less than (8 + 1) / 2 =
        // 4.5.
        dropOff.DropOffTarget = Box(Make("DropOffTarget" + n, level.gameObject, 4.5f, 60), 1, 1);
        dropOff.DropOffTarget.AddComponent<DropTarget>().gameManager = manager;
        Box(Make("DropPoint" + n, level.gameObject, -10, 60), 1, 1).AddComponent<DropPoint>().BusStop = dropOff.gameObject;
        Box(Make("GasStation" + n, level.gameObject, 0, 90), 8, 8).AddComponent<GasStation>().FuelDialogue = fuelDialogue;
        return level.gameObject;
    }

    static BusStop MakeStop(string name, GameObject level, float z, GameManager manager, BusStop.StopType type)
    {
        var stop = Box(Make(name, level, 0, z), 8, 8).AddComponent<BusStop>();
        stop.tag = "BusStop";
        stop.stop = type;
        stop.gameManager = manager;
        return stop;
    }

    public static GameObject MakePassenger(string name, GameObject parent, float x, float z)
    {
        var passenger = Box(Make(name, parent, x, z), 0.5f, 0.5f);
        passenger.tag = "Passenger";
        passenger.AddComponent<Animation>();
        passenger.AddComponent<Passenger>();
        return passenger;
    }

    /// <summary>Bus n has n + 2 seats, Door1 on its right, Door2 on its left and three cameras.</summary>
    public static GameObject MakeBus(int n, GameManager manager)
    {
        // The doors at x ±1.6 with 1 by 1 boxes just clear the 2-wide body, since 1.6 is not under
        // (2 + 1) / 2 = 1.5, so a door never triggers against its own bus.
        var bus = Box(Make("Bus" + n, active: false), 2, 5).AddComponent<Bus>();
        bus.tag = "Bus";
        bus.gameObject.AddComponent<RCC_CarControllerV3>();
        bus.gameManager = manager;
        // Bus n's n + 2 seats match level n's n + 2 waiting passengers.
        bus.NoOfSeats = n + 2;
        bus.Door1 = Box(Make("Door1", bus.gameObject, 1.6f), 1, 1);
        bus.Door2 = Box(Make("Door2", bus.gameObject, -1.6f), 1, 1);
        bus.Door1.AddComponent<Door>().GameManagerScript = manager;
        bus.Door2.AddComponent<Door>().GameManagerScript = manager;
        bus.Cameras = new GameObject[3];
        for (int i = 0; i < 3; i++) bus.Cameras[i] = Make("BusCamera" + (i + 1), bus.gameObject, active: i == 0);
        return bus.gameObject;
    }

    static void GameOverScene()
    {
        var canvas = Make("Canvas");
        var gameOver = Make("GameOver").AddComponent<GameOver>();
        // Both result panels start hidden; the sounds sit outside Canvas, so Screen never shows
        // them.
        gameOver.LevelCleared = Make("LevelCleared", canvas, active: false);
        gameOver.LevelFailed = Make("LevelFailed", canvas, active: false);
        gameOver.LevelCompleteSound = Make("LevelCompleteSound").AddComponent<AudioSource>();
        gameOver.LevelFailSound = Make("LevelFailSound").AddComponent<AudioSource>();
    }
}
