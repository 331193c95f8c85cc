/*
 * Splash scene that fixes screen and frame settings, keeps the device awake, initialises
 * GameAnalytics, resets time and audio pause, then loads MainMenu after WaitTime seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class VALVOBEX_SplashScreen : MonoBehaviour
{
    [Header("Scene Settings")] public float WaitTime;

    // Use this for initialization
    void Start()
    {
        Screen.SetResolution(1280, 720, true);
        Application.targetFrameRate = 300;
        QualitySettings.vSyncCount = 0;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        GameAnalyticsSDK.GameAnalytics.Initialize();
        // StartGame waits with WaitForSeconds, which uses scaled time and would never finish if
        // timeScale were 0.
        Time.timeScale = 1;
        AudioListener.pause = false;
        StartCoroutine(StartGame());
    }

    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(WaitTime);
        SceneManager.LoadScene("MainMenu");
    }
} // class
