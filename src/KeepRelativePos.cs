/*
 * Holds this object at its Start-time offset from relativeTo on each selected axis, leaving other
 * axes free.
 */
using UnityEngine;

public class KeepRelativePos : MonoBehaviour 
{
	public Transform relativeTo;
	Vector3 relative;
	
	public bool x;
	public bool y;
	public bool z;
	
	// Use this for initialization
	void Start () 
	{
		// The offset is captured once, so relativeTo must already be assigned when Start runs.
		relative = transform.position - relativeTo.position; 	
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		Vector3 newPos = transform.position;
		if(x)
		{
			// Example: offset x=2 and target x=5 give x=7.
			newPos.x = relativeTo.position.x + relative.x;
		}	
		if(y)
		{
			newPos.y = relativeTo.position.y + relative.y;
		}	
		if(z)
		{
			newPos.z = relativeTo.position.z + relative.z;
		}	
		transform.position = newPos; 
	}
}
