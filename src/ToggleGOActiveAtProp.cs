/*
 * Checks a PlayerPrefs value under key each frame, read as an int or a float. The first time it
 * exceeds threhold, the component flips goToToggle's active state and disables itself. STRING
 * matches neither branch.
 */
using UnityEngine;

public class ToggleGOActiveAtProp : MonoBehaviour {
    public enum VarType { INT, FLOAT, STRING }
    public VarType varType;
    public float threhold;
    public GameObject goToToggle;
    public string key = "currDistance";
    // Use this for initialization
    void Start() {
        if (goToToggle == null) {
            goToToggle = gameObject;
        }
    }

    // Update is called once per frame
    void Update() {
        if (varType == VarType.INT) {
            if (PlayerPrefs.GetInt(key) > threhold) {
                // The flip reads activeInHierarchy, so an object hidden only by an inactive parent
                // is set active, not inactive.
                goToToggle.SetActive(!goToToggle.activeInHierarchy);
                enabled = false;
            }
        }
        else if (varType == VarType.FLOAT) {
            if (PlayerPrefs.GetFloat(key) > threhold) {
                goToToggle.SetActive(!goToToggle.activeInHierarchy);
                enabled = false;
            }
        }
    }
}
