/*
 * Drives the research menu through its controller, which Menu builds with a chosen coin balance.
 * The first test spends once and checks the stored preferences, the reveal animation frame by
 * frame, and the Escape key back to the run scene. The other two tests repeat draws to see which
 * costumes can be picked, then check the costume lookups.
 */
using System;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ResearchTests
{
    static SpendResearcherController Menu(int coins)
    {
        Host.Reset();
        // Coins are stored before the scene loads, and one frame runs before the lookup, so the
        // returned controller has already had a frame with that balance.
        PlayerPrefs.SetInt("coins", coins);
        Scenes.Register();
        Host.LoadScene("ResearchMenu");
        Host.Frame();
        return Host.Find("ResearchController").GetComponent<SpendResearcherController>();
    }

    [Fact]
    public void ResearchMenuSpendsCoinsRevealsShipThenEscapeGoesBack()
    {
        var s = Menu(150);
        var r = s.researchPosScript;
        PlayerPrefs.SetInt("vibrate", 1);
        s.SpendResearch();
        var c = s.allCostumeData.costumes[s.specifyID];
        // 150 stored and 50 left means one spend costs 100.
        Assert.Equal(50, PlayerPrefs.GetInt("coins"));
        Assert.True(c.owned);
        Assert.Equal(c.id, PlayerPrefs.GetString("CharSelection"));
        Assert.Equal(1, PlayerPrefs.GetInt("numShipsUnlocked"));
        // The title must hold a real line break, not the two characters backslash and n.
        Assert.Contains(Environment.NewLine, s.title.text);
        Assert.DoesNotContain("\\n", s.title.text);
        Assert.Equal(1, Records.Vibrations);
        Assert.Contains(Records.Events, e => e.Key == "NewShipUnlocked");
        Assert.True(r.bhScript.enabled);
        Assert.Equal(0.1f, s.ship.transform.localScale.x, 3);
        // Frame counts mark the reveal's checkpoints: after 130 frames the final motion has begun
        // with the ship at full scale, 30 more finish it, and the next button shows only after 50
        // more.
        Host.Frames(130);
        Assert.True(r.finalMotion && !r.done);
        Assert.Equal(1f, s.ship.transform.localScale.x, 3);
        Host.Frames(30);
        Assert.True(r.done && !s.blackhole.activeSelf && !s.nextButton.activeSelf);
        Host.Frames(50);
        Assert.True(s.nextButton.activeSelf);
        Host.PressKey(KeyCode.Escape);
        Host.Frames(2);
        Assert.Equal("SpeedySpace", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SpendPicksActiveFromIndexOneRerollingOwnedOnceForFirstThree()
    {
        var s = Menu(0);
        PlayerPrefs.SetInt("rocket", 1);
        PlayerPrefs.SetInt("doge", 1);
        int Unowned(int numShips)
        {
            int n = 0;
            // Index 2 is ufo, unowned on every pass because its key is deleted, while rocket and
            // doge are owned. A uniform pick over indices 1 to 3 would hit index 2 about 30 times
            // in 90, so the window for zero unlocked ships expects clearly more than that.
            for (int i = 0; i < 90; i++)
            {
                PlayerPrefs.DeleteKey("ufo");
                PlayerPrefs.SetInt("numShipsUnlocked", numShips);
                s.SpendResearch();
                Assert.InRange(s.specifyID, 1, 3);
                if (s.specifyID == 2) n++;
            }
            return n;
        }
        Assert.InRange(Unowned(0), 41, 89);
        Assert.InRange(Unowned(3), 15, 39);
    }

    [Fact]
    public void CostumeLookupsUnlockAllAndOwnedIndexBounds()
    {
        var d = Menu(0).allCostumeData;
        Assert.Equal(2, d.GetIndexByID("ufo"));
        // Lookup by id is case-sensitive, so UFO misses.
        Assert.Equal(-1, d.GetIndexByID("UFO"));
        Assert.Null(d.GetCIByID("none"));
        for (int i = 0; i < 20; i++)
        {
            Assert.True(d.GetCostumeInfoForActiveUnowned(out var ci));
            Assert.True(ci.active && !ci.owned);
        }
        d.UnlockAllCostumes();
        Assert.All(d.costumes, c => Assert.True(c.owned));
        Assert.False(d.GetCostumeInfoForActiveUnowned(out var none));
        Assert.Null(none);
        // Both ends of the owned-index range are checked: 0 and 4 pass, -1 and 5 fail.
        Assert.True(d.IsValidOwndedIndex(0) && d.IsValidOwndedIndex(4));
        Assert.False(d.IsValidOwndedIndex(-1) || d.IsValidOwndedIndex(5));
    }
}
