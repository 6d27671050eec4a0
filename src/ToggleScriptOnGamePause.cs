using UnityEngine;

/// <summary>
/// Drives a script's enabled flag from the pause state, optionally inverted.
/// </summary>
public class ToggleScriptOnGamePause : MonoBehaviour {
    public MonoBehaviour monB;
    public bool inverse;
    // Use this for initialization
    void Start() {
        GameManagerSpacy.gameManager.pauseGame += PauseGame;
    }

    // Update is called once per frame
    void Update() {

    }

    private void PauseGame(bool paused) {
        // With inverse, the script runs only while paused.
        if (inverse) monB.enabled = paused;
        else monB.enabled = !paused;
    }
}
