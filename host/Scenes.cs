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
        Engine.AddScene("Loader", () => Add<DontDestroyMeOnLoad>("Keeper"));
    }

    static void MainMenu()
    {
        var ui = Add<MainMenuUI>("MainMenu");
        ui.gameObject.AddComponent<Animator>();
        ui.menu = Obj("Menu", ui.gameObject);
        ui.level = Obj("LevelPanel", ui.gameObject, false);
        ui.exit = Obj("ExitPanel", ui.gameObject, false);
        ui.rateus = Obj("RateUsPanel", ui.gameObject, false);
        ui.help = Obj("HelpPanel", ui.gameObject, false);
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
            var button = Button("Level" + i, ui.level, Handler(selection, "level" + i + "a"));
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
        var camera = Obj("MainCamera", tag: "MainCamera");
        camera.AddComponent<RCCCarCamera>();
        camera.AddComponent<RCCCamManager>();
        camera.AddComponent<RCCCameraOrbit>();
        var ui = Obj("Canvas");
        var complete = Obj("LevelComplete", ui, false);
        var gameComplete = Obj("GameComplete", ui, false);
        var failed = Obj("LevelFailed", ui, false);
        var pause = Obj("PausePanel", ui, false);
        var next = Obj("Next", complete);
        var timer = Add<Text>("Timer", ui);
        var music = Add<AudioSource>("Music");
        var fader = Add<Fader>("Fader", ui);
        fader.overlay = Add<Image>("Overlay", ui);
        fader.overlay.color = new Color(0, 0, 0, 0);

        var manager = Add<LevelManager>("LevelManager");
        manager.Truck = Obj("Truck", active: false);
        manager.stop_parts = new[] { Obj("StopPart1"), Obj("StopPart2") };
        manager.storyBoard = new GameObject[11];
        var levels = new GameObject[11];
        var cars = new parking[11];
        for (int i = 0; i < 11; i++)
        {
            levels[i] = Obj("Level" + (i + 1), manager.gameObject, false);
            manager.Levels.Add(levels[i]);
            manager.storyBoard[i] = Obj("Story" + (i + 1), ui, false);
            Button("Close", manager.storyBoard[i], manager.closeObjective);
            var car = Body("PlayerCar", levels[i], "PlayerCar");
            car.AddComponent<Rigidbody>();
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
            Body("P2", levels[i], trigger: true);
            Body("Over", levels[i], "over", true);
            Body("Tarren", levels[i], "tarren", true);
        }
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
            Button(steps[i], tutorial.Inst[i], Handler(tutorial, steps[i]));
        }
        tutorial.MsgPanel = Obj("MsgPanel", ui, false);
        tutorial.p2 = levels[0].transform.FindChild("P2").gameObject;
        tutorial.pp = cars[0];

        var start = Add<GameStart>("GameStart", levels[9]);
        start.screen = Obj("StartScreen", ui, false);
        Button("Start", start.screen, start.start);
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
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Action Handler(object target, string method)
    {
        return (Action)Delegate.CreateDelegate(typeof(Action), target, method);
    }

    static Button Wire(GameObject go, Action click)
    {
        go.AddComponent<Handlers>().click = click;
        return go.AddComponent<Button>();
    }

    static Button Button(string name, GameObject parent, Action click)
    {
        return Wire(Obj(name, parent), click);
    }

    /// <summary>A button for each named handler of target, named after it.</summary>
    static void Buttons(object target, GameObject parent, params string[] handlers)
    {
        foreach (var handler in handlers) Button(handler, parent, Handler(target, handler));
    }
}
