/*
 * Moves the object along its forward axis and turns it about its local up axis every frame.
 */
using UnityEngine;

public class AlwaysForward : MonoBehaviour 
{
	public float Speed;
	public float yRotation;
	
	private void Update () 
	{
		// Not scaled by deltaTime, so Speed is in units per frame.
		transform.position += transform.forward * Speed;
		transform.Rotate (Vector3.up, yRotation);
	}
}
