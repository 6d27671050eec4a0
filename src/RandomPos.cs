/*
 * Moves the object to a random point in the box spanned by minPos and maxPos, each axis drawn
 * separately, on Start when setOnStart is set or on any SetRandomPos call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RandomPos : MonoBehaviour {
	public bool setOnStart;
	public Transform minPos;
	public Transform maxPos;

	private void Start() {
		if (setOnStart) {
			SetRandomPos();
		}
	}

	private void Update() {

	}

	public void SetRandomPos() {
		transform.position = new Vector3(UnityEngine.Random.Range(minPos.position.x, maxPos.position.x), UnityEngine.Random.Range(minPos.position.y, maxPos.position.y), UnityEngine.Random.Range(minPos.position.z, maxPos.position.z));
	}
}
