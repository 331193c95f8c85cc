/*
 * Plays the Splash, Loader and MainMenu scenes. It checks the display setup and the timed jump to
 * the menu, the Keeper object staying through a load, and the rate-us prompt. It also checks the
 * menu's panels and exit, remove-ads with an unpaid store, and level selection by unlock.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashSetsUpTheDisplayAndAnalyticsThenLoadsTheMainMenuAfterItsWait()
    {
        // The menu load comes between 2.9 and 3.1 s of play: at 2.9 s the level index is still 0,
        // and after 0.2 s more it is 1.
        var log = Play.Scene("Splash", "wait 2.9");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(new[] { 1280, 720, 300, 0, SleepTimeout.NeverSleep }, new[] { Screen.width, Screen.height, Application.targetFrameRate, QualitySettings.vSyncCount, Screen.sleepTimeout });
        Assert.Contains("GameAnalytics: initialized", log.ToString());
        Play.Do("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Play.Active("Menu"));
    }

    [Fact]
    public void LoaderKeepsItsObjectThroughTheMainMenuLoad()
    {
        Play.Scene("Loader", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Play.Active("Keeper"));
        Assert.True(Play.Active("Menu"));
    }

    [Fact]
    public void RateUsShowsOnEveryThirdVisitAndRateUsNowOpensTheStore()
    {
        // One Fresh.Start before six opens lets preferences carry over between visits, so the
        // prompt shows on visits 3 and 6 only.
        var log = Fresh.Start();
        for (int visit = 1; visit <= 6; visit++)
        {
            Play.Open("MainMenu", "wait 0.1");
            Assert.Equal(visit % 3 == 0, Play.Active("RateUsPanel"));
        }
        Play.Do("press RateUsNow");
        Assert.Contains("OpenURL: " + ConsoliAds.Instance.RateUsURL(), log.ToString());
        Assert.False(Play.Active("RateUsPanel"));
    }

    [Fact]
    public void MenuPanelsOpenAndCloseAndExitokQuits()
    {
        Play.Scene("MainMenu", "press Play");
        Assert.True(Play.Active("LevelPanel"));
        Play.Do("press CloseLevelSelection", "press Help");
        Assert.False(Play.Active("LevelPanel"));
        Assert.True(Play.Active("HelpPanel"));
        Play.Do("press CloseHelp", "press Exit");
        Assert.False(Play.Active("HelpPanel"));
        Assert.True(Play.Active("ExitPanel"));
        Play.Do("press NoExit");
        Assert.False(Play.Active("ExitPanel"));
        // A key stays held from key until keyup, and the 0.1 s wait lets frames read it. Escape
        // reopens the exit panel and Space closes it without quitting.
        Play.Do("key Escape", "wait 0.1", "keyup Escape");
        Assert.True(Play.Active("ExitPanel"));
        Play.Do("key Space", "wait 0.1");
        Assert.False(Play.Active("ExitPanel"));
        Assert.False(Engine.quit);
        Play.Do("keyup Space", "press Exit", "press Exitok");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RemoveAdsAndRestoreWithTheUnpaidStoreLeaveTheAdsOn()
    {
        var log = Play.Scene("MainMenu", "press RemoveAdsUp", "press Restore");
        Assert.Contains("AppStore: purchase remove_ads failed", log.ToString());
        Assert.Contains("AppStore: restore remove_ads found nothing", log.ToString());
        Assert.Equal(0, Preferences.Instance.RemoveAds);
        Assert.False(ConsoliAds.Instance.hideAds);
    }

    [Fact]
    public void LevelSelectionLocksLaterLevelsAndLoadsTheChosenOne()
    {
        var log = Fresh.Start();
        Preferences.Instance.LevelUnlock = 3;
        Play.Open("MainMenu", "press Play");
        for (int i = 1; i <= 11; i++)
        {
            // Levels up to the unlock of 3 keep an enabled button and their own sprite; later ones
            // show Lock.
            Assert.Equal(i <= 3, Play.Get<Button>("Level" + i).enabled);
            var image = Engine.Find("Level" + i).transform.FindChild("Image").GetComponent<Image>();
            Assert.Equal(i <= 3 ? "Level" + i : "Lock", image.sprite.name);
        }
        Play.Do("press Level4");
        // The disabled Level4 button is refused and the menu stays at index 1.
        Assert.Contains("Level4 cannot be pressed", log.ToString());
        Assert.Equal(1, Application.loadedLevel);
        Play.Do("press Level2");
        Assert.Equal(2, Preferences.Instance.Level);
        Assert.Equal(2, Application.loadedLevel);

        // With the level panel open, Escape quits instead of opening the exit panel as it does on
        // the bare menu.
        Play.Open("MainMenu", "press Play", "key Escape", "wait 0.1");
        Assert.True(Engine.quit);
    }
}
