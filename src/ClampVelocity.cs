/*
 * Limits this object's speed every frame and keeps its direction. A 3D body only has a cap at
 * maxVelocity. A 2D body is clamped between minVelocity and maxVelocity, and the change can be
 * eased.
 */
using UnityEngine;

public class ClampVelocity : MonoBehaviour {

    public float minVelocity;
	public float maxVelocity;
    protected Rigidbody rBody;
    protected Rigidbody2D rBody2d;

    public bool lerpVel;
    public float vel = 2f;
    public float lerpRate = 1f;

    // Use this for initialization
	public virtual void Start () {
        rBody = GetComponent<Rigidbody>();
        rBody2d = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
        if(rBody)
        {
            rBody.velocity = Mathf.Min(rBody.velocity.magnitude, maxVelocity) * rBody.velocity.normalized;
        }
        if(rBody2d)
        {
            vel = rBody2d.velocity.magnitude;
            float newMag = Mathf.Clamp(rBody2d.velocity.magnitude, minVelocity, maxVelocity);
            if (lerpVel)
            {
                // Eases from the current speed toward the clamped speed by Time.deltaTime *
                // lerpRate. For example, speed 10, max 6, lerpRate 1 and 0.02 s frames give 9.92
                // on the next frame.
                rBody2d.velocity =  Mathf.Lerp(vel, newMag, Time.deltaTime * lerpRate) * rBody2d.velocity.normalized;
            }
            else
            {
                rBody2d.velocity = rBody2d.velocity.normalized * newMag;
            }
        }
	}
}
