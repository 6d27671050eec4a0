/*
 * Tracks non-trigger rigidbodies with a listed tag while they are inside this trigger, and each
 * frame sets their speed from the current one, keeping their direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class AddToVelInArea2D : MonoBehaviour 
{
	public string[] tagsForTrig;
	public List<Rigidbody2D> slowStuff;
	public float velSubPerSec = 1;
	

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Entries become null when a tracked body is destroyed inside the area, so they are
		// dropped before reading velocity.
		while(slowStuff.Contains(null))
		{
			slowStuff.Remove(null);
		}
		
		foreach(var thing in slowStuff)
		{
			// Example: speed 60, velSubPerSec 1, deltaTime 0.02 gives 59.98; speed 30 gives 29.98,
			// which the floor below raises to 50.
			float tmp = Mathf.Max(0, thing.velocity.magnitude - velSubPerSec * Time.deltaTime);
			if(tmp < 50)
			{
				tmp = 50;
			}
			
			// A body at rest has a zero normalized vector, so it stays at rest whatever the speed
			// value.
			thing.velocity = thing.velocity.normalized * tmp;
		}
	}
	
	void OnTriggerEnter2D(Collider2D col) 
	{
		if(!col.isTrigger)
		{
			foreach(var i in tagsForTrig)
			{
				if(col.gameObject.CompareTag(i))
				{
					slowStuff.Add(col.attachedRigidbody);
				}
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		slowStuff.Remove(col.attachedRigidbody);
	}
}
