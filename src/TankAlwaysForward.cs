/*
 * Moves the object forward each physics step and scrolls TrailMaterial's texture horizontally.
 */
using UnityEngine;

public class TankAlwaysForward : MonoBehaviour 
{
	public Material TrailMaterial;
	public float Speed;
	public float TrailSpeed;
	
	void FixedUpdate () 
	{
		// Runs in FixedUpdate, so Speed is in units per physics step.
		transform.position += transform.forward * Speed;
		
		// Each renderer using this Material scrolls with it.
		TrailMaterial.mainTextureOffset = new Vector2(TrailMaterial.mainTextureOffset.x + TrailSpeed, TrailMaterial.mainTextureOffset.y);
		
	}
}
