using UnityEngine;

public class LookAtThing : MonoBehaviour {

    public Transform lookAt;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // With no target the rotation is left as it is.
        if(lookAt != null)
        {
            transform.LookAt(lookAt.position);
        }

	}
}
