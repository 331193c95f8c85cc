/*
 * Runs a step-by-step tutorial on level 1 as a chain of instruction panels in Inst. The field
 * count points one past the panel on screen. Each public panel method acts only when nextMsg is
 * true and count matches its step. It hides the current panel, resumes time and starts
 * ShowNextMsg, which waits t seconds, freezes time and shows Inst[count]. When count reaches 5,
 * ShowNextMsg ends the chain by showing p2 and marking the parking level complete instead of
 * showing another panel.
 */
using UnityEngine;
using System.Collections;

public class GameTutorial : MonoBehaviour
{
    public GameObject[] Inst; // instrution array
    public GameObject MsgPanel; // show mesage panel
    /// <summary>
    /// count starts at 0; Start shows Inst[0] and moves count to 1, so Inst[count - 1] is always
    /// the panel currently shown.
    /// </summary>
    private int count; // count for the instruction
    private bool nextMsg = true; // check to go to next instruction
    public GameObject p2;
    public parking pp;

    // Use these functions for showing the instruction

    void Start()
    {
        if (Preferences.Instance.Level == 1)
        {
            // The steps traced from here use Inst[0] to Inst[4], so the array needs at least five
            // entries.
            Inst[count].SetActive(true); // Showing first instruction
            count++;
            p2.SetActive(false);
        }
    }

    public void MainPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 1)
        {
            print("Race Panel");
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            // While nextMsg is false, every panel method is rejected until ShowNextMsg sets it
            // again, so a double press cannot skip a step.
            nextMsg = false;
            // Example: from count 1 this waits 1 s, then shows Inst[1] and sets count to 2, so
            // only RacePanel is accepted next.
            StartCoroutine(ShowNextMsg(1));
        }
    }

    public void RacePanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 2)
        {
            print("Race Panel");
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(5));
        }
    }

    public void BackPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 5)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(3));
        }
    }

    public void LeftPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 3)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(5));
        }
    }

    public void RightPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 4)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(5));
        }
    }

    public void TimePanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 6)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            Debug.Log("Changed");
            nextMsg = false;
            StartCoroutine(ShowNextMsg(2));
        }
    }

    public void PausePanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 7)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(2));
        }
    }

    public void GoodLuckPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 8)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(2));
        }
    }

    IEnumerator ShowNextMsg(int t)
    {
        yield return new WaitForSeconds(t);
        // The RightPanel step leaves count at 5, so the call started by BackPanel ends here
        // instead of showing another panel, and nextMsg stays false.
        if (count != 5)
        {
            // Time is frozen while each instruction is on screen. The dismissing method sets
            // timeScale back to 1 before waiting, because WaitForSeconds runs on scaled time and
            // would never finish at 0.
            Time.timeScale = 0;
            Inst[count].SetActive(true);
            count++;
            nextMsg = true;
        }
        else if (count == 5)
        {
            p2.SetActive(true);
            // parking.Update reads complete and ends the level through LevelComplete.
            pp.complete = true;
            print("level1 complete");
        }
    }
}
