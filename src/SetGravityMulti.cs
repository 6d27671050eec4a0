using UnityEngine;

public class SetGravityMulti : MonoBehaviour {

    Rigidbody rigidBody;
    public float gravMulti = 1;
    public bool set = true;
	// Use this for initialization
	void Start () {
        rigidBody = GetComponent<Rigidbody>();
        // Built-in gravity is off; FixedUpdate applies it scaled, or not at all when set is false.
        rigidBody.useGravity = false;
	}
	
	// FixedUpdate is called once per physics step, so the pull does not depend on the frame rate
	void FixedUpdate () {
        if (set)
        {
            rigidBody.AddForce(Physics.gravity * gravMulti, ForceMode.Acceleration);
        }
	}
}
