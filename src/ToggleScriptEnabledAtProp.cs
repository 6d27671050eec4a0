/*
 * Compares the PlayerPrefs value under key with threhold each frame, as an int or a float. The
 * first time it is greater, it flips monB's enabled state and disables itself, so there is one
 * flip for each time this component is enabled.
 */
using UnityEngine;

public class ToggleScriptEnabledAtProp : MonoBehaviour {
    public enum VarType { INT, FLOAT, STRING}
    public VarType varType;
    public float threhold;
    public MonoBehaviour monB;
    public string key = "currDistance";
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if (varType == VarType.INT) {
            // GetInt returns 0 for a missing key, so with a threshold of 0 or more the key must
            // exist before anything happens.
            if (PlayerPrefs.GetInt(key) > threhold) {
                monB.enabled = !monB.enabled;
                enabled = false;
            }
        }
        else if (varType == VarType.FLOAT) {
            if (PlayerPrefs.GetFloat(key) > threhold) {
                monB.enabled = !monB.enabled;
                enabled = false;
            }
        }
    }
}
