/*
 * After secToLive seconds, turns off the listed behaviours and particle emission once, then
 * disables itself.
 */
using UnityEngine;

public class DisablePartAfter : MonoBehaviour 
{
	public float timeAtCreate;
	public float secToLive = 4;
	public MonoBehaviour[] disableAtOff;
	public ParticleSystem[] disablePartOff;
	
	// Use this for initialization
	void Start () 
	{
		timeAtCreate = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Example: created at 10 s with secToLive 4, this fires on the first frame after 14 s.
		if(Time.time - secToLive > timeAtCreate)
		{
			foreach(var mono in disableAtOff)
			{
				mono.enabled = false;
			}
			
			foreach(var part in disablePartOff)
			{
				part.enableEmission = false;
			}
			
			// Disabling this component stops Update, so the shutdown runs only once.
			enabled = false;
		}
	}
}
