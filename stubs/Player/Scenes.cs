// Stand-in for the game's Unity scenes: each is built in code from plain objects (no art, models
// or sound), with the game's scripts placed and wired and the objects they look up by name.
using CompleteProject;
using EVP;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Environment Selection", EnvironmentSelection);
        Engine.AddScene("BusSelection", () => SelectionMenus(true));
        Engine.AddScene("Level1", Level1);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
    {
        // Scenes are built inside Engine.Flush while its building flag is set, so these scripts
        // get Awake and OnEnable from its pass over the active roots after the whole build; in a
        // running Unity game, AddComponent on an active object sends Awake at once.
        GameObject g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, 0, z);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    // What every scene has: the click sound and the ads object.
    static void Common()
    {
        Add<AudioSource>("buttonclick");
        Add<AdsCalling>("Ads").gameObject.AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void MainMenu()
    {
        BusSelectionScriptNew buses = SelectionMenus(false);
        MainMenuScriptNew menu = Add<MainMenuScriptNew>("Menu");
        menu.gameObject.AddComponent<LevelSelectionScriptScroll>();
        menu.MainMenuButtons = buses.MainSelectionMenu;
        menu.CarSelectionMenu = buses.CarSelectionMenu;
        menu.RateUsDialog = Obj("RateUsDialog");
        menu.ExitDialog = Obj("ExitDialog");
        MainMenuAnimationScript background = Add<MainMenuAnimationScript>("MenuBackground");
        background.img1 = Obj("img1", background.gameObject);
        background.img2 = Obj("img2", background.gameObject);
        background.img3 = Obj("img3", background.gameObject);
        background.img4 = Obj("img4", background.gameObject);
    }

    static void EnvironmentSelection()
    {
        Common();
        Add<EnvironmentHandler>("EnvironmentSelection");
    }

    // The bus and level selection menus, shared by MainMenu and BusSelection.
    static BusSelectionScriptNew SelectionMenus(bool carSelectionOpen)
    {
        Common();
        Add<Purchaser>("IAP");
        Add<Image>("Loading").enabled = false;
        GameObject cars = Obj("CarSelectionMenu", null, carSelectionOpen);
        BusSelectionScriptNew buses = cars.AddComponent<BusSelectionScriptNew>();
        buses.CarSelectionMenu = cars;
        buses.MainSelectionMenu = Obj("MainMenuButtons", null, !carSelectionOpen);
        buses.cashText = Add<Text>("CashText", cars);
        buses.BusPriceText = Add<Text>("BusPriceText", cars);
        buses.BuyButton = Obj("BuyButton", cars, false);
        buses.Locked = Obj("Locked", cars, false);
        buses.BuyDialog = Obj("BuyDialog", cars, false);
        buses.NotEnoughCashDialog = Obj("NotEnoughCashDialog", cars, false);
        buses.VideoButton = Obj("VideoButton", cars);
        Add<buttonRotate>("VideoIcon", buses.VideoButton);
        buses.unlockAll = Obj("UnlockAllButton", cars);
        buses.busPrices = new int[15];
        buses.Cars = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            buses.busPrices[i] = 500 * i;
            buses.Cars[i] = Add<BusRotation>("ShowroomBus" + (i + 1), cars, i == 0).gameObject;
        }
        GameObject levels = Obj("LevelSelectionMenu", null, false);
        LevelSelectionScript levelSelection = levels.AddComponent<LevelSelectionScript>();
        levelSelection.enabled = false;
        levelSelection.LevelSelectionMenu = levels;
        levelSelection.CarSelectionMenu = cars;
        buses.LevelSelectionMenu = levels;
        GameObject locks = Obj("Locks", levels);
        for (int i = 1; i <= 10; i++)
            Obj("Lock" + i, locks);
        return buses;
    }

    static void Level1()
    {
        Common();
        AudioSource music = Add<AudioSource>("GPSound");
        music.Play();
        Add<AudioSource>("LevelFailsound");
        Add<AudioSource>("LevelCompleteSound");
        Add<Text>("LevelEnd").text = "Park the bus";

        GameObject cars = Obj("Cars");
        VehicleController[] vehicles = new VehicleController[15];
        for (int i = 0; i < 15; i++)
        {
            // Rigidbody here only holds isKinematic and nothing simulates physics, so each bus
            // stays where it is put, Bus1 at x 0 and Bus15 at x 70, where a Unity Rigidbody would
            // fall under gravity.
            GameObject bus = Obj("Bus" + (i + 1), cars, true, 5 * i);
            bus.tag = "Player";
            bus.AddComponent<Rigidbody>();
            bus.AddComponent<BoxCollider>();
            vehicles[i] = bus.AddComponent<VehicleController>();
        }
        vehicles[0].gameObject.AddComponent<CollisionDetection>();
        Add<VehicleManager>("VehicleManager").vehicles = vehicles;
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<VehicleCameraController>().target = cars.transform.GetChild(0);
        GameObject parkingCamera = Obj("ParkingCamera", null, false);
        parkingCamera.AddComponent<Camera>();
        VehicleNitro nitro = Add<VehicleNitro>("VehicleInput");
        nitro.gameObject.AddComponent<VehicleStandardInput>();
        nitro.NitroEffect = Obj("NitroEffect", nitro.gameObject, false);

        // Ten levels, each with its parking spot and checkpoint, and where the cars start.
        SceneManagetScript manager = Add<SceneManagetScript>("SceneManager");
        manager.Mycars = cars;
        manager.leveltext = Add<Text>("LevelText");
        manager.levels = new GameObject[10];
        manager.CarsPos = new Transform[10];
        GameObject levels = Obj("Levels");
        Image parkingImage = Add<Image>("ParkingImage", null, false);
        for (int n = 1; n <= 10; n++)
        {
            GameObject level = manager.levels[n - 1] = Obj("Level" + n, levels, true, 0, 1000 * n);
            manager.CarsPos[n - 1] = Obj("CarsPosition", level).transform;
            GameObject spot = Obj("FinalPosition", level, true, 20, 300);
            spot.AddComponent<BoxCollider>();
            FinalPositionScript parking = spot.AddComponent<FinalPositionScript>();
            parking.parkingImage = parkingImage;
            parking.MainCamera = camera;
            parking.ParkingCamera = parkingCamera;
            parking.Buses = new GameObject[4];
            Obj("arrow", spot);
            parking.Characters = Obj("Characters", spot, false);
            GameObject passenger = Obj("Passenger", parking.Characters, true, 10);
            passenger.AddComponent<splineMove>().enabled = false;
            passenger.AddComponent<Animator>();
            passenger.AddComponent<BoxCollider>();
            passenger.AddComponent<PassengerScript>();
            GameObject checkpoint = Obj("Checkpoint", level, true, 0, 150);
            checkpoint.AddComponent<BoxCollider>();
            checkpoint.AddComponent<ReviveScript>();
            Obj("Marker", checkpoint);
        }

        // The level's dialogs, timer and buttons.
        GameplayScript gameplay = Add<GameplayScript>("Gameplay");
        gameplay.GameButtons = new[] { Obj("LeftButton"), Obj("RightButton"), Obj("SteeringWheel"), Obj("PauseButton"), Obj("NitroButton") };
        gameplay.TimeText = Add<Text>("TimeText");
        gameplay.LevelTime = 120;
        gameplay.GameCompleteDialog = Add<GameCompleteScript>("GameCompleteDialog", null, false).gameObject;
        gameplay.RewardText = Add<Text>("RewardText", gameplay.GameCompleteDialog);
        GameFailScript fail = Add<GameFailScript>("GameFailDialog", null, false);
        fail.revivebtn = Obj("ReviveButton", fail.gameObject);
        gameplay.GameFailDialog = fail.gameObject;
        gameplay.pausedialouge = Add<PauseMenuScript>("PauseDialog", null, false).gameObject;
        gameplay.nitrobuttonsound = Add<AudioSource>("NitroSound");
        ObjectiveDialogScript objective = Add<ObjectiveDialogScript>("ObjectiveDialog");
        objective.ObjectiveDialog = objective.gameObject;

        // Leaving the bus on foot, the challan and the dance.
        ExitCarScript exit = Add<ExitCarScript>("ExitCar");
        GameObject player = exit.player = exit.playerCom = Obj("PlayerCharacter", null, false);
        exit.PlayerAnimator = Add<Animator>("PlayerAnimator", player).gameObject;
        Obj("Harry", exit.PlayerAnimator);
        exit.joystick = exit.MyJoystick = Obj("Joystick", null, false);
        exit.exitCarButton = Obj("ExitCarButton");
        exit.speedmeter = Obj("Speedometer");
        exit.DancerAnimator = new RuntimeAnimatorController();
        exit.FakePoliceMan = Obj("FakePoliceMan", null, false);
        exit.GPsound = music;
        exit.Dancesound = Add<AudioSource>("DanceSound");
        exit.Dancesound.enabled = false;
        exit.DanceDialog = Obj("DanceDialog", null, false);
        exit.playerPos1 = Obj("PlayerPosition1", vehicles[0].gameObject, true, 2).transform;
        exit.playerPos2 = Obj("PlayerPosition2", vehicles[1].gameObject, true, 2).transform;
        exit.playerPos3 = Obj("PlayerPosition3", vehicles[2].gameObject, true, 2).transform;
        exit.playerPos4 = Obj("PlayerPosition4", vehicles[3].gameObject, true, 2).transform;
        exit.carKinematic1 = vehicles[0].GetComponent<Rigidbody>();
        exit.carKinematic2 = vehicles[1].GetComponent<Rigidbody>();
        exit.carKinematic3 = vehicles[2].GetComponent<Rigidbody>();
        exit.carKinematic4 = vehicles[3].GetComponent<Rigidbody>();
        ChallanPositionScript challan = player.AddComponent<ChallanPositionScript>();
        challan.challanobjectivetext = Obj("ChallanObjective");
        challan.challandialouge = Obj("ChallanDialog", null, false);
        Animator challanPassenger = Add<Animator>("ChallanPassenger", null, false);
        challanPassenger.enabled = false;
        challan.passengercharacter = challanPassenger.gameObject;
        challan.parkingpath = Obj("ParkingPath");
        GameObject challanPoint = Obj("ChallanPoint", null, true, 50, 50);
        challanPoint.tag = "challan";
        challanPoint.AddComponent<BoxCollider>();

        // Traffic, and what moves or blinks on its own.
        GameObject traffic = Obj("TrafficCar", null, true, -20, 100);
        traffic.tag = "trafficstop";
        traffic.AddComponent<splineMove>();
        BoxCollider trafficCollider = traffic.AddComponent<BoxCollider>();
        trafficCollider.enabled = false;
        TrafficStop wheels = traffic.AddComponent<TrafficStop>();
        wheels.wheels = new Transform[4];
        for (int i = 0; i < 4; i++)
            wheels.wheels[i] = Obj("Wheel" + (i + 1), traffic).transform;
        Add<carsstop>("TrafficSignal").gameObject.AddComponent<BoxCollider>();
        Add<EnableTrafficColliders>("TrafficColliders").trafficCars = new[] { trafficCollider };
        Add<CarPointerScript>("Pointer");
        Add<rotarRotation>("Rotor");
        LensFlayerHandlerScript police = Add<LensFlayerHandlerScript>("PoliceCar");
        police.car1BL = Add<LensFlare>("BlueLight", police.gameObject);
        police.car1RL = Add<LensFlare>("RedLight", police.gameObject);
        FlameAnimation flame = Add<FlameAnimation>("Flame");
        flame.Flame = flame.gameObject.AddComponent<Image>();
        flame.Flame.enabled = false;
        flame.flame1 = new Sprite { name = "flame1" };
        flame.flame2 = new Sprite { name = "flame2" };
        flame.flame3 = new Sprite { name = "flame3" };
        flame.flame4 = new Sprite { name = "flame4" };
    }
}
