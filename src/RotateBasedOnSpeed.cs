using UnityEngine;

public class RotateBasedOnSpeed : MonoBehaviour {
    public GameObject dependent;
    public float scale = .1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // Spins about local x by dependent's speed times scale, each physics step.
        transform.Rotate(new Vector3(dependent.GetComponent<Rigidbody>().velocity.magnitude * scale, 0,0)
                        );
	}
}
