/*
 * Keeps this object at the offset it had from obj at Start, only on the enabled X and Y axes.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour {

	public GameObject obj;
	public Vector3 setDist;
	
	public bool X;
	public bool Y;
	
	// Use this for initialization
	void Start () 
	{
		// The offset is taken once, so later moves of this object are overridden on the followed
		// axes.
		setDist = obj.transform.position - transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 newPos = obj.transform.position - setDist;
		// Axes not enabled keep this object's current value.
		newPos = transform.position;
		if(X)
		{
			// Example: obj at x=10 and follower at x=4 give setDist.x=6; when obj moves to 15 the
			// follower goes to 9.
			newPos.x = obj.transform.position.x - setDist.x;	
		}
		if(Y)
		{
			newPos.y = obj.transform.position.y - setDist.y;	
		}
		transform.position = newPos;
	}
}
