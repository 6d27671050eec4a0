/*
 * Aims a spotlight at the last solid collider to enter its trigger and narrows the cone toward
 * closedAng. When that object leaves, the cone widens back toward openAng.
 */
using UnityEngine;

public class LookAtCollided : MonoBehaviour {

    GameObject lookingAt;
    float desiredAng;

    public float openAng;
    public float closedAng;
    public float rateTowardAng;

    // Use this for initialization
    void Start () {
        desiredAng = openAng;
	}
	
	// Update is called once per frame
	void Update () {
        if(lookingAt != null)
        {
            transform.LookAt(lookingAt.transform.position);
        }
        // Blends a fixed fraction per frame, not per second. With rateTowardAng 0.1, a current
        // angle of 60 and a target of 30, the next frame gives 57.
        GetComponent<Light>().spotAngle = desiredAng * rateTowardAng + GetComponent<Light>().spotAngle * (1 - rateTowardAng);
    }

    void OnTriggerEnter(Collider col)
    {
        if (!col.isTrigger)
        {
            lookingAt = col.gameObject;
            desiredAng = closedAng;
        }
    }

    void OnTriggerExit(Collider col)
    {
        // Only the object currently followed resets the light when it leaves; other exits are
        // ignored.
        if(lookingAt == col.gameObject)
        {
            lookingAt = null;
            desiredAng = openAng;
        }
    }
}
