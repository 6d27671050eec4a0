/*
 * On Start, reparents this object under GameManagerSpacy's manager transform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SetParentTo : MonoBehaviour {
	void Start() {
		this.transform.parent = GameManagerSpacy.gameManager.transform;
	}

	void Update() {

	}
}
