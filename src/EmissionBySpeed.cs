/*
 * Sets the emission rate of each listed particle system from the speed of a 3D Rigidbody on
 * basedOn.
 */
using UnityEngine;

public class EmissionBySpeed : MonoBehaviour 
{
	public ParticleSystem[] partSys;
	public GameObject basedOn;
	public float speed;
	
	public float maxRange = 3;
	public float minSpeedForPart = .2f;

	public float maxEmissionRate = 10;
	// Use this for initialization
	void Start () 
	{
	}
	
	void FixedUpdate ()
	{
		speed = basedOn.GetComponent<Rigidbody>().velocity.magnitude;
		foreach(var part in partSys)
		{
			// Example: speed 1.7, minSpeedForPart 0.2, maxRange 3, maxEmissionRate 10 gives
			// (1.5/3)*10 = 5; at 3.2 and above it is capped at 10.
			part.emissionRate = Mathf.Min(maxEmissionRate, (((speed - minSpeedForPart) / maxRange) * maxEmissionRate));
		}
	}
}
