/*
 * Checks the camera scripts by stepping frames on Host, so every expectation is tied to a count of
 * Host.Frame calls. The first test plays SpeedySpace and follows SpeedySpaceCamController and
 * CameraShake through a long run, a forced climb and a death. The second builds a small scene in
 * which each screen helper gets one controlled input: orientation, distance from a light, a UI
 * anchor, a moving target or a collision.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class CameraTests
{
    static GameObject O(float x, float y, float z = 0) { GameObject g = new GameObject(); g.transform.position = new Vector3(x, y, z); return g; }

    [Fact]
    public void CamFollowsShipFasterWithinHeightAndShakesAtDeath()
    {
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("SpeedySpace");
        Host.Frame();
        GameManagerSpacy gm = GameManagerSpacy.gameManager;
        Transform cam = Host.Find("MainCamera").transform, ship = gm.playerGO.transform;
        SpeedySpaceCamController follow = cam.GetComponent<SpeedySpaceCamController>();
        // canDie stays false until the death step, so 550 frames of play and the lift to y = 1000
        // cannot end the run early.
        gm.StartGame(); gm.canDie = false;
        Host.Frames(100);
        // After 100 frames the follow rate has grown to 2.01 (checked to three decimals), and the
        // camera x lies between 8 and two units ahead of the ship.
        Assert.Equal(2.01f, follow.lerpRate, 3);
        Assert.InRange(cam.position.x, 8, ship.position.x + 2);
        Host.Frames(350);
        // Lifted to 1000, the ship draws the camera only to a rounded y of 290. By now, 551 frames
        // after loading, the rate has reached 5.
        ship.position = new Vector3(ship.position.x, 1000, 0);
        Host.Frames(100);
        Assert.Equal((5f, 290f), (follow.lerpRate, Mathf.Round(cam.position.y)));

        gm.canDie = true; gm.PlayerDie();
        Vector3 rest = cam.position;
        // Each of the 49 frames after PlayerDie keeps the camera 0.001 to 0.5 units from where it
        // was at death, so it moves every frame but stays near that spot.
        for (int i = 0; i < 49; i++) { Host.Frame(); Assert.InRange((cam.position - rest).magnitude, 0.001f, 0.5f); }
        cam.GetComponent<CameraShake>().StartShake(0.2f);
        Host.Frames(12);
        // Twelve frames after StartShake(0.2f) the camera is back at the death spot, within the
        // 1e-5 distance that Vector3 == allows.
        Assert.Equal(rest, cam.position);
    }

    [Fact]
    public void ScreenScriptsFollowOrientationSunAndTargets()
    {
        Host.Reset();
        Camera cam = null; CameraShake shake = null; SunInfoBased sun = null; LookAtThing look = null;
        Transform ship = null; GameObject mark = null, keep = null, fol = null, lerp = null, dir = null;
        Host.Build(() =>
        {
            GameObject c = O(0, 0, -10); c.tag = "MainCamera";
            cam = c.AddComponent<Camera>(); shake = c.AddComponent<CameraShake>();
            SetCamInfoOnOrientationChange ori = c.AddComponent<SetCamInfoOnOrientationChange>();
            // Sizes (6, 12) with z rotation 90: the portrait start expects orthographicSize 12,
            // and LandscapeLeft expects 6 with eulerAngles.z 90.
            ori.landscapeVertSize = new Vector2(6, 12); ori.landscapeRot = new Vector3(0, 0, 90);
            ship = O(30, 0).transform;
            sun = c.AddComponent<SunInfoBased>(); sun.camWithBGCol = cam; sun.ship = ship;
            sun.light = O(0, 0).AddComponent<Light>(); sun.sun = sun.light.transform;
            // The ship starts 30 units from the light at the origin, halfway between distVals 10
            // and 50, so the expected colour is the 0.5 lerp of red and blue. At (60, 4) it is
            // beyond 50, and both the light and the background are the far blue.
            sun.close = sun.camBGClose = Color.red; sun.far = sun.camBGFar = Color.blue; sun.distVals = new Vector3(10, 50, 0);
            look = O(0, 0, -5).AddComponent<LookAtThing>(); look.lookAt = ship;
            SetScriptEnabledOnOrientation so = c.AddComponent<SetScriptEnabledOnOrientation>();
            // look is expected disabled in the portrait start and enabled once the orientation is
            // LandscapeLeft, the one listed trigger.
            so.setTo = true; so.scriptToSet = new MonoBehaviour[] { look };
            so.orientationsThatTrigger = new[] { ScreenOrientation.LandscapeLeft };
            // The marker's expected spot (6.75, 12, -10) is the top-right pixel (1080, 1920) seen
            // through orthographic size 12: 12 × 1080 / 1920 = 6.75 across and 12 up, at the
            // camera's z.
            RectTransform ui = (RectTransform)new GameObject("UI", typeof(RectTransform)).transform; ui.position = new Vector3(1080, 1920, 0);
            (mark = O(0, 0)).AddComponent<SetPosFromCanvas>().rectTrans = ui;
            // KeepRelativePos on x keeps the starting offset 2 − 30 = −28, so the ship at 60 puts
            // it at x 32 with y left at 3. FollowObject on Y keeps its +1 offset, giving y 5 when
            // the ship is at y 4.
            KeepRelativePos k = (keep = O(2, 3)).AddComponent<KeepRelativePos>(); k.relativeTo = ship; k.x = true;
            FollowObject f = (fol = O(25, 1)).AddComponent<FollowObject>(); f.obj = ship.gameObject; f.Y = true;
            // One frame moves the lerper a tenth of the way from (0, 10) toward the ship at (30,
            // 0), which gives (3, 9).
            LerpToObj l = (lerp = O(0, 10)).AddComponent<LerpToObj>(); l.objToFollow = ship; l.multiLerp = 5;
            (dir = O(0, 0)).AddComponent<LookAtForwardDir>().up = Vector3.up;
            O(5, 0).AddComponent<BoxCollider>().size = new Vector3(1, 10, 1);
            Rigidbody rb = O(0, 0).AddComponent<Rigidbody>(); rb.useGravity = false; rb.velocity = Vector3.right * 10;
            // Moving right at 10 from the origin, the sphere has not reached the box at x = 5
            // after 11 frames, so shakeForSec is still 0. Within 20 more frames the hit starts a
            // shake with 0.5 to 0.9 s left.
            rb.gameObject.AddComponent<SphereCollider>(); rb.gameObject.AddComponent<CameraShakeOnCollide>().camShake = shake;
        });
        Host.Frame();
        Assert.Equal((12f, false, Color.Lerp(Color.red, Color.blue, 0.5f)), (cam.orthographicSize, look.enabled, sun.light.color));
        Assert.True(mark.transform.position == new Vector3(6.75f, 12, -10) && lerp.transform.position == new Vector3(3, 9, 0));

        ship.position = new Vector3(60, 4, 0);
        Host.SetScreen(1920, 1080, ScreenOrientation.LandscapeLeft);
        // Moving dir up one unit per frame for 10 frames should turn its forward mostly upward (y
        // > 0.7). Meanwhile the other helpers react to the moved ship and the LandscapeLeft
        // screen.
        for (int i = 0; i < 10; i++) { dir.transform.position += Vector3.up; Host.Frame(); }
        Assert.Equal((6f, 90f, true, 0f), (cam.orthographicSize, cam.transform.eulerAngles.z, look.enabled, shake.shakeForSec));
        Assert.True(Vector3.Dot(look.transform.forward, (ship.position - look.transform.position).normalized) > 0.999f);
        Assert.True(dir.transform.forward.y > 0.7f && sun.light.color.Equals(Color.blue) && cam.backgroundColor.Equals(Color.blue));
        Assert.True(keep.transform.position == new Vector3(32, 3, 0) && fol.transform.position == new Vector3(25, 5, 0));

        Host.Frames(20);
        Assert.InRange(shake.shakeForSec, 0.5f, 0.9f);
    }
}
