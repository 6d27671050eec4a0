/*
 * Builds small scenes from gameplay components in code, steps frames through Host, and checks
 * positions, velocities, counts and flags against numbers worked out from the component settings.
 * Sc, imported statically, supplies the helpers: frame and key wrappers, object creation at a
 * position, add-and-configure extensions, gravity-free rigidbodies, sphere colliders and tolerance
 * asserts. Each test resets Host, places its objects, drives input and frames, then asserts.
 * Expected values assume a default step of 0.02 s: ten frames at half gravity give -9.81 × 0.5 ×
 * 0.02 × 10.
 */
using PigeonCoopToolkit.Effects.Trails;
using PigeonCoopToolkit.Utillities;
using StandIn;
using UnityEngine;
using Xunit;
using static Sc;
using Object = UnityEngine.Object;

// Other games' scenes, built in code from the real components.
static class Sc
{
    /// <summary>
    /// Steps n frames, one by default.
    /// </summary>
    public static void F(int n = 1) => Host.Frames(n);
    public static void Key(KeyCode k) => Host.PressKey(k);
    public static Vector3 V(float x = 0, float y = 0, float z = 0) => new Vector3(x, y, z);
    public static GameObject Go(string n, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var g = new GameObject(n) { tag = tag }; g.transform.position = V(x, y, z); return g;
    }
    /// <summary>
    /// Adds the component and runs set on it before returning it, so an object is added and
    /// configured in one expression.
    /// </summary>
    public static T Add<T>(this GameObject g, System.Action<T> set = null) where T : Component
    {
        var c = g.AddComponent<T>(); set?.Invoke(c); return c;
    }
    /// <summary>
    /// The same as the GameObject overload, starting from any component on the object.
    /// </summary>
    public static T Add<T>(this Component o, System.Action<T> set = null) where T : Component => o.gameObject.Add(set);
    /// <summary>
    /// Mass m and gravity off, so only the components under test move the body.
    /// </summary>
    public static Rigidbody Rb(this GameObject g, float m = 1) => g.Add<Rigidbody>(b => { b.mass = m; b.useGravity = false; });
    /// <summary>
    /// A sphere collider of radius r, 0.5 by default, optionally a trigger.
    /// </summary>
    public static GameObject Ball(string n, float x, float y, float z, string tag = "Untagged", bool trigger = false, float r = .5f) =>
        Go(n, x, y, z, tag).Add<SphereCollider>(c => { c.radius = r; c.isTrigger = trigger; }).gameObject;
    public static void Put(Component c, float x = 0, float y = 0, float z = 0) => c.transform.position = V(x, y, z);
    /// <summary>
    /// Passes when a lies within tol of e, both ends included.
    /// </summary>
    public static void Near(float e, float a, float tol = 1e-3f) => Assert.InRange(a, e - tol, e + tol);
    /// <summary>
    /// Compares vectors by the length of their difference and shows both in the failure message.
    /// </summary>
    public static void Near(Vector3 e, Vector3 a, float tol = 1e-3f) => Assert.True((e - a).magnitude <= tol, $"expected {e}, got {a}");
    public static int Count<T>() where T : Object => Object.FindObjectsOfType<T>().Length;
}

