using UnityEngine;

/// <summary>
/// Activates every listed object once the player dies.
/// </summary>
public class ActivateOnLose : MonoBehaviour {
    public GameObject[] goActOnLoose;
    // Use this for initialization
    void Start() {
        // Assumes the game manager exists by Start.
        GameManagerSpacy.gameManager.playerDeath += OnPlayerDeath;
    }

    // Update is called once per frame
    void Update() {

    }

    public void OnPlayerDeath() {
        foreach (GameObject go in goActOnLoose) {
            go.SetActive(true);
        }
    }
}
