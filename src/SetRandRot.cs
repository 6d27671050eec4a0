using UnityEngine;

public class SetRandRot : MonoBehaviour {
    public bool X = true, Y = true, Z = true;

	// Use this for initialization
	void Start () {
        Vector3 orig = transform.localRotation.eulerAngles;
        // Axes left false keep their original local angle; the rest are randomised.
        Vector3 set = Random.rotation.eulerAngles;
        set.x = X ? set.x : orig.x;
        set.y = Y ? set.y : orig.y;
        set.z = Z ? set.z : orig.z;
        transform.localRotation = Quaternion.Euler(set);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
