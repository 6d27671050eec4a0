/*
 * When the orientation, or GameManagerSpacy's simulated one while simulation is on, is listed in
 * orientationsThatTrigger, every script gets setTo. Otherwise every script gets !setTo. Unity does
 * not call Startasdf, so the first run happens in Update.
 */
using UnityEngine;

public class SetScriptEnabledOnOrientation : MonoBehaviour
{
    public bool setTo;
    public MonoBehaviour[] scriptToSet;
    public ScreenOrientation[] orientationsThatTrigger;
    public ScreenOrientation lastOrientation;
    
    public void Startasdf()
    {
        SetEnabledBasedOnOrientation();
    }

    // Update is called once per frame
    void Update()
    {
        // While simulating, lastOrientation holds the simulated value, so this check repeats on
        // every frame in which the real orientation differs from it.
        if(lastOrientation!= Screen.orientation)
        {
            SetEnabledBasedOnOrientation();
        }
    }

    public void SetEnabledBasedOnOrientation() {
        bool found = false;
        ScreenOrientation simOri = GameManagerSpacy.simulatingOrientation ? GameManagerSpacy.simulatedOrientation: Screen.orientation;
        for (int i = 0; i < orientationsThatTrigger.Length; i++) {
            if (orientationsThatTrigger[i] == simOri) {
                found = true;
                for (int j = 0; j < scriptToSet.Length; j++) {
                    scriptToSet[j].enabled = setTo;

                }

                break;
            }
        }
        if (!found) {
            for (int i = 0; i < scriptToSet.Length; i++) {
                scriptToSet[i].enabled = !setTo;
            }
        }
        lastOrientation = simOri;
    }
}
