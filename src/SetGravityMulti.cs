using UnityEngine;

public class SetGravityMulti : MonoBehaviour {

    Rigidbody rigidBody;
    public float gravMulti = 1;
    public bool set = true;
	// Use this for initialization
	void Start () {
        rigidBody = GetComponent<Rigidbody>();
        // Built-in gravity is off; Update applies it scaled, or not at all when set is false.
        rigidBody.useGravity = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (set)
        {
            rigidBody.AddForce(Physics.gravity * gravMulti, ForceMode.Acceleration);
        }
	}
}
