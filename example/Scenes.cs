// The engine's part for the main game: the scenes "SpeedySpace" (build index 0) and "ResearchMenu" (build
// index 1), built in code from the game's own components and wired as the game's scenes wire them. No scene
// file exists here, so these builders stand in for them; the example host and the tests load them through
// the stand-in (StandIn.Host.RegisterScene / LoadScene).
using Monetization;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public static class Scenes
{
    /// <summary>The layer planets sit on (named as the project's layer settings name it).</summary>
    public const int PlanetLayer = 8;
    public const string PlanetLayerName = "Planets";

    public static void Register()
    {
        Host.RegisterScene("SpeedySpace", 0, BuildSpeedySpace);
        Host.RegisterScene("ResearchMenu", 1, BuildResearchMenu);
    }

    // ---------------------------------------------------------------- SpeedySpace

    public static void BuildSpeedySpace()
    {
        LayerMask.SetLayerName(PlanetLayer, PlanetLayerName);

        // The controller comes first: GameManagerSpacy.Start sets the static gameManager others read in Start.
        GameObject controller = new GameObject("Controller") { tag = "GameController" };
        GameManagerSpacy gm = controller.AddComponent<GameManagerSpacy>();
        PlayerStats stats = controller.AddComponent<PlayerStats>();
        EnergySystem energy = controller.AddComponent<EnergySystem>();
        OptionsMenuController options = controller.AddComponent<OptionsMenuController>();
        AllCostumeData costumeData = controller.AddComponent<AllCostumeData>();
        costumeData.costumes = Costumes();
        TryShip tryShip = controller.AddComponent<TryShip>();
        tryShip.allCostumeData = costumeData;
        gm.playerStats = stats;
        gm.optionsMenuController = options;
        gm.canDie = true;
        gm.cameShakeTimeAtDeath = 1f;
        gm.playerDeathPF = Prefab(new GameObject("DeathEffect"), typeof(ParticleSystem));

        // The ship: launched to the right, gravity bends its path, VelocityController keeps its speed.
        GameObject player = Obj("Player", 0, 0, tag: "Player");
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        body.velocity = new Vector2(4f, 0f);
        player.AddComponent<CircleCollider2D>().radius = 0.5f;
        SgtGravityReceiver2D receiver = player.AddComponent<SgtGravityReceiver2D>();
        receiver.gravMulti = 1f;
        receiver.usedGravMulti = 1f;
        VelocityController velocity = player.AddComponent<VelocityController>();
        velocity.minVelocity = 4f;
        velocity.maxVelocity = 6f;
        gm.playerGO = player;
        gm.playerGravRec = receiver;

        // The sun (a supernova: its trigger kills) behind, planets ahead on the ship's path.
        GameObject sun = Obj("Sun", -30, 0, tag: "SuperNova");
        sun.AddComponent<CircleCollider2D>().radius = 6f;
        sun.GetComponent<CircleCollider2D>().isTrigger = true;
        sun.AddComponent<SgtGravitySource>().Mass = 200f;
        sun.AddComponent<DieOnTouch>();
        gm.sunGO = sun;
        float[,] planets = { { 28, 0, 2.5f, 150 }, { 50, 9, 2, 100 }, { 72, -8, 3, 120 } }; // x, y, radius, mass
        for (int i = 0; i < planets.GetLength(0); i++)
        {
            GameObject planet = Obj("Planet" + (i + 1), planets[i, 0], planets[i, 1], tag: "Planet");
            planet.layer = PlanetLayer;
            planet.AddComponent<CircleCollider2D>().radius = planets[i, 2];
            planet.AddComponent<SgtGravitySource>().Mass = planets[i, 3];
            planet.AddComponent<DieOnTouch>();
        }
        float[,] coins = { { 8, 0 }, { 13, 0.3f }, { 18, -0.3f } };
        for (int i = 0; i < coins.GetLength(0); i++)
        {
            GameObject coin = Obj("Coin" + (i + 1), coins[i, 0], coins[i, 1], tag: "Coin");
            CircleCollider2D trigger = coin.AddComponent<CircleCollider2D>();
            trigger.isTrigger = true;
            Collectable collectable = coin.AddComponent<Collectable>();
            collectable.nameOfStat = "coins";
            collectable.val = 1;
        }
        float[,] asteroids = { { 40, -6 }, { 60, 7 } };
        for (int i = 0; i < asteroids.GetLength(0); i++)
        {
            GameObject asteroid = Obj("Asteroid" + (i + 1), asteroids[i, 0], asteroids[i, 1], tag: "Asteroid");
            asteroid.AddComponent<Rigidbody2D>().gravityScale = 0f;
            asteroid.AddComponent<CircleCollider2D>().radius = 1f;
            asteroid.AddComponent<DieOnTouch>();
        }

        // UI
        Transform canvas = new GameObject("Canvas").transform;
        gm.pauseText = Label("PauseText", canvas, "");
        gm.pauseImage = new GameObject("PauseImage").AddComponent<Image>();
        gm.pauseImage.transform.parent = canvas;
        gm.pauseButton = new GameObject("PauseButton").AddComponent<Button>();
        gm.pauseButton.transform.parent = canvas;
        Label("DistanceText", canvas, "0").gameObject.AddComponent<SetStatPropToText>().propName = "distance";
        Text statsText = Label("StatsText", canvas, "");
        PropToText propToText = statsText.gameObject.AddComponent<PropToText>();
        propToText.text = statsText;
        propToText.properties = new[] { "coins", "distance" };
        propToText.charStats = stats;
        Text toGo = Label("ToGoText", canvas, "");
        toGo.gameObject.AddComponent<ToGoGUI>().text = toGo;
        Text maxText = Label("MaxDistanceText", canvas, "MAX");
        MaxDsitance maxDistance = maxText.gameObject.AddComponent<MaxDsitance>();
        maxDistance.text = maxText;
        maxDistance.newSize = new Vector3(1.5f, 1.5f, 1f);
        maxDistance.closeColor = Color.red;
        maxDistance.defaultColor = Color.white;
        maxDistance.distToChange = 15f;

        // Shown until the run starts, when the pause button comes on. On death "Game over" shows, the screen
        // darkens and the distance fades out.
        Label("TapToStart", canvas, "Tap to start").gameObject.AddComponent<ToggleGOActiveOnGameStart>();
        gm.pauseButton.enabled = false;
        gm.pauseButton.gameObject.AddComponent<ToggleScriptOnGameStart>().otherScript = gm.pauseButton;
        canvas.gameObject.AddComponent<ActivateOnLose>().goActOnLoose = new[] { Label("GameOver", canvas, "Game over", active: false).gameObject };
        Image fade = new GameObject("DeathFade").AddComponent<Image>();
        fade.transform.parent = canvas;
        fade.color = new Color(0f, 0f, 0f, 0f);
        fade.gameObject.AddComponent<ChangeImageAlphaOnDeath>().moveTowardAlphaPerSec = 0.5f;
        Host.Find("DistanceText").AddComponent<ChangeTextAlphaOnDeath>().moveTowardAlphaPerSec = -1f;

        // The death screen: SetFinalMessage's text and the panels it picks from.
        Text topWarning = Label("TopWarning", canvas, "", active: false);
        Text bottomWarning = Label("BottomWarning", canvas, "", active: false);
        GameObject giftCanvas = new GameObject("GiftCanvas");
        giftCanvas.transform.parent = canvas;
        energy.textForFeedback = Label("GiftText", giftCanvas.transform, "");
        giftCanvas.SetActive(false);
        Text finalText = Label("FinalMessage", canvas, "");
        SetFinalMessage finalMessage = finalText.gameObject.AddComponent<SetFinalMessage>();
        finalMessage.text = finalText;
        finalMessage.fileLocationAdvice = "Advice";
        finalMessage.fileLocationFactoids = "Factoids";
        finalMessage.energySystem = energy;
        finalMessage.tryShipScript = tryShip;
        finalMessage.maxfont = new Font { name = "MaxFont" };
        finalMessage.giftCanvas = giftCanvas;
        finalMessage.pleaseRateUs = Label("RateUs", canvas, "Enjoying the flight? Please rate us!", active: false).gameObject;
        finalMessage.tryShipRoot = Label("TryShipRoot", canvas, "Try a new ship for one run!", active: false).gameObject;
        finalMessage.resetButton = ButtonLabel("ResetButton", canvas, "Play again");
        finalMessage.resetButtonOther = ButtonLabel("ResetButtonOther", canvas, "New ship: 100 coins");

        // Bounds above and below the play area, each covering all beyond its edge at y 301 or -301 (y 300
        // splits the top warning from the bottom one).
        GameObject top = Obj("TopBound", 0, 50301), bottom = Obj("BottomBound", 0, -50301);
        foreach (GameObject bound in new[] { top, bottom })
        {
            BoxCollider2D box = bound.AddComponent<BoxCollider2D>();
            box.size = new Vector2(100000f, 100000f);
            box.isTrigger = true;
            HandleLeavingScreen leaving = bound.AddComponent<HandleLeavingScreen>();
            leaving.timeTilDeath = 3f;
            leaving.ColliderGOs = new[] { top, bottom };
            leaving.textToPutWarning = new[] { topWarning, bottomWarning };
        }

        // The main camera follows the ship.
        GameObject camObj = new GameObject("MainCamera") { tag = "MainCamera" };
        camObj.transform.position = new Vector3(2f, 0f, -10f);
        camObj.AddComponent<Camera>().orthographicSize = 10f;
        AudioListener listener = camObj.AddComponent<AudioListener>();
        camObj.AddComponent<CameraShake>().shakeAmount = 0.5f;
        SpeedySpaceCamController follow = camObj.AddComponent<SpeedySpaceCamController>();
        follow.target = player.transform;
        follow.offset = new Vector3(2f, 0f, -10f);
        follow.lerpStartEndGrowth = new Vector3(1f, 5f, 0.5f);
        follow.minY = -290f;
        follow.maxY = 290f;
        // The camera stops following at death, so the shake plays where the ship was lost.
        camObj.AddComponent<SetScriptOnPlayerDeath>().otherScript = follow;

        // Music: two tracks crossfaded past criticalDist, a sting and the button click.
        GameObject music = new GameObject("Music");
        MusicManger manager = music.AddComponent<MusicManger>();
        manager.audioListener = listener;
        manager.criticalDist = 20f;
        manager.withOUTDrums = Source("MusicNoDrums", music.transform, 0.2f);
        manager.withDrums = Source("MusicDrums", music.transform, 0f);
        manager.bwahhhh = Source("Bwahhhh", music.transform, 1f);
        manager.bwahhhh.enabled = false;
        manager.buttonClick = Source("ButtonClick", music.transform, 1f);

        // The black-hole placer: a tap drops the hole at its world point; its collider covers the play area
        // so that OnMouseDown reaches it too.
        GameObject hole = new GameObject("BlackHole");
        hole.AddComponent<SgtGravitySource>().Mass = 300f;
        hole.AddComponent<Rigidbody2D>().gravityScale = 0f; // a trigger meets the planets' static colliders only with a body
        CircleCollider2D holeTrigger = hole.AddComponent<CircleCollider2D>();
        holeTrigger.radius = 1f;
        holeTrigger.isTrigger = true;
        hole.AddComponent<AbsorbMassFromPlanet>();
        Host.MakePrefab(hole);
        GameObject placer = new GameObject("BlackHolePlacer");
        BoxCollider2D area = placer.AddComponent<BoxCollider2D>();
        area.size = new Vector2(100000f, 600f);
        area.isTrigger = true;
        InstantiateOnClick onClick = placer.AddComponent<InstantiateOnClick>();
        onClick.placeables = new[] { hole };
        onClick.charStats = stats;
        onClick.maxEnergy = 10f;
        onClick.costForInst = 1f;
        onClick.costPerSecActive = 1f;
        onClick.energyGrowthPerSec = 2f;
        onClick.followFinger = true;
        onClick.timePerPlacment = new Utilites.CoolDownData { coolDownTime = 0.5f };
    }

    // ---------------------------------------------------------------- ResearchMenu

    public static void BuildResearchMenu()
    {
        GameObject camObj = new GameObject("MainCamera") { tag = "MainCamera" };
        camObj.transform.position = new Vector3(0f, 0f, -10f);
        camObj.AddComponent<Camera>().orthographicSize = 10f;
        camObj.AddComponent<CameraShake>().shakeAmount = 0.3f;

        AllCostumeData costumeData = new GameObject("CostumeData").AddComponent<AllCostumeData>();
        costumeData.costumes = Costumes();

        Transform canvas = new GameObject("Canvas").transform;
        Text title = Label("TitleText", canvas, "Research a new ship: 100 coins");
        GameObject next = ButtonLabel("NextButton", canvas, "Next");

        // The hole the new ship comes out of; its spin starts with the motion.
        GameObject hole = Obj("Hole", 0, -4);
        RotateConstant spin = hole.AddComponent<RotateConstant>();
        spin.scale = 2f;
        spin.enabled = false;

        // The ship follows ShipTarget, which rides ResearchTarget out to maxPos and then sinks to its origin.
        GameObject shipStart = Obj("ShipStart", 0, -4), shipEnd = Obj("ShipEnd", 0, 3);
        GameObject targetRoot = Obj("ResearchTarget", -3, 0);
        GameObject shipTarget = Obj("ShipTarget", -3, 3);
        shipTarget.transform.parent = targetRoot.transform;
        ResearchTargetPos research = targetRoot.AddComponent<ResearchTargetPos>();
        research.shipTarget = shipTarget;
        research.startPos = shipStart.transform;
        research.endPos = shipEnd.transform;
        research.shipMoveLerp = 3f;
        research.moveRate = new Vector3(0.05f, 0f, 0f);
        research.maxPos = new Vector3(3f, 0f, 0f);
        research.rotAmount = new Vector3(0f, 0f, 5f);
        research.bhScript = spin;
        research.finalMoveVal = 3f;
        research.rotLerpMulti = 2f;
        research.doneDelay = 0.5f;

        GameObject controller = new GameObject("ResearchController");
        SpendResearcherController spend = controller.AddComponent<SpendResearcherController>();
        spend.allCostumeData = costumeData;
        spend.cameraShake = 0.5f;
        spend.researchPosScript = research;
        spend.nextButton = next;
        spend.blackhole = hole;
        spend.title = title;
        spend.onSpendSource = controller.AddComponent<AudioSource>();
    }

    // ---------------------------------------------------------------- shared parts

    /// <summary>The costumes, each with its ship prefab; titles hold a literal backslash-n.</summary>
    static CostumeInfo[] Costumes()
    {
        string[,] data = { { "classic", @"The\nClassic" }, { "rocket", @"Red\nRocket" }, { "ufo", @"Flying\nSaucer" },
                           { "doge", @"Such\nDoge" }, { "golden", @"Golden\nArk" } };
        CostumeInfo[] costumes = new CostumeInfo[data.GetLength(0)];
        for (int i = 0; i < costumes.Length; i++)
        {
            GameObject ship = Prefab(new GameObject("Ship_" + data[i, 0]), typeof(SpriteRenderer));
            // The last one is not released yet.
            costumes[i] = new CostumeInfo { id = data[i, 0], title = data[i, 1], go = ship, active = i < costumes.Length - 1 };
        }
        return costumes;
    }

    static GameObject Prefab(GameObject go, System.Type component)
    {
        go.AddComponent(component);
        return Host.MakePrefab(go);
    }

    static GameObject Obj(string name, float x, float y, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    static Text Label(string name, Transform parent, string text, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        Text label = go.AddComponent<Text>();
        label.text = text;
        go.SetActive(active);
        return label;
    }

    /// <summary>A button with its label, hidden until a script shows it.</summary>
    static GameObject ButtonLabel(string name, Transform parent, string text)
    {
        Text label = Label(name, parent, text);
        label.gameObject.AddComponent<Button>();
        label.gameObject.SetActive(false);
        return label.gameObject;
    }

    static AudioSource Source(string name, Transform parent, float volume)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        AudioSource source = go.AddComponent<AudioSource>();
        source.volume = volume;
        go.AddComponent<AudioLowPassFilter>().enabled = false;
        return source;
    }
}
