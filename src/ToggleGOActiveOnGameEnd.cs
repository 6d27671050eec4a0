/*
 * When the player dies, it hands a flip of gameObjectToToggle's active state to
 * Utilites.StartCooldown, with a random duration of 0 to 0.02 seconds.
 */
using UnityEngine;
using Utilities;

public class ToggleGOActiveOnGameEnd : MonoBehaviour {
    [Tooltip("deafults to gameObject")]
    public GameObject gameObjectToToggle;
    // Use this for initialization
    void Start() {
        if(gameObjectToToggle==null)
            gameObjectToToggle = gameObject;
        GameManagerSpacy.gameManager.playerDeath += PlayerDie;
    }

    // Update is called once per frame
    void Update() {

    }

    private void PlayerDie() { 
        // A disabled instance stays subscribed but ignores the death.
        if (enabled) {
            Utilites.utilites.StartCooldown(Random.value / 50f, () => {
                gameObjectToToggle.SetActive(!gameObjectToToggle.activeInHierarchy);
            });
        }
    }
}
