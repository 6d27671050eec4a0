using UnityEngine;
using Utilities;

/// <summary>
/// Flips an object's active state when the game starts.
/// </summary>
public class ToggleGOActiveOnGameStart : MonoBehaviour {
    public GameObject toggleGO;
    // Use this for initialization
    void Start() {
        GameManagerSpacy.gameManager.startGame += StartGame;
        if (toggleGO == null) {
            toggleGO = gameObject;
        }
    }

    // Update is called once per frame
    void Update() {

    }

    void StartGame() {
        // Toggles rather than sets, so each start event inverts the current state.
        toggleGO.SetActive(!toggleGO.activeInHierarchy);
    }
}
