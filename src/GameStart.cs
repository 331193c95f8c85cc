/*
 * Freezes the game behind a start screen when the scene loads; the public start method hides that
 * screen and restores normal time.
 */
using UnityEngine;

public class GameStart : MonoBehaviour
{
    public GameObject plane;
    public GameObject screen;

    // Use this for initialization
    void Start()
    {
        screen.SetActive(true);
        Time.timeScale = 0;
    }

    void Update()
    {
    }

    public void start()
    {
        screen.SetActive(false);
        Time.timeScale = 1;
    }
} // class
