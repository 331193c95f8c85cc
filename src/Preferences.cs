/*
 * Lazily created singleton that mirrors level, score, rate-us, unlocked-level and remove-ads
 * values stored in PlayerPrefs. The private constructor loads them on the first access to
 * Instance. Each property setter stores its field and then calls Save, which writes all five keys
 * and flushes them, so every change persists at once. Reset deletes all PlayerPrefs keys and
 * reloads the defaults.
 */
using UnityEngine;


// Store and Manage Levels , Scores value if needed for future and RateUs functionality
public class Preferences
{
    private static Preferences _instance;
    public bool reward = false;

    public static Preferences Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Preferences();
            }

            return _instance;
        }
    }

    private Preferences()
    {
        Load();
    }

    /// <summary>
    /// The second arguments are the defaults used when a key is absent, so a fresh install starts
    /// at level 1 with level 1 unlocked, and score, rateUs and ads at 0.
    /// </summary>
    private void Load()
    {
        // Load Value from PlayerPrefs
        _level = PlayerPrefs.GetInt("level", 1);
        _score = PlayerPrefs.GetInt("score", 0);
        _rateUs = PlayerPrefs.GetInt("rateUs", 0);
        _levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);
        _ads = PlayerPrefs.GetInt("ads", 0);
    }

    private void Save()
    {
        // Save Value to PlayerPrefs
        PlayerPrefs.SetInt("level", _level);
        PlayerPrefs.SetInt("score", _score);
        PlayerPrefs.SetInt("rateUs", _rateUs);
        PlayerPrefs.SetInt("levelUnlock", _levelUnlock);
        PlayerPrefs.SetInt("ads", _ads);
        PlayerPrefs.Save();
    }

    public void Reset()
    {
        // DeleteAll clears every PlayerPrefs key of the app, not only these five. Load then puts
        // the defaults into the fields, but they are not written back until the next setter call.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();

        Load();
    }

    // Store Level
    private int _level = 1;

    public int Level
    {
        get
        {
            return _level;
        }

        set
        {
            // Setting Level, even to its current value, rewrites all five keys;
            // parking.NextLevel's Level++ goes through this setter.
            _level = value;

            Save();
        }
    }

    // Store score
    private int _score = 0;

    public int Score
    {
        get
        {
            return _score;
        }

        set
        {
            _score = value;

            Save();
        }
    }

    // Store RateUs state
    private int _rateUs = 0;

    public int RateUs
    {
        get
        {
            return _rateUs;
        }

        set
        {
            _rateUs = value;

            Save();
        }
    }

    // Unlocked Level
    private int _levelUnlock = 1;

    public int LevelUnlock
    {
        get
        {
            return _levelUnlock;
        }

        set
        {
            _levelUnlock = value;

            Save();
        }
    }

    // Save remove-ads status

    private int _ads = 0;

    /// <summary>
    /// This value is stored under the key "ads"; parking shows its interstitials only while it is
    /// 0.
    /// </summary>
    public int RemoveAds
    {
        get
        {
            return _ads;
        }

        set
        {
            _ads = value;

            Save();
        }
    }
} // class
