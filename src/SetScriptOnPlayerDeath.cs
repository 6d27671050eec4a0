using UnityEngine;

/// <summary>
/// Forces a script's enabled flag to setVal when the player dies.
/// </summary>
public class SetScriptOnPlayerDeath : MonoBehaviour {
    public MonoBehaviour otherScript;
    public bool setVal = false;
    // Use this for initialization
    void Start() {
        // Without a game manager the script never reacts.
        if (GameManagerSpacy.gameManager != null) {
            GameManagerSpacy.gameManager.playerDeath += PlayerDeath;

        }
    }

    // Update is called once per frame
    void Update() {

    }

    // The game manager can outlive this script, so the handler is removed with it.
    void OnDestroy() {
        if (GameManagerSpacy.gameManager != null) {
            GameManagerSpacy.gameManager.playerDeath -= PlayerDeath;
        }
    }

    private void PlayerDeath() {
        if (otherScript != null) {
            otherScript.enabled = setVal;
        }
    }
}
