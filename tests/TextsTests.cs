/*
 * Checks text components in two setups: the run scene, and a bare build with no scene. The first
 * test stores coins, distances and a ship choice before loading, then builds indicators alongside
 * the scene's own texts. It reads them after the first frame, during the run, and after the player
 * dies. The second test checks that the font and transform setters put back the old values when
 * disabled, then follows the new-area banner across the screen.
 */
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextsTests
{
    static T Add<T>() where T : Component => new GameObject().AddComponent<T>();
    static T With<T>(Text t) where T : Component => t.gameObject.AddComponent<T>();
    static string T(string n) => Host.Find(n).GetComponent<Text>().text;
    /// <summary>
    /// Lines are read from Resources/Data, not from the Data folder the sprite tests use.
    /// </summary>
    static string[] Lines(string f) => File.ReadAllLines("Resources/Data/" + f + ".txt");

    [Fact]
    public void RunTextsFollowDistanceCoinsAndRecord()
    {
        Host.Reset();
        Scenes.Register();
        PlayerPrefs.SetInt("coins", 40); PlayerPrefs.SetFloat("maxDistance", 10); PlayerPrefs.SetFloat("lastDistance", 7); PlayerPrefs.SetString("CharSelection", "doge");
        Host.LoadScene("SpeedySpace");
        MaxDsitance md = Host.Find("MaxDistanceText").GetComponent<MaxDsitance>(); md.changeEveryKMs = 5; md.distToChange = 40;
        RegularDistanceIndic ind = null; FlareOnPassMax flare = null; OscillateTextAlpha flash = null;
        Text size = null, line = null; DogeText doge = null; Transform last = null;
        Host.Build(() =>
        {
            // distPosMulti 5 spaces the marker: the checks expect 5 m at x 5 first, then 10 m at x
            // 10.
            ind = With<RegularDistanceIndic>(Add<Text>()); ind.distPosMulti = 5; ind.val = "{0} m";
            ind.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            flash = With<OscillateTextAlpha>(Add<Text>()); flash.minMaxRate = new Vector3(0.2f, 1, 3); flash.enabled = false;
            flare = Add<FlareOnPassMax>(); flare.triggerSCript = flash;
            last = Add<SetAtPlayerPrefValDist>().transform;
            size = Add<Text>(); With<SetRandomFontSize>(size).minMax = new Vector2(20, 30);
            doge = Add<DogeText>(); doge.dogeTextPF = Host.MakePrefab(Add<Text>().gameObject);
            doge.fileLocation = "DogeText"; doge.setOnStart = true; doge.colors = new[] { Color.red };
            (doge.minPos = doge.maxPos = new GameObject().transform).position = new Vector3(3, 2, 0);
            line = Add<Text>(); SetRndmStringFromFile r = With<SetRndmStringFromFile>(line); r.text = line; r.fileLocation = "RandomStrings";
        });
        Host.Frame();
        Assert.Contains(line.text, Lines("RandomStrings"));
        // The stored lastDistance of 7 becomes the marker's x, and the to-go text stays empty
        // before the run starts.
        Assert.Equal((7f, "", "5 m", 5f), (last.localPosition.x, T("ToGoText"), ind.text.text, ind.transform.position.x));
        Assert.InRange(size.fontSize, 20, 30);

        GameManagerSpacy.gameManager.StartGame();
        Host.Frames(70);
        // size == null uses the engine's overloaded equality, so it holds once the font-size
        // text's object has been destroyed.
        Assert.True(size == null && !flash.enabled);
        Assert.Equal(("10 m", 10f), (ind.text.text, ind.transform.position.x));
        Assert.True(md.transform.localScale.x > 1.2f && md.text.color.g < 0.9f);
        Host.Frames(40);
        // Alpha must lie strictly between 0.2 and 1, the first two values of minMaxRate. The flash
        // is then switched off by hand and must stay off, so the flare fires only once.
        Assert.True(flare.happend && flash.enabled && flash.text.color.a is > 0.2f and < 1);
        flash.enabled = false;
        Host.Frames(40);
        Assert.False(flash.enabled);

        Host.Frames(160);
        Assert.True(GameManagerSpacy.gameManager.GetPlayerDead() && doge.transform.childCount > 3);
        foreach (Text c in doge.GetComponentsInChildren<Text>())
            Assert.True(System.Array.IndexOf(Lines("DogeText"), c.text) >= 0 && c.transform.position == new Vector3(3, 2, 0));
        // Distance is read back from playerStats, so the expected texts follow however far the run
        // went.
        float d = GameManagerSpacy.gameManager.playerStats["distance"];
        Assert.Equal(string.Format("You get {0} coins and \nmade it {1} meters!", 43f, d), T("StatsText"));
        Assert.Equal(((int)d + "", "57\nto go", 24f), (T("DistanceText"), T("ToGoText"), flare.transform.localPosition.x));
    }

    [Fact]
    public void OverridesUndoneOnDisable_BannerSlidesInHoldsAndLeaves()
    {
        Host.Reset();
        PlayerPrefs.SetInt("coins", 130);
        Text t = null, toGo = null, bare = null; SetFontData f = null; SetTransData s = null; GameManager gm = null; NewAreaText b = null; DogeText doge = null;
        Host.Build(() =>
        {
            t = new GameObject("T", typeof(RectTransform)).AddComponent<Text>();
            f = With<SetFontData>(t); f.text = t; f.rectTransform = (RectTransform)t.transform;
            f.setFontSize = f.setMinMaxFont = f.setAnchorMin = f.setAnchorMax = f.setPivot = f.setRectWH = f.setFontPos = true;
            f.fontSize = 30; f.fontPos = new Vector3(5, 6, 7); f.minMaxFontSize = f.anchorMax = f.rectWH = Vector2.one;
            s = With<SetTransData>(t); s.setRot = s.setScale = true; s.localRot = new Vector3(0, 0, 90); s.localScale = Vector3.one * 2;
            // Both setters are disabled straight after setup, so rest below records the text
            // before any override.
            f.enabled = s.enabled = false;
            SetFontData fallback = With<SetFontData>(bare = new GameObject("Bare", typeof(RectTransform)).AddComponent<Text>());
            fallback.setFontSize = fallback.setPivot = true; fallback.fontSize = 12;
            gm = Add<GameManager>();
            gm.newAreaText = b = Add<NewAreaText>(); b.gameObject.AddComponent<Image>();
            b.startX = -100; b.endX = 100; b.moveLerpMulti = 5; b.coolDownAtReach.coolDownTime = 1;
            With<ToGoGUI>(toGo = Add<Text>());
            doge = Add<DogeText>();
        });
        // No frame has run yet, so the fallback's font size of 12 is already applied during Build.
        Assert.Equal(12, bare.fontSize);
        RectTransform r = (RectTransform)t.transform;
        string Pose() => $"{t.fontSize} {t.resizeTextMinSize} {t.resizeTextMaxSize} {r.anchorMin}{r.anchorMax}{r.pivot}{r.sizeDelta}{r.localPosition}{r.localRotation.eulerAngles.z:F0}{r.localScale}";
        string rest = Pose();
        f.enabled = s.enabled = true;
        // The fontPos z of 7 comes out as 0 in localPosition, and a minMaxFontSize of one gives
        // both resize sizes 1.
        Assert.Equal("30 1 1 (0.00, 0.00)(1.00, 1.00)(0.00, 0.00)(1.00, 1.00)(5.00, 6.00, 0.00)90(2.00, 2.00, 2.00)", Pose());
        f.enabled = s.enabled = false;
        // Disabling must restore every value captured in rest.
        Assert.Equal(rest, Pose());

        Host.Frame();
        // With 130 coins stored, the to-go text reads -30. The DogeText with no settings counts as
        // null after the first frame, under the engine's equality.
        Assert.True(toGo.text == "-30\nto go" && doge == null);
        gm.NewAreaData(null);
        float x() => b.transform.localPosition.x;
        Host.Frames(41);
        float held = x();
        // 41 frames slide the banner from -100 to just left of 0; 40 frames later it hasn't moved,
        // held by the one-second cool-down.
        Assert.InRange(held, -2, 0);
        Host.Frames(40);
        Assert.Equal(held, x());
        Host.Frames(100);
        // After 100 more frames it reaches endX of 100, compared to one decimal place.
        Assert.Equal(100, x(), 1);
    }
}
