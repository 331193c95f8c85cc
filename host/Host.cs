/*
 * Drives the game from standard input: Main makes the invariant culture current, has Scenes
 * register the scene list, opens the scene named by the first argument (else Splash), then hands
 * each console line to Run until Engine.quit is set or input ends. Run splits a line into words
 * and maps the first word onto the engine: frames to advance, a Handlers delegate to invoke, keys
 * to hold, two objects to touch or part, or an object to print. Once their objects are found,
 * press, drag, release, touch and part each end with one Engine.Step. Show prints public state by
 * reflection through Values and Format.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: loads the first scene, then runs the typed commands of README.md.
/// </summary>
static class Host
{
    static void Main(string[] args)
    {
        // Numbers parsed or turned to text without a culture given, here and in the scripts, then
        // read and print with a dot on every machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Open(args.Length > 0 ? args[0] : "Splash");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
        if (!Engine.quit) Application.Quit();
    }

    public static void Run(string line)
    {
        // A null separator splits on any whitespace, and empty entries are dropped, so "  wait  2
        // " gives the two words "wait" and "2".
        var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "wait":
                    // Seconds become 60 frames each, rounded: "wait 0.5" runs 30 Steps and "wait
                    // 0.01" rounds 0.6 up to 1. Step scales deltaTime by timeScale, so this counts
                    // frames, not game time.
                    for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Engine.quit; i--) Engine.Step();
                    return;
                case "press":
                    var button = Active(w[1])?.GetComponent<Button>();
                    // A missing or inactive object prints "No active" from Active first, and then
                    // this line as well.
                    if (button == null || !button.enabled) Console.WriteLine(w[1] + " cannot be pressed");
                    else Act(w[1], h => h.click);
                    return;
                case "drag":
                    var dragged = Active(w[1]);
                    if (dragged == null) return;
                    // The optional value is set before the pointer-down handler runs. A value on
                    // an object without a Slider throws NullReferenceException, which the catch
                    // below reports.
                    if (w.Length > 2) dragged.GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture);
                    Act(w[1], h => h.down);
                    return;
                case "release": Act(w[1], h => h.up); return;
                // Enum.Parse ignores case, so "key leftarrow" works; an unknown key name throws
                // ArgumentException. The key stays held until keyup, and no frame is stepped.
                case "key": Engine.Hold((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), true); return;
                case "keyup": Engine.Hold((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), false); return;
                case "touch":
                case "part":
                    // Both names are looked up before either is checked, so each missing one gets
                    // its own message.
                    GameObject a = Active(w[1]), b = Active(w[2]);
                    if (a == null || b == null) return;
                    // Touch throws NullReferenceException if either object has no Collider; the
                    // catch reports it.
                    if (w[0] == "touch") Engine.Touch(a, b); else Engine.Part(a, b);
                    Engine.Step();
                    return;
                case "show": Show(w[1]); return;
                case "quit": Application.Quit(); return;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is NullReferenceException)
        {
            Console.WriteLine(e.Message);
        }
        // Reached only by an unknown command word or after a caught exception, because each case
        // that succeeds returns first.
        Console.WriteLine("Cannot do: " + line);
    }

    /// <summary>The active object of that name, or null after saying there is none.</summary>
    static GameObject Active(string name)
    {
        var go = Engine.Find(name);
        if (go != null && go.activeInHierarchy) return go;
        Console.WriteLine("No active " + name);
        return null;
    }

    /// <summary>Runs the object's handler, then the frame it happens in.</summary>
    static void Act(string name, Func<Handlers, Action> handler)
    {
        // Active is called a second time here. An object without Handlers does nothing, and no
        // frame is stepped.
        var handlers = Active(name)?.GetComponent<Handlers>();
        if (handlers == null) return;
        // The chosen delegate may be null, as the click of the Move button is; the frame is still
        // stepped.
        handler(handlers)?.Invoke();
        Engine.Step();
    }

    static void Show(string name)
    {
        if (name == "Preferences" || name == "GameManager")
        {
            Console.WriteLine(name + Values(name == "Preferences" ? (object)Preferences.Instance : GameManager.Instance));
            return;
        }
        var go = Engine.Find(name);
        if (go == null) { Console.WriteLine("No " + name); return; }
        Console.WriteLine(name + (go.activeInHierarchy ? " active" : " inactive") + " tag=" + go.tag);
        foreach (var c in go.GetComponents<Component>()) Console.WriteLine("  " + c.GetType().Name + Values(c));
    }

    static string Values(object o)
    {
        var t = o.GetType();
        // Delegate fields are skipped, so the click, down and up of Handlers never print. Fields
        // include inherited ones, but properties only those declared on the type itself, without
        // indexers.
        var fields = t.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !typeof(Delegate).IsAssignableFrom(f.FieldType))
            .Select(f => " " + f.Name + "=" + Format(f.GetValue(o)));
        var properties = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(p => p.GetIndexParameters().Length == 0)
            .Select(p => " " + p.Name + "=" + Format(p.GetValue(o)));
        return string.Concat(fields.Concat(properties));
    }

    static string Format(object v)
    {
        if (v == null) return "null";
        // Material is tested before UnityEngine.Object so that it prints its texture offset and
        // not just its name.
        if (v is Material m) return m.name + " offset " + m.mainTextureOffset;
        if (v is UnityEngine.Object u) return u.name;
        // Up to two decimals: 0.5f prints "0.5", 120f prints "120", 0.333f prints "0.33".
        if (v is float f) return f.ToString("0.##", CultureInfo.InvariantCulture);
        // Tested before IEnumerable, which would otherwise print a string as a list of its
        // characters.
        if (v is string s) return "\"" + s + "\"";
        if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
        return v.ToString();
    }
}

/// <summary>The scene's wiring of an object's button and pointer events to the scripts' handlers.</summary>
class Handlers : MonoBehaviour
{
    /// <summary>
    /// Filled by Scenes and invoked by Act; any of the three may be null.
    /// </summary>
    public Action click, down, up;
}
