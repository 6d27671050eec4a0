/*
 * Loads the run scene and builds the scene-based and threshold-based switches, then steps frames
 * and reads the state of their targets. The scene switches and the parent are checked after the
 * first frame, and the cycling AlternateActive after set frame counts. The threshold toggles are
 * checked after StartGame, once when they flip and again one frame later.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class SwitchesTests
{
    static T Add<T>() where T : Component => new GameObject().AddComponent<T>();

    [Fact]
    public void SwitchesActOnTheirSceneAndOncePastThreshold()
    {
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("SpeedySpace");
        GameObject[] on = new GameObject[2]; MonoBehaviour[] mb = new MonoBehaviour[3];
        GameObject child = null, tog = null, self = null; AlternateActive real = null;
        Host.Build(() =>
        {
            string[] scenes = { "SpeedySpace", "ResearchMenu" };
            for (int i = 0; i < 2; i++)
            {
                // Pair 0 names the loaded scene and pair 1 another one; the first frame's check
                // expects the matching pair's targets off and the other pair's on.
                SetActiveOnScene a = Add<SetActiveOnScene>(); a.goToSet = on[i] = new GameObject(); a.sceneName = scenes[i];
                SetScriptEnabledBasedOnScene s = a.gameObject.AddComponent<SetScriptEnabledBasedOnScene>();
                s.scriptToSet = mb[i] = a.gameObject.AddComponent<LookAtThing>(); s.sceneName = scenes[i];
            }
            (child = new GameObject()).AddComponent<SetParentTo>();
            ToggleGOActiveAtProp t = Add<ToggleGOActiveAtProp>(); t.goToToggle = tog = new GameObject(); t.varType = ToggleGOActiveAtProp.VarType.FLOAT; t.threhold = 5;
            // With no goToToggle set, this toggle is expected to act on its own object, which the
            // later checks read as self.
            t = Add<ToggleGOActiveAtProp>(); self = t.gameObject; t.key = "coins"; t.threhold = 1;
            ToggleScriptEnabledAtProp ts = Add<ToggleScriptEnabledAtProp>(); ts.monB = mb[2] = ts.gameObject.AddComponent<LookAtThing>(); ts.varType = ToggleScriptEnabledAtProp.VarType.FLOAT; ts.threhold = 10;
            real = Add<AlternateActive>(); real.objs = new[] { new GameObject(), new GameObject(), new GameObject() };
            real.timeTilSwitch = 0.5f;
        });
        Host.Frame();
        Assert.Equal((false, true, false, true, "Controller"), (on[0].activeSelf, on[1].activeSelf, mb[0].enabled, mb[1].enabled, child.transform.parent.name));
        Assert.Equal(1, real.indActive);
        Host.Frames(37);
        // 37 frames move the index from 1 to 2, showing the new object and hiding the old; 25
        // frames later it wraps to 0.
        Assert.Equal((2, true, false), (real.indActive, real.objs[2].activeSelf, real.objs[1].activeSelf));
        Host.Frames(25);
        Assert.Equal(0, real.indActive);

        GameManagerSpacy.gameManager.StartGame();
        Host.Frames(26);
        Assert.Equal((true, true, true), (tog.activeSelf, self.activeSelf, mb[2].enabled));
        Host.Frames(100);
        Assert.Equal((false, false, false), (tog.activeSelf, self.activeSelf, mb[2].enabled));
        // One more frame after the flip checks that the toggles stay off.
        Host.Frame();
        Assert.False(tog.activeSelf || mb[2].enabled);
    }
}
