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
        foreach (var type in new[] { typeof(Preferences), typeof(GameManager), typeof(GA_TestLogEvents), typeof(VALVOBEX_InAppController), typeof(ConsoliAds) })
            foreach (var field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                if (field.FieldType == type) field.SetValue(null, null);
        AppStore.AnswerPaidForTest(false);
        AudioListener.pause = false;
        var log = new StringWriter();
        Console.SetOut(log);
        return log;
    }
}
