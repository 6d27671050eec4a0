using UnityEngine;

public class RotateConstant : MonoBehaviour {

    public float scale = .1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Adds scale degrees about local x every frame, whatever the frame time.
        transform.Rotate(new Vector3(scale, 0, 0));
	}
}