public class Tank
{
    /// <summary>
    /// Fresh A or D presses shift the tank sideways with its trails, and the tank and its track
    /// texture advance every frame. The gun fires only when it is not already firing.
    /// </summary>
    [Fact]
    public void ShiftsOnFreshAOrDWithTrailsFiresWhenIdle()
    {
        Host.Reset();
        var mat = new Material();
        var tank = Go("Tank").Add<TankAlwaysForward>(c => { c.TrailMaterial = mat; c.Speed = .1f; c.TrailSpeed = .5f; }).transform;
        tank.Add<TankTranslator>(c => { c.TranslateDistance = 2; c.TrailTranslationEnabled = true; });
        var trail = Go("Trail").AddComponent<TrailRenderer_Base>(); trail.transform.parent = tank;
        var shell = Host.MakePrefab(Go("Shell")).Add<TankProjectile>(c => { c.Speed = 10; c.Lifetime = .3f; });
        var noz = Go("Nozzle", 0, 1).transform; noz.rotation = Quaternion.Euler(0, 90, 0);
        Go("Gun").Add<Animation>(a => a.clip = new AnimationClip { length = .1f }).Add<TankWeaponController>(c => { c.ProjectilePrefab = shell; c.Nozzle = noz; });
        F(); Key(KeyCode.A); Key(KeyCode.D); F();
        // Two frames at Speed .1 per frame give z .2; the sideways shift equals TranslateDistance
        // 2, and the trail is moved by the same amount.
        Near(V(2, 0, .2f), tank.position); Near(V(2), trail.Translated);
        Host.HoldKey(KeyCode.D); F(3); Host.ReleaseKey(KeyCode.D);
        // Five frames in all give z .5 and a texture offset of 5 × TrailSpeed .5 = 2.5.
        Near(V(0, 0, .5f), tank.position); Near(V(), trail.Translated); Near(2.5f, mat.mainTextureOffset.x);
        Key(KeyCode.Space); F(); var shot = Object.FindObjectOfType<TankProjectile>().transform;
        // A second Space one frame later adds no shell; the first has moved 10 × 0.02 = 0.2 from
        // (0,1) along the nozzle's forward, which is +x after the 90 degree y turn.
        Key(KeyCode.Space); F(); Assert.Equal(1, Count<TankProjectile>()); Near(V(.2f, 1), shot.position);
        // Five more frames outlast the .1 s firing animation, so Space fires again.
        F(5); Key(KeyCode.Space); F(); Assert.Equal(2, Count<TankProjectile>());
        // Twenty frames, 0.4 s, exceed the 0.3 s lifetime, and both shells are gone.
        F(20); Assert.Equal(0, Count<TankProjectile>());
    }
}

public class PlayerControls
{
    /// <summary>
    /// Holding W runs and moves the player, and Space fires; a mouse drag pushes each Fling body
    /// once per press.
    /// </summary>
    [Fact]
    public void WRunsSpaceFiresFlingPushesInCoolDown()
    {
        Host.Reset();
        var cam = Go("Cam").AddComponent<Animator>(); var gun = Go("Gun").AddComponent<Animator>();
        var p = Go("Player").Add<FPSController>(c => { c.moveSpeed = 5; c.CamAnimator = cam; c.WeaponAnimator = gun; }).transform;
        var a = Go("Ball").Rb(); a.Add<Fling>(c => c.timTilNewSwipe.coolDownTime = .1f);
        var b = Go("Ball2").Rb(); b.Add<Fling>(c => { c.flipDir = true; c.timTilNewSwipe.coolDownTime = .1f; });
        Host.HoldKey(KeyCode.W); F(10); Key(KeyCode.Space); F();
        Assert.True(cam.GetBool("Running") && gun.GetBool("Fire"));
        Host.ReleaseKey(KeyCode.W); F(); Assert.False(cam.GetBool("Running") || gun.GetBool("Fire"));
        // W stays held for eleven frames, including the Space frame, so the player moves 5 × 0.02
        // × 11 = 1.1 along z.
        Near(V(0, 0, 1.1f), p.position);
        Host.HoldMouse(V()); F(); Host.HoldMouse(V(100)); F(10);
        // flipDir makes the second body move along y instead of x for the same drag.
        Near(V(.1f), a.velocity); Near(V(0, .1f), b.velocity);
        // Dragging on without releasing adds nothing.
        Host.HoldMouse(V(300)); F(2); Near(V(.1f), a.velocity);
        // A new press after release, followed by a new drag, adds another 0.1, giving 0.2.
        Host.ReleaseMouse(); F(); Host.HoldMouse(V(300)); F(); Host.HoldMouse(V(400)); F(2); Near(V(.2f), a.velocity);
    }
}

