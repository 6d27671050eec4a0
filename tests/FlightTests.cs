/*
 * Checks ship flight and the 2D physics helpers, either in the SpeedySpace scene (Speedy) or in
 * small scenes built inside Host.Build. Bodies made by B have gravityScale 0, so only the
 * component under test moves them. Frames are stepped explicitly, and results are read from
 * Rigidbody2D velocities, positions, PlayerPrefs counters and GameManagerSpacy's death flag.
 * Screen input goes through Host taps and mouse holds at x 540. The expected numbers place pixel y
 * 1200 at 2.5 world units above the camera.
 */
using SpaceGravity;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests
{
    /// <summary>
    /// Loads SpeedySpace and runs one frame. Unless start is false it also starts the game, then
    /// returns the Player object.
    /// </summary>
    static GameObject Speedy(bool start = true)
    {
        Host.Reset(); Scenes.Register(); Host.LoadScene("SpeedySpace"); Host.Frame();
        if (start) GameManagerSpacy.gameManager.StartGame();
        return Host.Find("Player");
    }
    static GameObject O(string n, float x, float y, string tag = "Untagged", float z = 0)
    { var g = new GameObject(n) { tag = tag }; g.transform.position = new Vector3(x, y, z); return g; }
    /// <summary>
    /// Dynamic body with gravityScale 0 and a circle collider, so scene gravity never adds to the
    /// velocities being checked.
    /// </summary>
    static Rigidbody2D B(string n, float x, float y, string tag = "Untagged")
    { var g = O(n, x, y, tag); var b = g.AddComponent<Rigidbody2D>(); b.gravityScale = 0; g.AddComponent<CircleCollider2D>(); return b; }
    /// <summary>
    /// Trigger circle of radius r at (x, 0) that carries the component under test.
    /// </summary>
    static T Trig<T>(string n, float x, float r) where T : Component
    { var g = O(n, x, 0); var c = g.AddComponent<CircleCollider2D>(); c.radius = r; c.isTrigger = true; return g.AddComponent<T>(); }
    static T Add<T>(Component c) where T : Component => c.gameObject.AddComponent<T>();
    static void Move(string n, float x, float y) => Host.Find(n).transform.position = new Vector3(x, y, 0);
    static Vector2 V(string n) => Host.Find(n).GetComponent<Rigidbody2D>().velocity;
    /// <summary>
    /// Taps at x 540 and the given height, then runs one frame so the tap is handled before any
    /// check.
    /// </summary>
    static void Tap(float y) { Host.Tap(new Vector2(540, y)); Host.Frame(); }
    static bool Dead => GameManagerSpacy.gameManager.GetPlayerDead();

    [Fact]
    public void ShipFliesPulledAtClampedSpeed()
    {
        Speedy(); Host.Frames(100);
        Assert.True(V("Player").y > .1f);
        // After 100 frames the ship has bent upward and flies at the clamped speed of 8.02.
        Assert.Equal(8.02f, V("Player").magnitude, .02f);
    }

    [Fact]
    public void PullAndSpeedRules()
    {
        Host.Reset(); Rigidbody2D rb = null, b = null; SgtGravityReceiver2D r = null; SgtGravitySource s = null; VelocityController v = null;
        Host.Build(() =>
        {
            rb = B("Ship", 0, 0); r = Add<SgtGravityReceiver2D>(rb); r.usedGravMulti = 1;
            Add<SgtGravitySource>(rb); s = O("Src", 0, 0).AddComponent<SgtGravitySource>();
            b = B("B", 0, 50); v = Add<VelocityController>(b); v.minVelocity = 1; v.maxVelocity = 199.5f; v.returnToLerpInSec = 1;
        });
        float Pull(float x, float m)
        {
            // The source moves and changes Mass while the receiver is off for one frame. The ship
            // is then put back at rest at the origin, so the two measured frames start the same
            // way on every call. Multiplying by 1000 turns a velocity of 0.006 into 6.
            s.transform.position = new Vector3(x, 0, 0); s.Mass = m; r.enabled = false; Host.Frame();
            r.enabled = true; rb.velocity = Vector2.zero; rb.transform.position = Vector3.zero; Host.Frames(2);
            return rb.velocity.x * 1e3f;
        }
        b.velocity = Vector2.up * 300;
        // A source 2 units away with Mass 1 gives 6, and Mass 2 gives 12, so the pull scales with
        // mass. shortestDist records that distance, 2.
        Assert.Equal(6, Pull(2, 1), .01f);
        Assert.Equal(2, r.shortestDist, .001f);
        // The upward speed of 300 set on B is cut to the 199.5 maximum within these three frames.
        Assert.InRange(b.velocity.y, 199.5f, 199.6f);
        b.velocity = Vector2.right * .5f;
        Assert.Equal(12, Pull(2, 2), .01f);
        // Moving the source from 1 unit away to 0.5 does not change the pull.
        Assert.Equal(Pull(1, 2), Pull(.5f, 2), .01f);
        // There is no pull at 400 units but some at 399. In the same frames B's speed of 0.5 has
        // been raised to the minimum of 1, in the same direction.
        Assert.Equal(0, Pull(400, 2));
        Assert.True(Pull(399, 2) > 0 && b.velocity == Vector2.right);
        r.ToggleGrav();
        // After ToggleGrav the pull points away and is still reversed 46 frames later (3 + 40 +
        // 3). By the Pull after 5 more frames it is back to 6, and maxVelocity has meanwhile moved
        // from 199.5 to 200.
        Assert.True(Pull(2, 1) < 0); Host.Frames(40);
        Assert.True(Pull(2, 1) < 0 && v.maxVelocity == 200); Host.Frames(5);
        Assert.Equal(6, Pull(2, 1), .01f);
        // Boost(1) on a body at its limit of 5 leaves it at 105 after 45 frames. Over the next 8
        // frames it starts to fall back (90 to 104), while maxVelocity has risen to 6.06.
        v.lerpVel = true; v.maxVelocity = 5; b.velocity = Vector2.right * 5; v.Boost(1); Host.Frames(45);
        Assert.Equal(105, b.velocity.x, .01f); Host.Frames(8);
        Assert.InRange(b.velocity.x, 90, 104);
        Assert.Equal(6.06f, v.maxVelocity, .001f);
    }

    [Fact]
    public void FlightHelpersPushBodies()
    {
        // Layer 8 is named Planets so that AvoidPlanets can find it through hitLayerName.
        Host.Reset(); LayerMask.SetLayerName(8, "Planets");
        MoveTowardClosest2D mc = null; MoveTowardMouse2D mm = null; Rigidbody2D ast = null;
        Host.Build(() =>
        {
            // Camera of orthographic size 10 at the origin, used when MoveTowardMouse2D turns the
            // held mouse position into world space.
            O("Cam", 0, 0, "MainCamera", -10).AddComponent<Camera>().orthographicSize = 10;
            var pl = O("Planet", 5, 0); pl.layer = 8; pl.AddComponent<CircleCollider2D>().radius = 1;
            var av = B("Av", 0, .5f); av.velocity = Vector2.right;
            // Av heads right, at the planet on (5, 0), and is expected to turn aside. Av2 starts
            // inside the planet's radius and should move off with an x speed more than twice its y
            // speed.
            foreach (var r in new[] { av, B("Av2", 5.5f, .2f) }) { var ap = Add<AvoidPlanets>(r); ap.rayDsit = 10; ap.hitLayerName = "Planets"; }
            var add = Trig<AddToVelInArea2D>("Area", 100, 20); add.tagsForTrig = new[] { "Player" }; add.velSubPerSec = 100;
            // Slow enters the radius-20 area moving up at 60 and, with velSubPerSec 100, has lost
            // 4 of that speed after two frames.
            B("Slow", 100, 0, "Player").velocity = Vector2.up * 60;
            // Ast sits 2 units from the spin trigger's centre, inside its radius of 3. It is
            // expected to be pushed along +x and spun with positive angular velocity.
            Trig<SpinCloseAsteroids>("Spin", 200, 3); ast = B("Ast", 202, 0, "Asteroid");
            // Stick starts 2 units right of its parent and gets no velocity while it stays there.
            var st = B("Stick", 302, 0); st.transform.parent = O("Par", 300, 0).transform; Add<StickToStartPos>(st).forceMulti = 1;
            Add<ApplyForceToSelf>(B("Self", 400, 0)).forceToApply = Vector3.up * 2;
            // With the mouse held at (540, 1200), debugPos should be at (0, 2.5, 0), and the body
            // 5 units lower should be pushed up.
            mm = Add<MoveTowardMouse2D>(B("Mouse", 0, -5)); mm.maxForce = 100; mm.forceMulti = 10; mm.debugPos = O("Dbg", 0, 0).transform;
            mc = Trig<MoveTowardClosest2D>("Chaser", 500, 5); Add<Rigidbody2D>(mc).gravityScale = 0;
            mc.tagsToCollide = new[] { "Coin" }; mc.speed = 1; mc.dontAddForSec = 0;
            // Near is 3 units from the chaser and Far is 4, so the chaser should pick Near and
            // move toward +x.
            B("Near", 503, 0, "Coin"); B("Far", 496, 0, "Coin");
        });
        Host.HoldMouse(new Vector2(540, 1200)); Host.Frames(2);
        Assert.True(V("Av").x < 1 && V("Av").y > 0 && V("Av2").x > 2 * V("Av2").y && V("Av2").y > 0);
        Assert.Equal(56, V("Slow").y, .01f);
        Assert.True(ast.velocity.x > 0 && ast.angularVelocity > 0 && V("Stick") == Vector2.zero);
        // The constant force of 2 gives a velocity of 0.08 after two frames.
        Assert.Equal(.08f, V("Self").y, 1e-4f);
        Assert.True(mm.debugPos.position == new Vector3(0, 2.5f, 0) && V("Mouse").y > 0);
        Assert.True(mc.follow.name == "Near" && V("Chaser").x > 0);
        Move("Stick", 302, 6); Host.Find("Stick").transform.rotation = Quaternion.Euler(0, 0, 90);
        // Moved 6 units above its start and turned 90°, Stick gets exactly (0, −0.04), straight
        // down.
        Host.Frames(2); Assert.True(V("Stick") == new Vector2(0, -.04f));
    }

    [Fact]
    public void TaggedAreasAndGravitySources()
    {
        Host.Reset(); KickAndForceTowardTagged k = null; GameObject hull = null;
        Host.Build(() =>
        {
            // K is expected to pull tagged Player bodies inside radius 3 toward itself with force
            // 1, and to kick them by 2 when they leave.
            k = Trig<KickAndForceTowardTagged>("K", 0, 3); k.tagsForTrig = new[] { "Player" }; k.toward = k.transform; k.forceToApply = 1; k.kickWhenLeaving = 2;
            // Ghost is tagged Player but its collider is a trigger, and Rock is untagged; neither
            // should appear in surroundingGOs.
            B("Kicked", 2, 0, "Player"); B("Ghost", 1, 0, "Player").GetComponent<Collider2D>().isTrigger = true; B("Rock", 0, 1);
            // Hull holds the body while its child Skin holds the tagged collider, and the list
            // should name Hull, not Skin.
            hull = O("Hull", -2, 0); hull.AddComponent<Rigidbody2D>().gravityScale = 0; O("Skin", -2, 0, "Player").AddComponent<CircleCollider2D>().transform.parent = hull.transform;
            var g = Trig<GravitySource>("G", 100, 10); g.tagsForTrig = k.tagsForTrig; g.minDistUsed = 1;
            // Recv, 5 units from G and carrying a GravityReceiverBasic, should end three frames
            // later with velocity (−0.016, 0). None is inside the same area but has no receiver,
            // so it keeps a velocity of zero.
            var recv = B("Recv", 105, 0, "Player"); Add<GravityReceiverBasic>(recv); recv.velocity = Vector2.up;
            B("None", 100, 5, "Player");
            var d = Trig<GravitySourceDirReduced>("D", 200, 10); d.tagsForTrig = k.tagsForTrig; d.minDistUsed = 1; d.distToReduceForce = 10;
            Add<GravityReceiverBasic>(B("Red", 205, 5, "Player"));
        });
        Host.Frames(3);
        Assert.Equal(new[] { Host.Find("Kicked"), hull }, k.surroundingGOs);
        Assert.True(V("Kicked").x < 0 && V("None") == Vector2.zero && V("Recv") == new Vector2(-.016f, 0));
        // Red sits at offset (5, 5) from D, and the x to y ratio of its velocity is expected to be
        // 0.707.
        Assert.Equal(.707f, V("Red").x / V("Red").y, .01f);
        // Moving Kicked to x 10 and Hull to −10 takes both outside the 3-unit trigger. That
        // empties the list and gives Kicked its exit kick, which leaves it below −2 in x.
        Move("Kicked", 10, 0); Move("Hull", -10, 0); Host.Frames(2);
        Assert.Empty(k.surroundingGOs);
        Assert.True(V("Kicked").x < -2);
    }

    [Fact]
    public void ShipThatMeetsAPlanetDies()
    {
        var p = Speedy(); Host.Frames(200);
        // After 200 frames the run has ended, the ship is hidden and it lies within one unit of x
        // = 25.
        Assert.True(Dead && !p.activeSelf && Mathf.Abs(p.transform.position.x - 25) < 1);
    }

    [Fact]
    public void DieOnTouchRules()
    {
        // Three placements must not kill: Planet1 with DieOnTouch disabled, Planet2 with its
        // collider turned into a trigger, and Asteroid1 moved to (72, −8).
        Speedy(); Host.Find("Planet1").GetComponent<DieOnTouch>().enabled = false;
        Move("Player", 28, 0); Host.Frames(2);
        Host.Find("Planet2").GetComponent<Collider2D>().isTrigger = true; Move("Player", 50, 9); Host.Frames(2);
        Move("Asteroid1", 72, -8); Host.Frames(2);
        Assert.False(Dead);
        // At (60, 6.5) the ship dies within three frames, and Asteroid2 is thrown upward faster
        // than 100.
        Move("Player", 60, 6.5f); Host.Frames(3);
        Assert.True(Dead && V("Asteroid2").y > 100);
        // In a fresh scene, placing the ship at (−25, 0) also ends the run.
        Speedy(); Move("Player", -25, 0); Host.Frames(2);
        Assert.True(Dead);
    }

    [Fact]
    public void LeavingScreenRules()
    {
        var p = Speedy();
        Text top = Host.Find("TopWarning").GetComponent<Text>(), bottom = Host.Find("BottomWarning").GetComponent<Text>();
        // 400 units up, only the top warning shows, and after 51 frames its countdown reads 2.0.
        Move("Player", 0, 400); Host.Frames(51);
        Assert.True(top.gameObject.activeSelf && !bottom.gameObject.activeSelf);
        Assert.Equal("2.0", top.text);
        // Coming back to y 100 hides the warning, and the ship survives 200 frames there.
        Move("Player", 0, 100); Host.Frames(200);
        Assert.False(top.gameObject.activeSelf || Dead);
        // Below the screen, the bottom warning reads 0.2 after 141 frames. Within 12 more frames
        // the ship is dead and the warning is hidden.
        Move("Player", 0, -400); p.GetComponent<Rigidbody2D>().velocity = Vector2.right; Host.Frames(141);
        Assert.Equal("0.2", bottom.text); Host.Frames(12);
        Assert.True(Dead && !bottom.gameObject.activeSelf);
    }

    [Fact]
    public void ShipPicksUpTheCoinsOnItsPath()
    {
        Speedy(); Host.Frames(150);
        // 150 frames of flight collect exactly three coins and remove Coin3.
        Assert.Equal(3, PlayerPrefs.GetInt("coins"));
        Assert.Null(Host.Find("Coin3"));
    }

    [Fact]
    public void PickupRules()
    {
        Host.Reset(); Rigidbody2D p = null;
        Host.Build(() =>
        {
            // When collected, the gem should add 2 to the gems stat, destroy Shell and spawn a
            // copy of the Fx prefab.
            var c = Trig<CollectableWithBoost>("Gem", 0, 1); c.nameOfStat = "gems"; c.val = 2;
            c.destroyOnCollect = O("Shell", 0, 0); c.instantiateOnCollect = Host.MakePrefab(new GameObject("Fx"));
            p = B("Player", 5, 0, "Player"); Add<VelocityController>(p).maxVelocity = 500; B("Rock", 0, 0);
            var c3 = O("Gem3D", 50, 0); c3.AddComponent<SphereCollider>().isTrigger = true; c3.AddComponent<Collectable>().nameOfStat = "gems";
            Add<Rigidbody>(O("Player3D", 55, 0, "Player").AddComponent<SphereCollider>());
        });
        // The player moves right at 1 for one frame, is then put onto the gem, and leaves with a
        // speed of 151.
        p.velocity = Vector2.right; Host.Frame(); Move("Player", 0, 0); Host.Frames(3);
        Assert.Equal(2, PlayerPrefs.GetInt("gems"));
        Assert.True(!Host.Find("Shell") && Host.Find("Fx(Clone)"));
        Assert.Equal(151, p.velocity.magnitude, .1f);
        // Leaving to (0, 9) and coming back onto the gem, then touching the 3D gem with Player3D,
        // brings gems to 5.
        p.velocity = Vector2.zero; Move("Player", 0, 9); Host.Frame(); Move("Player", 0, 0); Move("Player3D", 50, 0); Host.Frames(2);
        Assert.Equal(5, PlayerPrefs.GetInt("gems"));
    }

    [Fact]
    public void HeldHoleFollowsTheFingerAbsorbsPlanetsAndParksOnRelease()
    {
        Speedy();
        var click = Host.Find("BlackHolePlacer").GetComponent<InstantiateOnClick>(); var x = Camera.main.transform.position.x;
        // Pixel y 1800 is (1800 − 960) / 96 = 8.75 units above the camera centre, the same scale
        // that puts 1200 at 2.5. Planet2 is moved to the camera's x at that height, where the held
        // hole appears.
        Move("Planet2", x, 8.75f); Host.HoldMouse(new Vector2(540, 1800)); Host.Frame();
        var hole = click.recent; var src = hole.GetComponent<SgtGravitySource>();
        Assert.True(Vector3.Distance(hole.transform.position, new Vector3(x, 8.75f, 0)) < .01f); Host.Frames(2);
        // Two frames later the hole has Mass 400 and has moved up past y 8.
        Assert.True(src.Mass == 400 && hole.transform.position.y > 8);
        Host.HoldMouse(new Vector2(540, 1200)); Host.Frame();
        // Holding at pixel y 1200 puts the hole (1200 − 960) / 96 = 2.5 units above the camera.
        Assert.Equal(2.5f + Camera.main.transform.position.y, hole.transform.position.y, .1f);
        Host.ReleaseMouse(); Host.Frame();
        // Releasing parks the hole at y −1000 instead of removing it.
        Assert.Equal(-1000, hole.transform.position.y);
        Host.Frames(25); Tap(1200);
        Assert.Same(hole, click.recent);
        // A tap 25 frames later reuses the same hole, whose Mass is back to 300.
        Assert.Equal(300, src.Mass);
    }

    [Fact]
    public void HoleEnergyRules()
    {
        Speedy(false);
        var click = Host.Find("BlackHolePlacer").GetComponent<InstantiateOnClick>(); var stats = click.charStats;
        click.GetComponent<Collider2D>().enabled = false;
        Tap(1200);
        // A tap before the game starts places a hole with no parent and leaves the placement timer
        // usable.
        Assert.True(click.recent.transform.parent == null && click.timePerPlacment.canUse);
        GameManagerSpacy.gameManager.StartGame(); Host.Frames(50);
        // Fifty frames after the start, the energy stat stands at 10.
        Assert.Equal(10, stats["energy"]);
        var hole = click.recent;
        // Mouse0 is pressed at (540, 1200) directly rather than through Tap. The hole shows, is
        // parented to the placer, and energy drops from 10 to 8.98.
        Input.mousePosition = new Vector3(540, 1200); Host.PressKey(KeyCode.Mouse0); Host.Frame();
        Assert.True(hole.activeSelf && hole.transform.parent == click.transform);
        Assert.Equal(8.98f, stats["energy"], .001f);
        Host.Frame(); float parked = stats["energy"];
        Tap(1500);
        // Another tap, at pixel y 1500, hides the hole and spends no energy.
        Assert.True(!hole.activeSelf && stats["energy"] == parked);
        Host.Frames(25); stats["energy"] = 1; Tap(1500);
        // With energy set to 1, a tap 25 frames later does not show the hole.
        Assert.False(hole.activeSelf);
        Host.Frame(); stats["energy"] = 5; Host.HoldMouse(new Vector2(540, 1200)); Host.Frame();
        // With energy set to 5, holding the mouse shows the hole and uses more than 1 within a
        // frame.
        Assert.True(hole.activeSelf && stats["energy"] < 4);
        stats["energy"] = .1f; Host.Frames(6);
        // With energy set to 0.1, six held frames end with both the hole and recent destroyed.
        Assert.True(!hole && !click.recent);
        float low = stats["energy"]; Host.Frames(24);
        // Energy then stays flat for 24 frames and gains about 1.92 over the next 50.
        Assert.Equal(low, stats["energy"]); Host.Frames(50);
        Assert.Equal(low + 1.92f, stats["energy"], .05f);
    }
}
