/*
 * At Start, sets goToSet's active state to setTo, but only when the active scene's name equals
 * sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetActiveOnScene : MonoBehaviour {
    public bool setTo;
    public GameObject goToSet;
    public string sceneName;
    void Start() {
        if (SceneManager.GetActiveScene().name == sceneName) {
            goToSet.SetActive(setTo);
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
