/*
 * At Start, sets scriptToSet's enabled state to setTo, but only when the active scene's name
 * equals sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetScriptEnabledBasedOnScene : MonoBehaviour {
    public bool setTo;
    public MonoBehaviour scriptToSet;
    public string sceneName;
    void Start() {
        if (SceneManager.GetActiveScene().name == sceneName) {
            scriptToSet.enabled = setTo;
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
