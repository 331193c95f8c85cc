/*
 * Sets up the scene for the level number stored in Preferences. Awake runs before Start: it shows
 * a banner, logs a level-start event, activates the matching level and storyboard, and freezes
 * time until closeObjective hides the storyboard and resumes play. Start then shows the truck or
 * hides the stop parts for certain levels and points the RCC camera at the car tagged PlayerCar.
 */
using UnityEngine;

using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{

    public GameObject[] storyBoard;
    public List<GameObject> Levels = new List<GameObject>();//  Store and manage all the levels

    public Transform[] playerSpown;
    public Transform player;
    public GameObject Truck;
    public GameObject carcamera;
    public GameObject planecamera;
    public GameObject buttons;
    public GameObject planecontrols;
    public GameObject plane;
    public GameObject sponer;
    public GameObject[] stop_parts;

    void Start()
    {

        if (Preferences.Instance.Level == 2 || Preferences.Instance.Level == 7)
        {
            Truck.SetActive(true);
        }

        if (Preferences.Instance.Level == 7 || Preferences.Instance.Level == 8 || Preferences.Instance.Level == 9
            || Preferences.Instance.Level == 10 || Preferences.Instance.Level == 11)
        {
            stop_parts[0].SetActive(false);
            stop_parts[1].SetActive(false);
        }
        
        // This runs in Start, after Awake has activated the level object, so a PlayerCar-tagged
        // car inside that level is active and can be found by tag.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar =
             GameObject.FindGameObjectWithTag("PlayerCar").transform;
        

    }

    void Awake()
    {
        ConsoliAds.Instance.ShowBanner(2);
        GA_TestLogEvents.Instance.GameAnalyticeEventStart("Level " + Preferences.Instance.Level + " Start");
        // Level is 1-based, so Level 3 activates Levels[2] and storyBoard[2]. A Level above
        // Levels.Count takes the else branch, which shows the last level with no storyboard and
        // leaves time running.
        if (Preferences.Instance.Level <= Levels.Count)
        {
            Levels[Preferences.Instance.Level - 1].gameObject.SetActive(true);
            storyBoard[Preferences.Instance.Level - 1].SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            Levels[Levels.Count - 1].gameObject.SetActive(true);
        }
    }

    public void closeObjective()
    {
        StopAllCoroutines();
        // This uses the same Level - 1 index as Awake, so Level must still be within storyBoard's
        // range when it is called.
        storyBoard[Preferences.Instance.Level - 1].SetActive(false);
        Time.timeScale = 1;
    }

    public void showStory()
    {
    }                        
} // class