public class WaterArea
{
    /// <summary>
    /// Three area components on one trigger sort entering bodies by tag into fish lists and a boat
    /// and push them while they are inside. Each forgets its bodies once they leave.
    /// </summary>
    [Fact]
    public void AreasPushBodiesThatEnterDropThemOnExitByTag()
    {
        Host.Reset();
        var area = Go("Water"); area.Add<BoxCollider>(c => { c.isTrigger = true; c.size = V(20, 20, 20); });
        var fish = Ball("Fish", -2, 0, 0, "Fish").Rb(2); var boat = Ball("Boat", 2, 0, 0, "Boat").Rb(4); var prop = Ball("Prop", 0, 2, 0, "Prop").Rb(2);
        var k = area.Add<KickAndForceInArea>(c => c.forceToApply = V(0, 10));
        var t = area.Add<KickAndForceInAreaTagged>(c => { c.tagToCheck = "Prop"; c.forceToApply = V(10); });
        var w = area.Add<KickAndForceToward>(c => { c.forceToApply = 3; c.toward = Go("Buoy", 0, 0, 1000).transform; });
        // KickAndForceInArea takes the 'Fish' body and the tagged variant only 'Prop';
        // KickAndForceToward tracks two surrounding bodies plus the boat.
        F(5); Assert.Equal(new[] { fish.gameObject }, k.surroundingFish); Assert.Equal(new[] { prop.gameObject }, t.surroundingFish);
        Assert.True(k.boat == boat.gameObject && w.boat == boat.gameObject && w.surroundingFish.Count == 2);
        Near(V(0, .4f, .24f), fish.velocity); Near(V(0, .8f, .06f), boat.velocity); Near(V(.4f, 0, .24f), prop.velocity);
        // Moving each body 50 units along x takes it out of the 20-unit box.
        foreach (var r in new[] { fish, boat, prop }) r.transform.position += V(50);
        F(); Assert.Empty(k.surroundingFish); Assert.Null(k.boat); Assert.Empty(t.surroundingFish);
        Assert.Empty(w.surroundingFish); Assert.Null(w.boat);
        // With every area cleared, the fish's velocity no longer changes.
        var v = fish.velocity; F(3); Near(v, fish.velocity);
    }

    /// <summary>
    /// Seekers, a door, a spotlight and a buoy share one scene, and each reacts to what enters its
    /// collider.
    /// </summary>
    [Fact]
    public void SeekerDoorLightBuoyReact()
    {
        Host.Reset();
        var spawner = Ball("Spawner", 0, 0, 50, "Player"); var late = Ball("Late", 0, 0, 60, "Player"); Ball("Early", -1, 0, 0, "Player");
        // Local factory for a trigger of radius 3 at the origin; the two seekers differ only in
        // followWhenLeave.
        MoveTowardClosest Seeker(bool follow) => Ball("Seeker", 0, 0, 0, trigger: true, r: 3).Rb().Add<MoveTowardClosest>(c =>
            { c.tagsToCollide = new[] { "Player" }; c.speed = 1; c.dontAddForSec = .5f; c.spawner = spawner; c.followWhenLeave = follow; });
        var keep = Seeker(true); var drop = Seeker(false);
        var buoy = Go("Buoy", 10).Rb(); buoy.Add<ReturnToStartPos>(c => { c.timeTilRespond = .2f; c.radiusForLeave = 1; c.maxForce = 1; });
        var door = Go("Door", 20).AddComponent<BoxCollider>(); door.Add<TempDisableOnCollision>(c => { c.timeTilDeactivate = .1f; c.timeTilReactivate = .2f; });
        var sprite = Go("Sprite").AddComponent<SpriteRenderer>(); sprite.transform.parent = door.transform;
        var ball = Ball("Ball", 20, 0, 0);
        var spot = Ball("Spot", 40, 0, 0, trigger: true, r: 2).AddComponent<Light>();
        spot.Add<LookAtCollided>(c => { c.openAng = 60; c.closedAng = 10; c.rateTowardAng = 1; });
        var diver = Ball("Diver", 40, 0, 50);
        // Four frames in, the door is still solid and the empty spotlight shows openAng 60.
        F(4); Assert.False(door.isTrigger); Near(60, spot.spotAngle);
        // After 18 frames, 0.36 s, the ball overlapping the door has turned it into a trigger and
        // hidden its sprite.
        F(14); Assert.True(door.isTrigger && !sprite.enabled);
        // Thirty frames in, keep's inTrigger is still empty, although Early has overlapped it from
        // the start.
        F(12); Assert.True(door.isTrigger); Assert.Empty(keep.inTrigger);
        // Moves the spawner and late into the seekers, the buoy 5 units from its start and the
        // diver into the spotlight.
        Put(spawner.transform, 1); Put(late.transform, 0, 2); Put(buoy, 15); Put(diver.transform, 41);
        // Only late is taken in, the non-following seeker follows late, and keep is pushed toward
        // late along +y.
        F(2); Assert.Equal(new[] { late }, keep.inTrigger); Assert.Equal(late, drop.follow); Assert.True(keep.GetComponent<Rigidbody>().velocity.y > 0);
        // The spot turns to face the diver at +x and narrows to closedAng 10.
        Near(Vector3.right, spot.transform.forward); Near(10, spot.spotAngle);
        Assert.True(buoy.transform.position.x > 14);
        foreach (var g in new[] { late, diver, ball }) Put(g.transform, 0, 0, 60);
        // keep, which has followWhenLeave, still holds late after it leaves; drop lets it go.
        F(2); Assert.Equal(new[] { late }, keep.inTrigger); Assert.Empty(drop.inTrigger);
        // With the diver gone the spot opens to 60 again, and with the ball gone the door turns
        // solid and its sprite shows again.
        Near(60, spot.spotAngle); Assert.True(!door.isTrigger && sprite.enabled);
        F(10); Near(V(10, 10), buoy.transform.position, .1f);
    }

