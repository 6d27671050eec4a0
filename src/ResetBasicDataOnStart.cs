using UnityEngine;

public class ResetBasicDataOnStart : MonoBehaviour {

	// Use this for initialization
	void OnEnable()
	{
		// Runs on every enable, so a reused object snaps back to its parent's origin.
		transform.localPosition = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
