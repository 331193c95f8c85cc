/*
 * Runs a timed parking level and its end screens. Update counts timever down, shows it as mm:ss
 * and turns it red under 10 s. Running out of time, failed or complete each end the level once
 * through the end flag. Hitting a TrafficCar, and on level 11 the triggers tagged over or tarren,
 * set failed; the P2 trigger or GameTutorial sets complete. Both endings show a panel, stop the
 * music and call FreezeAndShowAd, which pauses time after 1.5 s. The button methods restore
 * timeScale before loading a scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class parking : MonoBehaviour
{
    private Animator animator;
    public GameObject drumtruck;

    public GameObject drum;

    public GameObject garbage;

    public Transform cam;

    public GameObject levelcomplete;

    public GameObject gamecomplete;

    public GameObject levelfailed;

    public GameObject pause;

    public GameObject btnNext;

    public float timever;

    public Text timetext;

    public GameObject arrow1;
    public GameObject arrow2;

    public GameObject cover;

    public GameObject mudd;

    public AudioSource bg;

    private bool nextring = true;

    private bool nextstar = true;

    /// <summary>
    /// Only Update checks and sets end. Collisions and triggers set complete or failed, so the
    /// level ends once.
    /// </summary>
    public bool end;

    /// <summary>
    /// Set by the P2 trigger here or by GameTutorial; Update acts on it only while end is false, so
    /// a late set after the level has failed is ignored.
    /// </summary>
    public bool complete;

    public bool failed;
    

    int lvl;

    // Use this for initialization
    void Start()
    {

        end = false;



        AudioListener.pause = false;
        AudioListener.volume = 1;

        pause.SetActive(false);
        levelfailed.SetActive(false);
        levelcomplete.SetActive(false);

        // lvl holds the highest unlocked level at load time. LevelComplete unlocks a new level
        // only when the played Level equals lvl, so replaying an earlier level unlocks nothing.
        lvl = Preferences.Instance.LevelUnlock;
    }

    // Update is called once per frame
    void Update()
    {
        timever -= Time.deltaTime;
        // Example: timever 75.9 truncates to 75, which shows as 01:15. At 0 or below the text
        // stops updating and keeps its last value.
        int minutes = ((int)timever) / 60;
        int seconds = ((int)timever) % 60;
        if (timever > 0)
        {
            timetext.text = (string.Format("{0:00}:{1:00}", minutes, seconds));
        }
        else
        {
            // end makes GameOver run once, even though timever keeps falling every frame
            // afterwards.
            if (!end)
            {
                end = true;
                GameOver();
            }
        }
       

        if (timever < 10)
        {

            timetext.color = Color.red;
        }

        // The checks run in order: time-out first, then complete, then failed. If the timer
        // expires in the same frame the car parks, the level still counts as failed.
        if (complete && !end)
        {
            end = true;

            // LevelComplete waits 2 s of scaled time before showing the panel, so the player keeps
            // control briefly after success.
            StartCoroutine(LevelComplete());
        }

        if (failed && !end)
        {
            end = true;

            GameOver();
        }
    }

    void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == "TrafficCar")
        {
            failed = true;
        }
    }


    //Complete Level when player touched the P2 area
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "P1")
        {

        }

        // This matches the exact GameObject name, not a tag.
        if (col.gameObject.name == "P2")
        {
            
            complete = true;
        }

        // These tags end the level only on level 11; on other levels the triggers are ignored.
        if (col.gameObject.tag == "over" && Preferences.Instance.Level == 11)
        {
            print("over");
            failed = true;
        }
        if (col.gameObject.tag == "tarren" && Preferences.Instance.Level == 11)
        {
            print("treen");
            failed = true;
        }
    }

    IEnumerator nextringok()
    {
        yield return new WaitForSeconds(2f);
        nextring = true;
        print("inner" + nextring);
    }

    IEnumerator nextstarok()
    {
        yield return new WaitForSeconds(2f);

        nextstar = true;

    }

    private IEnumerator LateGamePause2()
    {
        yield return new WaitForSeconds(4);
        drumtruck.SetActive(false);
        mudd.SetActive(false);
        drum.SetActive(true);
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        cam.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        arrow1.SetActive(false);
        arrow2.SetActive(true);
        cover.SetActive(true);

    }


    IEnumerator LevelComplete()
    {
        yield return new WaitForSeconds(2f);

        bg.Stop();
        // A win on level 11 also hides the next button and shows gamecomplete; levelcomplete is
        // shown below on every level.
        if (Preferences.Instance.Level == 11)
        {
            GA_TestLogEvents.Instance.GameAnalyticeEventEnd("Level " + lvl + " win");
            btnNext.SetActive(false);
            gamecomplete.SetActive(true);
        }
        GA_TestLogEvents.Instance.GameAnalyticeEventEnd("Game " + lvl + " Complete");
        levelcomplete.SetActive(true);



        print("out " + Preferences.Instance.Level + "  " + lvl);
        // Example: with LevelUnlock 3 at load and Level 3 played, LevelUnlock becomes 4, while
        // playing Level 2 leaves it at 3. The Level < 12 test still lets level 11 raise it to 12.
        if (Preferences.Instance.Level == lvl)
        {
            print("in " + Preferences.Instance.Level);
            if (Preferences.Instance.Level < 12)
            {
                Preferences.Instance.LevelUnlock = Preferences.Instance.LevelUnlock + 1;
            }
        }

        StartCoroutine(FreezeAndShowAd());


    }


    // Trigger when player crash
    public void GameOver()
    {
        GA_TestLogEvents.Instance.GameAnalyticeEventEnd("Level " + lvl + " failed");
        levelfailed.SetActive(true);
        bg.Stop();
        ConsoliAds.Instance.ShowInterstitial(0);

        StartCoroutine(FreezeAndShowAd());
    }

    IEnumerator FreezeAndShowAd()
    {
        // The 1.5 s wait runs before timeScale drops to 0; after that, only the buttons below
        // restore time.
        yield return new WaitForSeconds(1.5f);
        Time.timeScale = 0;

        if (Preferences.Instance.RemoveAds == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
    }


    /// <summary>
    /// Sets the same shared flag that MoveTextureUV reads to scroll its texture.
    /// </summary>
    public void Down()
    {
        GameManager.Instance.textureMove = true;
    }

    public void Up()
    {
        GameManager.Instance.textureMove = false;

    }
    
    public void Retry()
    {
        Time.timeScale = 1;
        // LoadLevel(loadedLevel) reloads the current scene. timeScale is reset first because it
        // carries across scene loads and would leave the reloaded level frozen.
        Application.LoadLevel(Application.loadedLevel);

    }

    public void MenuBtn()
    {
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Undoes Pausebtn: unpauses audio at full volume, restarts time and hides the pause panel.
    /// </summary>
    public void resume()
    {
        AudioListener.pause = false;
        AudioListener.volume = 1;
        Time.timeScale = 1;
        pause.SetActive(false);
    }
    public void Pausebtn()
    {
        AudioListener.pause = true;
        AudioListener.volume = 0;
        Time.timeScale = 0;
        pause.SetActive(true);

        if (Preferences.Instance.RemoveAds == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
    }

    /// <summary>
    /// Level++ is saved through Preferences before the same scene reloads, and LevelManager reads
    /// the new Level there to choose which level to activate.
    /// </summary>
    public void NextLevel()
    {
        Time.timeScale = 1;
        Preferences.Instance.Level++;
        ConsoliAds.Instance.ShowInterstitial(2);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void WatchVideo()
    {
        Debug.Log("Watch Video Called");
    }

    void OnSuperSonicRewardedVideoAdReward(int amount)
    {
    }
} // class