    /// <summary>
    /// Half gravity, attraction to a gravity source, rotation and emission driven by speed, and a
    /// 2D zone that turns a lamp on while the player is inside.
    /// </summary>
    [Fact]
    public void GravitySpeedEffectsAndPlayerZone()
    {
        Host.Reset();
        var g = Go("Heavy").AddComponent<Rigidbody>(); g.Add<SetGravityMulti>(c => c.gravMulti = .5f);
        var orb = Go("Orbiter", 0, 0, 10).Rb(10); orb.Add<SgtGravityReceiver>();
        Go("Planet", 2, 0, 10).Add<SgtGravitySource>(c => c.Mass = 4);
        var boat = Go("Boat", 0, 0, 20).Rb(); boat.velocity = V(1.7f);
        var wheel = Go("Wheel").Add<RotateBasedOnSpeed>(c => { c.dependent = boat.gameObject; c.scale = 1; }).transform;
        var ps = Go("Wake").AddComponent<ParticleSystem>();
        Go("Em").Add<EmissionBySpeed>(c => { c.basedOn = boat.gameObject; c.partSys = new[] { ps }; });
        var lamp = Go("Lamp"); lamp.SetActive(false);
        Go("Zone").Add<CircleCollider2D>(c => c.isTrigger = true).Add<ActivateWhenPlayerClose>(c => c.toActivate = lamp);
        var diver = Go("Diver", 0, 5, 0, "Player").AddComponent<CircleCollider2D>();
        // SetGravityMulti turns built-in gravity off and applies half of it itself: ten frames
        // give -9.81 × 0.5 × 0.02 × 10 ≈ -0.98.
        F(10); Assert.False(g.useGravity); Near(-9.81f * .5f * .02f * 10, g.velocity.y);
        // The wheel turns 1.7 degrees per frame for boat speed 1.7 at scale 1, so 17 after ten
        // frames.
        Near(.04f, orb.velocity.x); Near(17, wheel.localEulerAngles.x, .01f); Near(5, ps.emissionRate);
        Assert.False(lamp.activeSelf);
        // At y .5 the diver's circle overlaps the zone and the lamp turns on; back at y 5 it turns
        // off again.
        Put(diver, 0, .5f); F(); Assert.True(lamp.activeSelf);
        Put(diver, 0, 5); F(); Assert.False(lamp.activeSelf);
        // Eight steps of 0.005 s make 0.04 s, so velocity drops by 9.81 × 0.5 × 0.04.
        float vy = g.velocity.y; Host.Frames(8, .005f); Near(vy - 9.81f * .5f * .04f, g.velocity.y);
    }
}

