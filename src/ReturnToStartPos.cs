/*
 * Pulls a Rigidbody back to its starting position with a force that grows with squared distance.
 * If it stays outside radiusForLeave for more than timeTilRespond seconds, it is teleported 10
 * units above that point.
 */
using UnityEngine;

public class ReturnToStartPos : MonoBehaviour {
    Vector3 startPos;
    public float timeAtLeave;
    Rigidbody rigidBody;
    public float timeTilRespond = 15;
    public float radiusForLeave = 10f;
    public float maxForce = 1000; public float forceMulti = 10;
	// Use this for initialization
	void Start () {
        startPos = transform.position;
        rigidBody = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        Vector3 toStart = startPos - transform.position;
        // For example, 3 units away with forceMulti 10 gives a force of 90, capped at maxForce.
        rigidBody.AddForce(toStart.normalized * Mathf.Min(toStart.sqrMagnitude * forceMulti, maxForce));
    
        if (toStart.magnitude < radiusForLeave)
        {
            timeAtLeave = Time.time;
        }
        // timeAtLeave starts at 0, so an object already outside the radius is moved once
        // timeTilRespond seconds of game time have passed. The timer resets only after the object
        // is back inside the radius.
        if (timeAtLeave + timeTilRespond < Time.time)
        {
            transform.position = new Vector3(startPos.x, startPos.y + 10, startPos.z);
        }
	}
}
