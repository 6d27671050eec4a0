/*
 * When the player dies, it hands a flip of otherScript's enabled state to Utilites.StartCooldown,
 * with a random duration of 0 to 0.02 seconds. If no GameManagerSpacy exists at Start, nothing
 * subscribes.
 */
using UnityEngine;
using Utilities;

public class ToggleScriptOnPlayerDeath : MonoBehaviour {
    public MonoBehaviour otherScript;
    // Use this for initialization
    void Start() {
        if (GameManagerSpacy.gameManager != null) {
            GameManagerSpacy.gameManager.playerDeath += PlayerDeath;

        }
    }

    // Update is called once per frame
    void Update() {

    }

    private void PlayerDeath() {
        if (otherScript != null) {
            Utilites.utilites.StartCooldown(Random.value / 50f, () => { otherScript.enabled = !otherScript.enabled; });
        }
    }
}