public class SpawningAndLifetimes
{
    /// <summary>
    /// A spawner capped at three crates with timed deletion, objects that destroy or disable
    /// themselves after 0.1 s, and one-time random placement and rotation.
    /// </summary>
    [Fact]
    public void SpawnsUpToMaxAndTimedObjectsAct()
    {
        Host.Reset();
        var crate = Host.MakePrefab(Go("Crate")); crate.Add<Rigidbody2D>(r => r.gravityScale = 0);
        var sp = Go("Spawner", 1).Add<Spawner>(c => { c.spawn = crate; c.timeBetween = .1f; c.maxSpawned = 3; c.deleteAfterXTime = true; c.timeDelete = .5f; c.kick = true; c.dirToKick = Go("O").transform; });
        var bomb = Go("Bomb"); bomb.Add<DestroyAfterTime>(c => c.lifetime = .1f);
        var fuse = Go("Fuse"); fuse.Add<KillAfterTime>(c => c.secToLive = .1f);
        var spin = Go("Torch").AddComponent<RotateConstant>(); var ps = spin.Add<ParticleSystem>();
        var dpa = spin.Add<DisablePartAfter>(c => { c.secToLive = .1f; c.disableAtOff = new MonoBehaviour[] { spin }; c.disablePartOff = new[] { ps }; });
        var yes = Go("Yes").Add<ChanceReposition>(c => { c.chanceOfChange = 1; c.newLocalPos = V(0, 3); }).transform;
        var no = Go("No").Add<ChanceReposition>(c => { c.chanceOfChange = 0; c.newLocalPos = V(0, 3); }).transform;
        var rand = Go("Rand").Add<RandomPos>(c => { c.setOnStart = true; c.minPos = Go("Min").transform; c.maxPos = Go("Max", 1, 2, 3).transform; }).transform;
        var rot = Go("Rot").transform; rot.rotation = Quaternion.Euler(10, 0, 20); rot.Add<SetRandRot>(c => { c.X = false; c.Z = false; });
        F(); var crate1 = Object.FindObjectOfType<Rigidbody2D>();
        Assert.Equal(1, Count<Rigidbody2D>()); Near(V(1), crate1.transform.position);
        // Each crate carries a DeleteObj timer set to timeDelete.
        Near(V(2), crate1.velocity); Near(.5f, crate1.GetComponent<DeleteObj>().timeTilDest);
        Near(V(0, 3), yes.position); Near(V(), no.position);
        var p = rand.position;
        // The random position lies between Min at the origin and Max at (1,2,3) on every axis.
        Assert.True(p.x > 0 && p.y > 0 && p.z > 0 && p.x <= 1 && p.y <= 2 && p.z <= 3);
        var e = rot.eulerAngles;
        // With X and Z off only the y angle is randomised, so x 10 and z 20 survive.
        Near(10, e.x, .01f); Near(20, e.z, .01f); Assert.NotEqual(0, e.y, 1);
        // Five frames have not yet fired the 0.1 s timers, and only one crate exists.
        F(4); Assert.True(bomb && fuse && spin.enabled && ps.enableEmission && dpa.enabled);
        Assert.Equal(1, Count<Rigidbody2D>());
        // Twelve frames in there are three crates, bomb and fuse are destroyed, and the torch's
        // rotation, emission and DisablePartAfter are off.
        F(7); Assert.Equal(3, Count<Rigidbody2D>());
        Assert.True(!bomb && !fuse && !spin.enabled && !ps.enableEmission && !dpa.enabled);
        // maxSpawned holds creation at three.
        F(10); Assert.Equal(3, sp.created); Assert.Equal(3, Count<Rigidbody2D>());
        // Forty-two frames, 0.84 s, outlast every crate's 0.5 s deletion timer.
        F(20); Assert.Equal(0, Count<Rigidbody2D>());
    }
}

