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
	
	// Update is called once per frame
	void Update () {
        Vector3 toStart = (transform.parent != null ? transform.parent.TransformPoint(startPos) : startPos) - transform.position;
        Vector3 forceToApply = forceMulti* toStart.normalized;
        // Applied in the body's local frame; DrawRay shows it in the Scene view.
        rigidBody2D.AddRelativeForce(forceToApply, forceMode2D);
        Debug.DrawRay(transform.position, forceToApply);

	}
}
