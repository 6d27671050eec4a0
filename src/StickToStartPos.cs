using UnityEngine;

public class StickToStartPos : MonoBehaviour {
    Vector3 startPos;
    public float forceMulti;
    public ForceMode2D forceMode2D;
    Rigidbody2D rigidBody2D;
	// Use this for initialization
	void Start () {
        rigidBody2D = GetComponent<Rigidbody2D>();
        // Stored in local space, relative to the parent.
        startPos = transform.localPosition;
	}
	
	// FixedUpdate is called once per physics step, so the pull does not depend on the frame rate
	void FixedUpdate () {
        Vector3 toStart = (transform.parent != null ? transform.parent.TransformPoint(startPos) : startPos) - transform.position;
        Vector3 forceToApply = forceMulti* toStart.normalized;
        // Applied in world space, as DrawRay shows it in the Scene view, so a turned body is still
        // pulled toward its start.
        rigidBody2D.AddForce(forceToApply, forceMode2D);
        Debug.DrawRay(transform.position, forceToApply);

	}
}
