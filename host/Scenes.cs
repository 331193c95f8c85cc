/*
 * Builds each scene in code when the engine loads it: Register adds the builders in build order,
 * so Splash is index 0, MainMenu 1, Game 2 and Loader 3. Each builder creates named objects
 * through Obj, Add and Body, then sets the scripts' fields to those objects. Button and Wire give
 * an object both a Button and a Handlers whose click is the bound script method; Host's press
 * needs both. Names repeat across levels, so Engine.Find returns whichever copy is active. Root
 * objects that start inactive are not woken by the engine after the build.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes in build order, each laid out as its editor scene holds it: every script on an
/// object, the fields it reads set, and each button wired to the handler the scene calls.
/// </summary>
static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Splash", () => Add<VALVOBEX_SplashScreen>("SplashScreen").WaitTime = 3);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Game", Game);
        // The Loader scene holds a single object, Keeper, carrying DontDestroyMeOnLoad.
        Engine.AddScene("Loader", () => Add<DontDestroyMeOnLoad>("Keeper"));
    }

    static void MainMenu()
    {
        var ui = Add<MainMenuUI>("MainMenu");
        ui.gameObject.AddComponent<Animator>();
        ui.menu = Obj("Menu", ui.gameObject);
        // Only Menu starts active, so a button on the other panels, such as NoExit, cannot be
        // pressed until the script shows its panel.
        ui.level = Obj("LevelPanel", ui.gameObject, false);
        ui.exit = Obj("ExitPanel", ui.gameObject, false);
        ui.rateus = Obj("RateUsPanel", ui.gameObject, false);
        ui.help = Obj("HelpPanel", ui.gameObject, false);
        // Each button is named after the MainMenuUI method it calls. A name with no parameterless
        // void method of that name makes CreateDelegate throw ArgumentException while the scene is
        // being built.
        Buttons(ui, ui.menu, "Play", "MoreFun", "RateUs", "RemoveAdsUp", "Restore", "Help", "Settings", "Exit");
        Buttons(ui, ui.help, "CloseHelp");
        Buttons(ui, ui.exit, "Exitok", "NoExit");
        Buttons(ui, ui.rateus, "RateUsNow", "RateUsLater");
        Buttons(ui, ui.level, "CloseLevelSelection");

        var selection = ui.level.AddComponent<LevelSelection>();
        selection.lockSprite = new Sprite { name = "Lock" };
        selection.loading = Obj("Loading", ui.level, false);
        selection.logo = Obj("Logo", ui.level);
        for (int i = 1; i <= 11; i++)
        {
            // Level i calls the selection method "level" + i + "a", for example Level3 calls
            // level3a. The buttons go into selectionButtons in order, so Level1 comes first.
            var button = Button("Level" + i, ui.level, Handler(selection, "level" + i + "a"));
            // All eleven children are named "Image", so "show Image" prints only the first active
            // one.
            Add<Image>("Image", button.gameObject).sprite = new Sprite { name = "Level" + i };
            selection.selectionButtons.Add(button);
        }
    }

    /// <summary>
    /// Eleven levels under LevelManager, each with its PlayerCar, TrafficCar, P2 area and the over
    /// and tarren objects; the panels, timer, music and buttons are shared by the cars.
    /// </summary>
    static void Game()
    {
        // Tagged MainCamera and given both camera scripts; RCCCamManager enables one of them
        // according to useOrbitCamera.
        var camera = Obj("MainCamera", tag: "MainCamera");
        camera.AddComponent<RCCCarCamera>();
        camera.AddComponent<RCCCamManager>();
        camera.AddComponent<RCCCameraOrbit>();
        var ui = Obj("Canvas");
        var complete = Obj("LevelComplete", ui, false);
        var gameComplete = Obj("GameComplete", ui, false);
        var failed = Obj("LevelFailed", ui, false);
        var pause = Obj("PausePanel", ui, false);
        // Next sits under the inactive LevelComplete panel, so it can be pressed only once that
        // panel is shown.
        var next = Obj("Next", complete);
        var timer = Add<Text>("Timer", ui);
        var music = Add<AudioSource>("Music");
        var fader = Add<Fader>("Fader", ui);
        fader.overlay = Add<Image>("Overlay", ui);
        // The overlay starts fully transparent; Fader changes only its alpha.
        fader.overlay.color = new Color(0, 0, 0, 0);

        var manager = Add<LevelManager>("LevelManager");
        manager.Truck = Obj("Truck", active: false);
        manager.stop_parts = new[] { Obj("StopPart1"), Obj("StopPart2") };
        // Index i holds level i + 1 in every array here, so there are eleven of each.
        manager.storyBoard = new GameObject[11];
        var levels = new GameObject[11];
        var cars = new parking[11];
        for (int i = 0; i < 11; i++)
        {
            // Every level starts inactive. Since all eleven cars are named PlayerCar, Find reaches
            // the car of whichever level is active.
            levels[i] = Obj("Level" + (i + 1), manager.gameObject, false);
            manager.Levels.Add(levels[i]);
            manager.storyBoard[i] = Obj("Story" + (i + 1), ui, false);
            // Each story panel's Close button calls the same manager.closeObjective.
            Button("Close", manager.storyBoard[i], manager.closeObjective);
            var car = Body("PlayerCar", levels[i], "PlayerCar");
            car.AddComponent<Rigidbody>();
            // The eleven parking scripts share one set of panels, timer text and music source, and
            // each starts with timever 120.
            cars[i] = car.AddComponent<parking>();
            cars[i].levelcomplete = complete;
            cars[i].gamecomplete = gameComplete;
            cars[i].levelfailed = failed;
            cars[i].pause = pause;
            cars[i].btnNext = next;
            cars[i].timetext = timer;
            cars[i].bg = music;
            cars[i].timever = 120;
            Body("TrafficCar", levels[i], "TrafficCar");
            // P2 is an untagged trigger; Over and Tarren are triggers tagged over and tarren,
            // which the trigger messages of Touch can tell apart.
            Body("P2", levels[i], trigger: true);
            Body("Over", levels[i], "over", true);
            Body("Tarren", levels[i], "tarren", true);
        }
        // These shared buttons are bound to the first level's parking script; the other ten cars
        // get no buttons of their own.
        Wire(next, cars[0].NextLevel);
        Button("Pause", ui, cars[0].Pausebtn);
        Button("Resume", pause, cars[0].resume);
        Button("Retry", ui, cars[0].Retry);
        Button("Menu", ui, cars[0].MenuBtn);

        var tutorial = Add<GameTutorial>("Tutorial", levels[0]);
        var steps = new[] { "MainPanel", "RacePanel", "LeftPanel", "RightPanel", "BackPanel" };
        tutorial.Inst = new GameObject[steps.Length];
        for (int i = 0; i < steps.Length; i++)
        {
            tutorial.Inst[i] = Obj("Instruction" + (i + 1), ui, false);
            // Instruction i+1 holds the button named after the GameTutorial method steps[i], for
            // example Instruction2 holds RacePanel.
            Button(steps[i], tutorial.Inst[i], Handler(tutorial, steps[i]));
        }
        tutorial.MsgPanel = Obj("MsgPanel", ui, false);
        // FindChild needs the P2 made in the loop above; without it, .gameObject would throw while
        // the scene builds.
        tutorial.p2 = levels[0].transform.FindChild("P2").gameObject;
        tutorial.pp = cars[0];

        var start = Add<GameStart>("GameStart", levels[9]);
        start.screen = Obj("StartScreen", ui, false);
        Button("Start", start.screen, start.start);
        // Runs last, because it reads the levels and cars arrays that the loop filled.
        Vehicles(levels, cars, camera);
    }

    /// <summary>
    /// The vehicles and props: excavator (level 3), dump truck and belt (4), car parking (5), truck
    /// load (6), walker and lion (8), road and plane (9).
    /// </summary>
    static void Vehicles(GameObject[] levels, parking[] cars, GameObject camera)
    {
        var excavator = Add<ExcavatorControls>("Excavator", levels[2]);
        excavator.Sound = Obj("ExcavatorSound", levels[2], false);
        excavator.SnowParticle = Obj("SnowParticle", levels[2], false);
        excavator.SnowObject = Obj("BucketSnow", levels[2], false);
        // The four levers share one sound object, and each passes its own name to SetTrigger.
        excavator.Body = Lever("Body", levels[2], excavator.Sound);
        excavator.Elbow = Lever("Elbow", levels[2], excavator.Sound);
        excavator.Arm = Lever("Arm", levels[2], excavator.Sound);
        excavator.Hand = Lever("Hand", levels[2], excavator.Sound);
        excavator.Body_T = Obj("BodyPart", excavator.gameObject).transform;
        excavator.Elbow_T = Obj("ElbowPart", excavator.gameObject).transform;
        excavator.Arm_T = Obj("ArmPart", excavator.gameObject).transform;
        excavator.Hand_T = Obj("HandPart", excavator.gameObject).transform;
        excavator.minBody = -90; excavator.maxBody = 90;
        excavator.minElbow = -30; excavator.maxElbow = 30;
        excavator.minArm = -40; excavator.maxArm = 40;
        excavator.minHand = -80; excavator.maxHand = 20;
        // Lift_Object is the bucket snow made above, so that object must exist before this line.
        var bucket = Body("Bucket", levels[2], trigger: true).AddComponent<ObjectControl>();
        bucket.Lift_Object = excavator.SnowObject;
        bucket.Snow = Body("Snow", levels[2], "Snow", true).transform;
        bucket.Parent = excavator.Hand_T;
        Body("FinishPoint", levels[2], "FinishPoint", true);
        var view = Add<CameraControl>("CameraButton", levels[2]);
        view.Camera = camera;
        view.Target = excavator.transform;
        view.CamSprite = new[] { new Sprite { name = "CarView" }, new Sprite { name = "OrbitView" } };
        view.CameraBtn = view.gameObject.AddComponent<Image>();
        view.CameraBtn.sprite = view.CamSprite[0];
        // The button lives on the CameraButton object itself, so "press CameraButton" calls
        // CamToggle.
        Wire(view.gameObject, view.CamToggle);
        Body("SnowLoad", levels[2]).AddComponent<SnowCheck>();
        Body("Ground", levels[2], "Ground");
        Body("DropPoint", levels[2], "DropPoint");

        var truck = Add<TruckControls>("DumpTruck", levels[3]);
        truck.Sound = Obj("TruckSound", levels[3], false);
        truck.Trailer = Lever("Trailer", levels[3], truck.Sound);
        truck.Door = Lever("Door", levels[3], truck.Sound);
        truck.Trailer_T = Obj("TrailerPart", truck.gameObject).transform;
        truck.Door_T = Obj("DoorPart", truck.gameObject).transform;
        // Both ranges end at 0: the trailer runs from -45 to 0, the door from -90 to 0.
        truck.minTrailer = -45; truck.maxTrailer = 0;
        truck.minDoor = -90; truck.maxDoor = 0;
        truck.TruckSnow1 = Obj("TruckSnow1", truck.gameObject);
        truck.TruckSnow2 = Obj("TruckSnow2", truck.gameObject, false);
        var belt = Add<MoveTextureUV>("Belt", levels[3]);
        // "show Belt" prints this material with its mainTextureOffset through Host.Format.
        belt.gameObject.AddComponent<Renderer>().material = new Material { name = "Belt" };
        // Move has no click, so "press Move" only steps a frame; "drag Move" and "release Move"
        // call the belt's Down and Up.
        var hold = Button("Move", levels[3], null).GetComponent<Handlers>();
        hold.down = belt.Down;
        hold.up = belt.Up;

        // Added to the same object as level 5's parking script. The pairs start opposite: Car1 is
        // hidden while its dummy shows, and Car2 shows while its dummy is hidden.
        var parker = cars[4].gameObject.AddComponent<carparking>();
        parker.car1 = Obj("Car1", levels[4], false);
        parker.car1dummy = Obj("Car1Dummy", levels[4]);
        parker.car2 = Obj("Car2", levels[4]);
        parker.car2dummy = Obj("Car2Dummy", levels[4], false);
        parker.finish = Obj("Finish", levels[4], false);
        // Level 6 has a P1 too; Find returns the one in the active level.
        Body("P1", levels[4], trigger: true);

        var load = cars[5].gameObject.AddComponent<truckload>();
        load.truck = cars[5].gameObject;
        load.machine = Obj("Machine", levels[5]);
        load.machine.AddComponent<Rigidbody>().isKinematic = true;
        load.parking = Obj("ParkingArea", levels[5]);
        // Tagged Maker, inactive, and placed 50 along z.
        load.look = Obj("Look", levels[5], false, "Maker");
        load.look.transform.position = new Vector3(0, 0, 50);
        load.arrow = Obj("Arrow", levels[5]);
        Body("P1", levels[5], trigger: true);

        Walker<CharacterMovement>("Walker", levels[7], new Vector3(100, 0, 0));
        // The two walkers stand 100 apart, so their wall boxes, 12 across, cannot meet.
        var lion = Walker<charterscript1>("Lion", levels[7], new Vector3(200, 0, 0));
        // Engine.Asset keeps the prefab out of the object list, so Find never returns it and a
        // scene load does not remove it.
        lion.prefab = Engine.Asset("LionRagdoll");
        lion.park = cars[7];

        Body("Road", levels[8], "Road").AddComponent<Renderer>().material = new Material { name = "Road" };
        Body("RoadBreaker", levels[8], trigger: true).AddComponent<Roadbreak>().roadbreak = new Material { name = "BrokenRoad" };
        var plane = Body("Plane", levels[8]);
        plane.AddComponent<Rigidbody>();
        plane.AddComponent<planestop>();
        plane.AddComponent<lookat>();
        plane.AddComponent<planecrash>();
        Body("planestopcolider", levels[8], trigger: true);
        Add<Rotate>("Propeller", levels[8]);
        var tower = Add<TargetLookAt>("Tower", levels[8]);
        tower.transform.position = new Vector3(10, 0, 0);
        tower.target = plane.transform;
    }

    /// <summary>A slider whose ControlsResetter sets the part's flag on pointer down and resets on pointer up.</summary>
    static Slider Lever(string part, GameObject parent, GameObject sound)
    {
        var slider = Add<Slider>(part, parent);
        // Starts at 0.5. "drag Body 0.8" sets the value, then pointer down calls
        // SetTrigger("Body"); "release Body" calls ResetSlider.
        slider.value = 0.5f;
        var resetter = slider.gameObject.AddComponent<ControlsResetter>();
        resetter.VehicleSFX = sound;
        var pointer = slider.gameObject.AddComponent<Handlers>();
        pointer.down = () => resetter.SetTrigger(part);
        pointer.up = resetter.ResetSlider;
        return slider;
    }

    /// <summary>A character with its controller at the given place, walled in on four sides for its ray.</summary>
    static T Walker<T>(string name, GameObject level, Vector3 at) where T : Component, new()
    {
        var walls = Obj(name + "Walls", level);
        for (int i = 0; i < 4; i++)
        {
            var wall = Obj(name + "Wall", walls);
            // For the Walker at (100,0,0), the walls stand at x 106 and 94 (i 0 and 1) and at z 6
            // and -6 (i 2 and 3).
            var offset = new Vector3(i == 0 ? 6 : i == 1 ? -6 : 0, 0, i == 2 ? 6 : i == 3 ? -6 : 0);
            wall.transform.position = at + offset;
            // Walls across x are thin in x and 14 long in z, and the z walls the reverse, so the
            // four close a square.
            wall.AddComponent<Collider>().size = i < 2 ? new Vector3(1, 10, 14) : new Vector3(14, 10, 1);
        }
        var go = Obj(name, level);
        go.transform.position = at;
        go.AddComponent<CharacterController>();
        return go.AddComponent<T>();
    }

    /// <summary>An object with a box collider.</summary>
    static GameObject Body(string name, GameObject parent, string tag = "Untagged", bool trigger = false)
    {
        var go = Obj(name, parent, true, tag);
        go.AddComponent<Collider>().isTrigger = trigger;
        return go;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // With no parent the object stays a root, which the next scene load removes unless it is
        // kept.
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        // Set last, after parenting, so the object's state in the hierarchy takes its parent into
        // account.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Action Handler(object target, string method)
    {
        // Binds a parameterless void instance method by its exact name, and throws
        // ArgumentException when there is none.
        return (Action)Delegate.CreateDelegate(typeof(Action), target, method);
    }

    static Button Wire(GameObject go, Action click)
    {
        go.AddComponent<Handlers>().click = click;
        return go.AddComponent<Button>();
    }

    static Button Button(string name, GameObject parent, Action click)
    {
        // The button object is always created active; whether it can be pressed depends on its
        // parent.
        return Wire(Obj(name, parent), click);
    }

    /// <summary>A button for each named handler of target, named after it.</summary>
    static void Buttons(object target, GameObject parent, params string[] handlers)
    {
        foreach (var handler in handlers) Button(handler, parent, Handler(target, handler));
    }
}
