/*
 * Flips otherScript's enabled state when the game starts. It subscribes to GameManagerSpacy's
 * startGame, or to GameManager's when GameManagerSpacy has no instance at Start.
 */
using UnityEngine;

public class ToggleScriptOnGameStart : MonoBehaviour {
    public MonoBehaviour otherScript;
    // Use this for initialization
    void Start() {
        if (GameManagerSpacy.gameManager != null) {
            GameManagerSpacy.gameManager.startGame += StartGame;

        }
        else if (GameManager.gameManager != null) {
            GameManager.gameManager.startGame += StartGame;
        }
    }

    // Update is called once per frame
    void Update() {

    }

    private void StartGame() {
        if (otherScript != null) {
            otherScript.enabled = !otherScript.enabled;
        }
    }
}