public class MotionAndEffects
{
    /// <summary>
    /// Movers step by their rate each frame, turn, lerp toward a rate that depends on distance, and
    /// stay upright.
    /// </summary>
    [Fact]
    public void MoversStepTurnAndStayUp()
    {
        Host.Reset();
        var af = Go("Car").Add<AlwaysForward>(c => { c.Speed = .1f; c.yRotation = 90; }).transform;
        var mf = Go("Lift").Add<MoveForward>(c => c.moveRate = V(0, .5f)).transform; mf.rotation = Quaternion.Euler(0, 0, 90);
        var mo = Go("Swing").Add<MoveForwardOscillating>(c => { c.moveRate = V(1); c.otherMoveRate = V(-1); c.oscilalateRate = 50; }).transform;
        var far = Go("Far", 0, 100);
        var rel = Go("Ship").Add<MoveForwardRelativeTo>(c => { c.moveRateClose = V(0, 1); c.moveRateFar = V(0, 5); c.lerpVal = 50; c.relativeToThis = far; }); rel.me = rel.transform;
        var spin = Go("Spin").Add<RotateConstant>(c => c.scale = 2).transform;
        var up = Go("Buoy").Add<StayUp>(c => c.turnSpeed = 10).transform; up.rotation = Quaternion.Euler(0, 0, 30);
        var smoke = Go("Smoke").transform; smoke.rotation = Quaternion.Euler(0, 90, 0);
        smoke.Add<SmokePlume>(); smoke.Add<SmokePlume>(); smoke.Add<ConstForce>(c => c.speed = 3);
        // Lift's up rate of .5 per frame, turned 90 degrees about z, moves it to x -1 in two
        // frames.
        F(2); Near(V(.1f, 0, .1f), af.position); Near(V(-1), mf.position); Near(V(1), mo.position);
        // Far is 100 units away, so the ship uses moveRateFar 5; two frames at 5 × 0.02 give y
        // 0.2.
        Near(V(0, 5), rel.moveRate); Near(.2f, rel.transform.position.y);
        // RotateConstant at scale 2 turns 2 degrees per frame, 4 after two frames.
        Near(4, spin.localEulerAngles.x, .01f);
        Assert.InRange(Quaternion.Angle(up.rotation, Quaternion.identity), 5.9f, 6.1f);
        // Both plumes share ConstForce speed 3 along the smoke's forward, which is +x after the 90
        // degree y turn.
        foreach (var s in smoke.GetComponents<SmokePlume>()) Near(V(3), s.ConstantForce);
        Put(far.transform); F();
        // One frame after Far comes to the origin the rate's y is 4.92, and the position becomes
        // 0.2 + 4.92 × 0.02 = 0.2984.
        Near(V(), mo.position); Near(4.92f, rel.moveRate.y); Near(.2984f, rel.transform.position.y);
        F(2); Near(V(1), mo.position);
    }

    /// <summary>
    /// Each oscillator moves toward its current target, moves its index on when it arrives, and
    /// wraps to the first target after the last.
    /// </summary>
    [Fact]
    public void OscillatorsReachTargetsInTurnAndWrap()
    {
        Host.Reset();
        var r = Go("R").Add<RotateBetween>(c => { c.rotations = new[] { V(0, 90), V() }; c.rotTowRate = 45; });
        var s = Go("S").Add<ScaleBetween>(c => { c.scales = new[] { V(2, 1, 1), V(1, 1, 1) }; c.lerpRateRate = .5f; });
        var o = Go("O").Add<OscillateScale>(c => { c.scales = new[] { V(2, 1, 1), V(1, 1, 1) }; c.lerpRateRate = 25; c.timeDependent = true; });
        // Runs one frame, then all three must show the given angle, scale and shared target index.
        void Step(float deg, float scale, int ind)
        {
            F(); Near(deg, Quaternion.Angle(r.transform.rotation, Quaternion.identity), .01f);
            Near(V(scale, 1, 1), s.transform.localScale); Near(V(scale, 1, 1), o.transform.localScale);
            Assert.True(r.rotInd == ind && s.lerpInd == ind && o.lerpInd == ind);
        }
        // At 45 degrees per frame the rotation reaches 90 in two frames, and at .5 per frame the
        // scale reaches 2, so the index moves to 1; OscillateScale gets the same .5 from 25 ×
        // 0.02.
        Step(45, 1.5f, 0); Step(90, 2, 1);
        Near(Vector3.right, r.transform.forward);
        // Reaching 0 degrees and scale 1 wraps the index back to 0, and the cycle starts again.
        Step(45, 1.5f, 1); Step(0, 1, 0); Step(45, 1.5f, 0);
    }

