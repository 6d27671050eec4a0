/*
 * Checks which end-of-run message SetFinalMessage picks and how it moves PlayerPrefs counters,
 * plus the gift and coin rewards of Monetization.EnergySystem. Scene rebuilds SpeedySpace, with
 * PlayerPrefs optionally seeded before loading, and starts the game. D then plays one
 * death-and-leave cycle on the same SetFinalMessage, so a test can walk through many decisions by
 * changing PlayerPrefs and flags between calls. Expected advice and factoid texts are read from
 * the data files rather than written into the tests.
 */
using System;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class DeathScreenTests
{
    /// <summary>
    /// prefs runs after Host.Reset and before the scene is registered and loaded, so its values are
    /// in place for the first frame.
    /// </summary>
    static SetFinalMessage Scene(Action prefs = null)
    {
        Host.Reset();
        prefs?.Invoke();
        Scenes.Register();
        Host.LoadScene("SpeedySpace");
        Host.Frame();
        GameManagerSpacy.gameManager.StartGame();
        return Host.Find("FinalMessage").GetComponent<SetFinalMessage>();
    }
    static string L(string file, int i) => File.ReadAllText("Resources/Data/" + file + ".txt").Split('\n')[i];
    /// <summary>
    /// Returns the special end's name when OnPlayerDeath chose one, otherwise the message text.
    /// OnLeaveScene is called only after that read.
    /// </summary>
    static string D(SetFinalMessage fm)
    {
        fm.OnPlayerDeath();
        string s = fm.specialEnd == "" ? fm.text.text : fm.specialEnd;
        fm.OnLeaveScene();
        return s;
    }
    /// <summary>
    /// Stores, through DateTime.ToString, a time the given number of hours before now;
    /// Ago("CloseTime", 7) stands for a player who left seven hours ago.
    /// </summary>
    static void Ago(string key, int hours) => PlayerPrefs.SetString(key, DateTime.Now.AddHours(-hours).ToString());

    [Fact]
    public void DeathInSpeedySpaceShowsNumberedAdviceAndNextAdvances()
    {
        // A record of 100 and one playthrough should lead to a plain advice death. The 300 frames
        // give the ship time to die on its own.
        var fm = Scene(() => { PlayerPrefs.SetFloat("maxDistance", 100); PlayerPrefs.SetInt("playThroughs", 1); });
        Host.Frames(300);
        Assert.True(GameManagerSpacy.gameManager.GetPlayerDead());
        Assert.Equal(L("Advice", 0), fm.text.text);
        Assert.True(Host.Find("ResetButton").activeSelf && Host.Find("ResetButtonOther").activeSelf);
        fm.next = true;
        Host.Frame();
        Assert.Equal(L("Advice", 1), fm.text.text);
        Assert.False(fm.next);
        Assert.Equal(2, PlayerPrefs.GetInt("Advice"));
    }

    [Fact]
    public void FinalMessageOrderRateOnceTrialRulesAndSpecialEndReports()
    {
        var fm = Scene();
        // With a gift pending, a forced ship trial and 11 playthroughs, the gift is chosen first.
        // Taking it clears giveResources and hides the message object.
        fm.energySystem.giveResources = fm.forceTryShip = true;
        PlayerPrefs.SetInt("playThroughs", 11);
        Assert.Equal("gift", D(fm));
        Assert.True(fm.giftCanvas.activeSelf && !fm.gameObject.activeSelf && !fm.energySystem.giveResources);
        Assert.True(PlayerPrefs.HasKey("CloseTime"));
        // The reset button is held back after the gift and appears within 30 frames, while
        // resetButtonOther stays hidden.
        Assert.False(fm.resetButton.activeSelf);
        Host.Frames(30);
        Assert.True(fm.resetButton.activeSelf && !fm.resetButtonOther.activeSelf);
        // The gift death used no Advice line, so the counter is still 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Advice"));
        // With the gift gone, the rate request comes next. A current distance equal to the record
        // then shows "New Max: 50" in maxfont instead.
        Assert.Equal("asked_to_rate", D(fm));
        Assert.True(fm.pleaseRateUs.activeSelf);
        PlayerPrefs.SetFloat("currDistance", 50);
        PlayerPrefs.SetFloat("maxDistance", 50);
        Assert.Equal("New Max: 50", D(fm));
        Assert.Same(fm.maxfont, fm.text.font);
        // forcedToRate brings the rate request back even though it has already been shown once.
        fm.forcedToRate = true;
        Assert.Equal("asked_to_rate", D(fm));
        fm.forcedToRate = false;
        PlayerPrefs.SetFloat("maxDistance", 60);
        // A record of 60, above the current 50, removes the new-max case and leaves the forced
        // trial.
        Assert.Equal("try_ship", D(fm));
        Assert.True(fm.tryShipRoot.activeSelf);
        fm.forceTryShip = false;
        PlayerPrefs.SetFloat("lastDistance", 80);
        // Without the force, the trial offered one death earlier holds it back and advice returns.
        // An offer time 25 hours old lets the trial through again.
        Assert.Equal(L("Advice", 0), D(fm));
        Ago("lastTryOffer", 25);
        Assert.Equal("try_ship", D(fm));
        Ago("lastTryOffer", 25);
        PlayerPrefs.SetInt("playThroughs", 2);
        Assert.Equal(L("Advice", 1), D(fm));
        PlayerPrefs.SetInt("playThroughs", 3);
        PlayerPrefs.SetFloat("lastDistance", 40);
        Assert.Equal(L("Advice", 2), D(fm));
        fm.forceTryShip = true;
        fm.tryShipScript.allCostumeData.UnlockAllCostumes();
        Assert.Equal(L("Advice", 3), D(fm));
        var ends = Records.Events.Select(e => e.Key).Where(k => k.StartsWith("special_end_"));
        // Only the five special ends appear, in order, under special_end_<name>; the New Max and
        // advice deaths add no such event. The gift report carries action_taken false.
        Assert.Equal(new[] { "gift", "asked_to_rate", "asked_to_rate", "try_ship", "try_ship" }, ends.Select(k => k.Substring(12)));
        Assert.Equal(false, Records.Events.First(e => e.Key == "special_end_gift").Value["action_taken"]);
    }

    [Fact]
    public void LineFileByThresholdAndCounterWraps()
    {
        var fm = Scene(() => PlayerPrefs.SetInt("Advice", 5));
        PlayerPrefs.SetFloat("maxDistance", 9999);
        PlayerPrefs.SetFloat("currDistance", 3000);
        Assert.Equal(L("Advice", 0), D(fm));
        Assert.Equal(6, PlayerPrefs.GetInt("Advice"));
        GameManagerSpacy.gameManager.playerStats["dead"] = 1;
        PlayerPrefs.SetFloat("currDistance", 3001);
        Assert.Equal(L("Factoids", 0), D(fm));
        fm.next = true;
        Host.Frame();
        Assert.Equal(L("Factoids", 1), fm.text.text);
        // next pages through factoids without touching the Advice counter.
        Assert.Equal(6, PlayerPrefs.GetInt("Advice"));
    }

    [Fact]
    public void EnergyGiftByTimeAwayOrPlayCountAndCoinRanges()
    {
        // Each row is (playThroughs, hours since CloseTime, gift expected), with 0 leaving
        // CloseTime unset. 2 or 7 plays give a gift at once; 3 plays give one after 7 hours away
        // but not after 5.
        foreach (var (plays, away, gift) in new[] { (2, 0, true), (7, 0, true), (3, 0, false), (3, 7, true), (3, 5, false) })
            Assert.Equal(gift, Scene(() => { PlayerPrefs.SetInt("playThroughs", plays); if (away > 0) Ago("CloseTime", away); }).energySystem.giveResources);
        var es = Scene(() => { PlayerPrefs.SetInt("playThroughs", 3); Ago("CloseTime", 7); }).energySystem;
        es.AfterUseGift();
        Assert.False(es.giveResources);
        // The gift cleared by AfterUseGift stays cleared after reloading the scene, even though
        // the seeded CloseTime was 7 hours old.
        Host.LoadScene("SpeedySpace");
        Host.Frame();
        es = Host.Find("Controller").GetComponent<Monetization.EnergySystem>();
        Assert.False(es.giveResources);
        // Each ClickToGetGift adds coins within the range for the play count, 80–89 at 2 plays and
        // 30–69 at 3, and shows "+" followed by the amount. Forty clicks per row sample the
        // spread.
        foreach (var (plays, min, max) in new[] { (2, 80, 89), (3, 30, 69) })
        {
            PlayerPrefs.SetInt("playThroughs", plays);
            for (int i = 0; i < 40; i++)
            {
                int before = PlayerPrefs.GetInt("coins");
                es.ClickToGetGift();
                int gain = PlayerPrefs.GetInt("coins") - before;
                Assert.InRange(gain, min, max);
                Assert.Equal("+" + gain, es.textForFeedback.text);
            }
        }
    }
}
