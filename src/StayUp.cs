using UnityEngine;

public class StayUp : MonoBehaviour {

    public float turnSpeed;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        float angle = Quaternion.Angle(transform.rotation, Quaternion.identity);
        // Turns back toward identity rotation, the world-aligned upright pose.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.identity, (Mathf.PI - angle * Mathf.Deg2Rad) * turnSpeed * Time.deltaTime);
    }
}
