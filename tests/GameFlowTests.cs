/*
 * Checks the run lifecycle of GameManagerSpacy in SpeedySpace: start, pause and countdown,
 * reloads, death bookkeeping in PlayerPrefs and Records, menu buttons and music. Load rebuilds the
 * scene, sets the listener volume before the first frame and can start the game. Events flattens
 * Records.Events into strings that are easy to compare. The assembly attribute turns off parallel
 * test runs, because the tests in every file drive the same static Host, PlayerPrefs, Records and
 * GameManagerSpacy.gameManager.
 */
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameFlowTests
{
    static GameManagerSpacy Load(bool start = true, float volume = 1)
    {
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("SpeedySpace");
        // The volume is set after the scene loads but before its first frame; the first-run test
        // sets 0.3 here and expects 1 afterwards.
        AudioListener.volume = volume;
        Host.Frame();
        if (start) GameManagerSpacy.gameManager.StartGame();
        return GameManagerSpacy.gameManager;
    }

    static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }

    static string Filters(MusicManger m)
    {
        // Joins two booleans, the track without drums first, so "TrueTrue" means both low-pass
        // filters are on.
        return "" + m.withOUTDrums.GetComponent<AudioLowPassFilter>().enabled + m.withDrums.GetComponent<AudioLowPassFilter>().enabled;
    }

    /// <summary>
    /// NewMaxGrouped keys get their curr_dist_as_int_grouped value appended, as in
    /// "NewMaxGrouped1500".
    /// </summary>
    static string[] Events() { return Records.Events.Select(e => e.Key + (e.Key == "NewMaxGrouped" ? e.Value["curr_dist_as_int_grouped"] : "")).ToArray(); }

    [Fact]
    public void RunStartsPausesCountsDownAndReloads()
    {
        GameManagerSpacy gm = Load(false);
        Button onWhilePlaying = null;
        Text title = null;
        Host.Build(() =>
        {
            onWhilePlaying = new GameObject("Extra").AddComponent<Button>();
            onWhilePlaying.gameObject.AddComponent<ToggleScriptOnGamePause>().monB = onWhilePlaying;
            title = new GameObject("Title").AddComponent<Text>();
            title.gameObject.AddComponent<SetRandomFontSize>().minMax = new Vector2(30, 40);
        });
        Host.Frame();
        // Before StartGame, time is stopped, the title has a size in [30, 40] and the pause button
        // is off.
        Assert.Equal(0, Time.timeScale);
        Assert.InRange(title.fontSize, 30, 40);
        Assert.False(gm.pauseButton.enabled);
        gm.StartGame();
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Host.Find("TapToStart").activeSelf);
        Assert.True(gm.pauseButton.enabled);
        // Starting destroys the title, so the destroyed Text compares equal to null.
        Assert.True(title == null);

        Host.PressKey(KeyCode.P);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(gm.pauseImage.gameObject.activeSelf);
        // Pausing with P also disables the extra button through ToggleScriptOnGamePause.
        Assert.False(onWhilePlaying.enabled);
        Host.Tap(new Vector2(540, 960));
        Host.Frame();
        // Each entry joins the pause text, the button's interactable flag and timeScale. A new
        // entry is added only when that string changes, so the list records the sequence of
        // countdown states.
        var seen = new List<string> { gm.pauseText.text + gm.pauseButton.interactable + Time.timeScale };
        for (int i = 0; i < 210; i++)
        {
            // The second tap, at loop frame 60, adds no state. The countdown 3, 2, 1 runs with
            // time stopped; at GO! time and the button come back, and then the text clears.
            if (i == 60) Host.Tap(new Vector2(540, 960));
            Host.Frame();
            string now = gm.pauseText.text + gm.pauseButton.interactable + Time.timeScale;
            if (now != seen.Last()) seen.Add(now);
        }
        Assert.Equal(new[] { "3False0", "2False0", "1False0", "GO!True1", "True1" }, seen);
        Assert.True(onWhilePlaying.enabled);

        // R reloads within two frames into a manager that has not started, with time kept at 0.
        // Pressing R on that unstarted run also leaves time at 0, and StartGame sets 1 at once,
        // without a frame.
        Host.PressKey(KeyCode.R);
        Host.Frame();
        Host.Frame();
        Assert.NotSame(gm, GameManagerSpacy.gameManager);
        Assert.False(GameManagerSpacy.gameManager.gameStarted);
        Assert.Equal(0, Time.timeScale);
        Host.PressKey(KeyCode.R);
        Host.Frames(2);
        Assert.Equal(0, Time.timeScale);
        GameManagerSpacy.gameManager.StartGame();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapeFocusAndBackgroundPauseOnlyALiveRun()
    {
        GameManagerSpacy gm = Load(false);
        // Losing focus or pausing the app before the start shows no pause text.
        Host.SetFocus(false);
        Host.SetPaused(true);
        Assert.Equal("", gm.pauseText.text);
        gm.StartGame();
        // Once running, losing focus stops time but, like an app pause, sets no pause text.
        Host.SetFocus(false);
        Assert.Equal(0, Time.timeScale);
        Host.SetFocus(false);
        Host.SetPaused(true);
        Assert.Equal("", gm.pauseText.text);
        // Escape resumes straight to timeScale 1 without quitting, and an app pause then stops
        // time again.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Records.Quits);
        Host.SetPaused(true);
        Assert.Equal(0, Time.timeScale);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        // After death, losing focus and pausing the app leave time running, and Escape quits,
        // counted once in Records.Quits.
        gm.PlayerDie();
        Host.SetFocus(false);
        Host.SetPaused(true);
        Assert.Equal(1, Time.timeScale);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(1, Records.Quits);
    }

    [Fact]
    public void CrashSavesRecordHidesPlayerAndFiresDeathListeners()
    {
        GameManagerSpacy gm = Load();
        // Setting vibrate to 1 allows the single vibration expected at death.
        PlayerPrefs.SetInt("vibrate", 1);
        Button toggled = null;
        GameObject endToggled = null;
        Host.Build(() =>
        {
            endToggled = new GameObject("EndToggled");
            toggled = endToggled.AddComponent<Button>();
            endToggled.AddComponent<ToggleScriptOnPlayerDeath>().otherScript = toggled;
            endToggled.AddComponent<ToggleGOActiveOnGameEnd>();
        });
        GameObject player = Host.Find("Player"), first = new GameObject("Costume1"), second = new GameObject("Costume2");
        ((PlayerStats)gm.playerStats).AttatchCostume(first);
        ((PlayerStats)gm.playerStats).AttatchCostume(second);
        // Frames run until the player object is hidden, at most 300. While it still flies,
        // currDistance must match the distance stat on every frame.
        for (int i = 0; i < 300 && player.activeSelf; i++)
        {
            Host.Frame();
            if (player.activeSelf) Assert.Equal((float)gm.playerStats["distance"], PlayerPrefs.GetFloat("currDistance"));
        }
        Assert.True(gm.GetPlayerDead());
        // Attaching Costume2 destroyed Costume1 and placed Costume2 under the player.
        Assert.True(!first && second.transform.parent == player.transform);
        // A first death with no earlier record reports bucket 0, then NewMax, then PlayerDeath.
        Assert.Equal(new[] { "NewMaxGrouped0", "NewMax", "PlayerDeath" }, Events());
        float dist = PlayerPrefs.GetFloat("maxDistance");
        // The crash comes 20 to 28 units in. The same value is stored as maxDistance and
        // lastDistance, and playThroughs goes to 1.
        Assert.InRange(dist, 20, 28);
        Assert.Equal(dist, PlayerPrefs.GetFloat("lastDistance"));
        Assert.Equal(1, PlayerPrefs.GetInt("playThroughs"));
        Assert.Equal(1, Records.Vibrations);
        Assert.True(Get<CameraShake>("MainCamera").shakeForSec > 0);
        Assert.NotNull(Host.Find("DeathEffect(Clone)"));
        Assert.True(Host.Find("GameOver").activeSelf);
        Assert.False(Get<SpeedySpaceCamController>("MainCamera").enabled);
        // Ten frames later the fade image is showing and the distance text is fading. The death
        // listeners have disabled the button and hidden its object.
        Host.Frames(10);
        Assert.True(Get<Image>("DeathFade").color.a > 0);
        Assert.True(Get<Text>("DistanceText").color.a < 1);
        Assert.False(toggled.enabled);
        Assert.False(endToggled.activeSelf);
    }

    [Fact]
    public void DeathCountsBucketsOnceAndKeepsBetterRecord()
    {
        GameManagerSpacy gm = Load();
        PlayerPrefs.SetFloat("maxDistance", 1200);
        PlayerPrefs.SetInt("playThroughs", 4);
        PlayerPrefs.SetFloat("currDistance", 2100.7f);
        // Two PlayerDie calls count as one death: one set of events, and playThroughs goes only
        // from 4 to 5.
        gm.PlayerDie();
        gm.PlayerDie();
        // Both buckets, 1500 and 2000, lie between the old record of 1200 and the new 2100.7.
        // Every event carries the playthrough count from before the death, 4.
        Assert.Equal(new[] { "NewMaxGrouped1500", "NewMaxGrouped2000", "NewMax", "PlayerDeath" }, Events());
        Assert.All(Records.Events, e => Assert.Equal(4, e.Value["playThroughs"]));
        // The record is read back as 2100, without the .7.
        Assert.Equal(2100, PlayerPrefs.GetFloat("maxDistance"));
        Assert.Equal(5, PlayerPrefs.GetInt("playThroughs"));
        Records.Events.Clear();
        gm.ResetGame();
        Host.Frames(2);
        gm = GameManagerSpacy.gameManager;
        gm.StartGame();
        PlayerPrefs.SetFloat("currDistance", 900);
        // Below the record, a distance of 900 reports only PlayerDeath, keeps 2100 as maxDistance
        // and stores 900 as lastDistance.
        gm.PlayerDie();
        Assert.Equal(new[] { "PlayerDeath" }, Events());
        Assert.Equal(2100, PlayerPrefs.GetFloat("maxDistance"));
        Assert.Equal(900, PlayerPrefs.GetFloat("lastDistance"));
    }

    [Fact]
    public void ButtonsAddCoinsResetAndChangeScene()
    {
        GameManagerSpacy gm = Load(false);
        gm.WatchedAdAdd(7);
        gm.WatchedAdMulti(1.5f);
        // 7 coins followed by a 1.5 multiplier end at 10 coins.
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        // GoToGooglePlay records exactly one URL.
        gm.GoToGooglePlay();
        Assert.Equal("market://details?id=com.LansaNix.GravityArk", Records.Urls.Single());
        gm.GoToCostumeScreen();
        Host.Frame();
        // GoToCostumeScreen reports two events, but one frame later the active scene is still
        // SpeedySpace.
        Assert.Equal(new[] { "go_to_store", "GoToCostumeScreen" }, Events());
        Assert.Equal("SpeedySpace", SceneManager.GetActiveScene().name);
        gm.GiveCoins();
        Host.Frames(2);
        // GiveCoins sets 1000 coins and reloads, so a new manager takes over.
        Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
        Assert.NotSame(gm, GameManagerSpacy.gameManager);
        gm = GameManagerSpacy.gameManager;
        gm.ResetGame();
        Host.Frames(2);
        Assert.NotSame(gm, GameManagerSpacy.gameManager);
        gm = GameManagerSpacy.gameManager;
        // ResetStats deletes the coins key at once. The resetStats flag does the same on the next
        // frame and is used up, since coins set after that survive another frame.
        gm.ResetStats();
        Assert.False(PlayerPrefs.HasKey("coins"));
        PlayerPrefs.SetInt("coins", 3);
        gm.resetStats = true;
        Host.Frame();
        Assert.False(PlayerPrefs.HasKey("coins"));
        PlayerPrefs.SetInt("coins", 5);
        Host.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("coins"));
        gm.GoToSpendResearchersScreen();
        Host.Frame();
        // GoToSpendResearchersScreen loads ResearchMenu within a frame.
        Assert.Equal("ResearchMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DrumsFadeInPastCriticalDistanceAndFiltersFollowPauseAndDeath()
    {
        GameManagerSpacy gm = Load();
        MusicManger m = Get<MusicManger>("Music");
        Host.Frames(20);
        // Early in the run the drum track is silent, bwahhhh is off, and the plain track plays at
        // a volume between 0.21 and 0.5.
        Assert.Equal(0, m.withDrums.volume);
        Assert.False(m.bwahhhh.enabled);
        Assert.InRange(m.withOUTDrums.volume, 0.21f, 0.5f);
        Host.PressKey(KeyCode.P);
        Host.Frame();
        // Pausing turns on both low-pass filters, and Escape turns them off.
        Assert.Equal("TrueTrue", Filters(m));
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("FalseFalse", Filters(m));
        // Runs at most 200 frames until currDistance reaches criticalDist, then 10 more frames so
        // the drums can fade in.
        for (int i = 0; i < 200 && PlayerPrefs.GetFloat("currDistance") < m.criticalDist; i++) Host.Frame();
        Host.Frames(10);
        Assert.True(m.bwahhhh.enabled);
        Assert.InRange(m.withDrums.volume, 0.05f, 0.5f);
        float plain = m.withOUTDrums.volume;
        gm.PlayerDie();
        // Death turns the filters back on. Over 20 frames the drums drop to 0.1 or less, and the
        // plain track drops below its volume at the moment of death.
        Assert.Equal("TrueTrue", Filters(m));
        Host.Frames(20);
        Assert.InRange(m.withDrums.volume, 0f, 0.1f);
        Assert.True(m.withOUTDrums.volume < plain);
    }

    [Fact]
    public void FirstRunStoresFullVolumeMFlipsAndToggleMusicSaves()
    {
        // On a first run with the listener volume set to 0.3, both the listener and the saved
        // volume end at 1.
        Load(false, 0.3f);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1f, PlayerPrefs.GetFloat("volume"));
        Get<MusicManger>("Music").ToggleMusic();
        // ToggleMusic saves 0.
        Assert.Equal(0f, PlayerPrefs.GetFloat("volume"));
        // M sets the listener to 1 but leaves the saved 0. After R reloads the scene, the saved 0
        // is applied.
        Host.PressKey(KeyCode.M);
        Host.Frame();
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(0f, PlayerPrefs.GetFloat("volume"));
        Host.PressKey(KeyCode.R);
        Host.Frames(2);
        Assert.Equal(0f, AudioListener.volume);
    }
}
