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
        Engine.AddScene("Game", () => { });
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