    /// <summary>
    /// The mouse follower keeps its trail under the cursor and emits only while the mouse is held.
    /// Star angle and audio pitches follow elapsed time, ship speed, time scale and a fixed range.
    /// </summary>
    [Fact]
    public void StarPitchesAndMouseFollower()
    {
        Host.Reset();
        Go("Cam", 0, 0, -10, "MainCamera").AddComponent<Camera>();
        var trail = Go("Cursor").AddComponent<TrailRenderer_Base>(); trail.Add<MouseFollower>(c => c.Trails.Add(trail));
        var star = Go("Star").Add<ModulateStarProminance>(c => { c.prom = Go("P").AddComponent<SgtProminence>(); c.adder = 10; c.outsideCosMulti = 20; c.insideCosMulti = 1; c.minMaxRateBrightness = V(1, 3, 1); });
        var ship = Go("Ship").Add<Rigidbody2D>(b => { b.gravityScale = 0; b.velocity = V(3, 4); });
        var speed = Go("Engine").AddComponent<AudioSource>(); speed.Add<PitchRelativeToSpeed>(c => { c.relativeTo = ship; c.minMaxSpeed = V(0, 10); c.minMaxPitch = V(1, 2); });
        var ts = Go("Music").AddComponent<AudioSource>(); ts.Add<PitchRelativeToTimeScale>();
        var shot = Go("Shot").AddComponent<AudioSource>(); var range = new Range { Min = .5f, Max = .6f };
        Go("Sh").Add<PitchShifter>(c => { c.src = shot; c.pitchRange = range; });
        Host.HoldMouse(V(540 + 192, 960)); F(5);
        Near(V(1, 0, -9.69f), trail.transform.position); Assert.True(trail.Emit);
        // After five frames, 0.1 s, the star's y angle is outsideCosMulti 20 × |cos 0.1| plus
        // adder 10.
        Near(20 * Mathf.Abs(Mathf.Cos(.1f)) + 10, star.transform.localEulerAngles.y, .01f);
        Assert.InRange(star.prom.Brightness, 1.00001f, 1.01f);
        // Ship speed 5, halfway through 0..10, gives pitch 1.5, halfway through 1..2; the music
        // stays at 1 while the time scale is 1.
        Near(1.5f, speed.pitch); Near(1, ts.pitch); Assert.True(range.WithinRange(shot.pitch));
        Host.ReleaseMouse(); Time.timeScale = .5f; F();
        // Releasing the mouse stops emission and leaves the trail where it was.
        Assert.False(trail.Emit); Near(V(1, 0, -9.69f), trail.transform.position);
        Near(Mathf.Pow(.5f, .125f), ts.pitch);
    }
}

public class EditorHelpers
{
    /// <summary>
    /// Circle and arrow gizmo lines are recorded as start-end pairs, and Range.WithinRange includes
    /// both ends.
    /// </summary>
    [Fact]
    public void GizmoLinesAndInclusiveRange()
    {
        Host.Reset();
        var c = V(1); var L = Records.GizmoLines;
        // Six segments of radius 2 around (1,0,0), with up as the normal.
        GizmosExtra.GizmosDrawCircle(c, Vector3.up, 2, 6);
        Assert.Equal(6, L.Count);
        // The first line starts at the centre plus 2 along z, and the last line ends where the
        // first began, closing the loop.
        Near(V(1, 0, 2), L[0].Key); Near(L[0].Key, L[5].Value);
        // Each end is 2 from the centre and each segment is also 2 long, as in a regular hexagon.
        for (int i = 0; i < 6; i++) { Near(2, (L[i].Value - c).magnitude); Near(2, (L[i].Value - L[i].Key).magnitude); }
        L.Clear();
        GizmosExtra.GizmosDrawArrow(V(), V(2), 1);
        float h = Mathf.Sqrt(.5f);
        // The shaft ends at (2,0,0), and the two head lines end 1 unit back at 45 degrees on each
        // side: (2 - √0.5, ±√0.5).
        Assert.Equal(3, L.Count); Near(V(2), L[0].Value); Near(V(2 - h, -h), L[1].Value); Near(V(2 - h, h), L[2].Value);
        var r = new Range { Min = 1, Max = 2 };
        Assert.True(r.WithinRange(1) && r.WithinRange(2) && r.WithinRange(1.5f));
        // Values just outside the range fail, and a range with Min above Max contains nothing.
        Assert.False(r.WithinRange(.99f) || r.WithinRange(2.01f) || new Range { Min = 2, Max = 1 }.WithinRange(1.5f));
    }
}
