/*
 * Pushes this object's Rigidbody with forceToApply, or its Rigidbody2D if no 3D body is found.
 * This happens once in Start when onlyOnStart is set, and otherwise on every physics step. The 3D
 * body wins when both exist, and FixedUpdate relies on the bodies that Start caches.
 */
using UnityEngine;

public class ApplyForceToSelf : MonoBehaviour {

	public Vector3 forceToApply;
	public ForceMode forceMode;
	public ForceMode2D forceMode2D;
    Rigidbody rigidBody;
    Rigidbody2D rigidBody2D;

    public bool onlyOnStart;

    // Use this for initialization
	void Start () {
        rigidBody = GetComponent<Rigidbody>();
        rigidBody2D = GetComponent<Rigidbody2D>();
        if (onlyOnStart)
        {
            if (rigidBody)
            {
                rigidBody.AddForce(forceToApply, forceMode);
            }
            else if (rigidBody2D)
            {
                rigidBody2D.AddForce(forceToApply, forceMode2D);
            }
        } 
	}
	
    void FixedUpdate()
    {
        if (!onlyOnStart)
        {
            if (rigidBody)
            {
                rigidBody.AddForce(forceToApply, forceMode);
            }
            else if (rigidBody2D)
            {
                rigidBody2D.AddForce(forceToApply, forceMode2D);
            }
        }
    }
	
}
