// Plain stand-in for the Unity engine's static services: time, saved preferences, input, the
// application, screen, audio listener, random numbers, logging and the phone's activity indicator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.clock; } }
    }

    /// <summary>Counted in scaled time.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Integer preferences kept in a key=value file, so they last between runs.</summary>
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        /// <summary>The file; setting it reads the preferences anew from there.</summary>
        public static string path { get { return file; } set { file = value; values = null; } }

        static Dictionary<string, int> Values
        {
            get
            {
                return values ?? (values = File.Exists(file)
                    ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>());
            }
        }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    public enum KeyCode { Escape, Space }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static void LoadLevel(string name) { Engine.Load(name); }
        public static void LoadLevel(int index) { Engine.Load(index); }
        /// <summary>
        /// Only prints the address, where Unity would open it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        public static void Quit()
        {
            // The program keeps running after this, where Unity would close the player.
            Engine.quit = true;
            Console.WriteLine("Application.Quit");
        }
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            public static void LoadScene(string sceneName) { Engine.Load(sceneName); }
        }
    }

    public static class Screen
    {
        public static int width, height, sleepTimeout;
        public static bool fullScreen;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class QualitySettings { public static int vSyncCount = 1; }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();
        public static int Range(int min, int max) { return numbers.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Empty body: nothing is drawn, where Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        /// <summary>
        /// Empty body, and StartActivityIndicator below only prints, where Unity shows a spinner on
        /// the phone.
        /// </summary>
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { Console.WriteLine("Handheld: activity indicator"); }
    }
}
