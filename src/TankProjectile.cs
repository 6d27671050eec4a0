/*
 * Moves forward at Speed units per second and destroys itself after Lifetime seconds.
 */
using UnityEngine;

public class TankProjectile : MonoBehaviour {

	public float Speed;
	public float Lifetime;
	// Use this for initialization
	void Start () 
	{
		// The name string must match DestroySelf, or the call finds nothing.
		Invoke("DestroySelf", Lifetime);
	}
	
	void DestroySelf () 
	{
		Destroy(gameObject);
	}

	void Update()
	{
		transform.position += transform.forward * Speed * Time.deltaTime;	
	}
}
