/*
 * Sets each test up as a new install and drives scenes by typed commands passed to Host.Run.
 * Fresh.Start empties the stub engine, deletes and repoints the preferences file, and nulls the
 * singletons. It also makes the store answer unpaid, registers the scenes and captures console
 * output in the writer it returns, which tests search for printed lines. Because all of this is
 * static state, the assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts as a new install would: no objects, no saved preferences, no singletons.</summary>
static class Fresh
{
    public static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "drivinggame-tests-prefs.txt");

    public static StringWriter Start()
    {
        Engine.Reset();
        File.Delete(PrefsFile);
        PlayerPrefs.path = PrefsFile;
        // Only a static non-public field typed as its own class is cleared, such as Preferences'
        // _instance read by CoreTests.
        foreach (var type in new[] { typeof(Preferences), typeof(GameManager), typeof(GA_TestLogEvents), typeof(VALVOBEX_InAppController), typeof(ConsoliAds) })
            foreach (var field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                if (field.FieldType == type) field.SetValue(null, null);
        AppStore.AnswerPaidForTest(false);
        AudioListener.pause = false;
        Scenes.Register();
        var log = new StringWriter();
        Console.SetOut(log);
        return log;
    }
}

/// <summary>Plays the host's scenes with its own typed commands.</summary>
static class Play
{
    public static StringWriter Scene(string scene, params string[] commands)
    {
        var log = Fresh.Start();
        Open(scene, commands);
        return log;
    }

    public static void Open(string scene, params string[] commands)
    {
        Engine.Open(scene);
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    public static bool Active(string name) { return Engine.Find(name).activeInHierarchy; }

    public static T Get<T>(string name) { return Engine.Find(name).GetComponent<T>(); }
}
