/*
 * Cycles through objs, showing one at a time, and each switch hands itself back to the shared
 * utility's cooldown for the next switch.
 */
using UnityEngine;
using Utilities;

public class AlternateActive : MonoBehaviour 
{
	public int indActive;
	public GameObject[] objs;
	public bool gameTimeDependent;
	public float timeTilSwitch = 1;
	
	// Use this for initialization
	void Start () 
	{
		SetNextActive();
		// A non-positive delay is logged and replaced with 0.01 seconds.
		if(timeTilSwitch <= 0)
		{
			Debug.LogError("AlternateActive" + timeTilSwitch);
			timeTilSwitch = .01f;
		}
	}
	
	public void SetNextActive()
	{
		// If the current slot is null, the method returns before switching or rescheduling, so the
		// cycle stops there.
		if(objs[indActive] == null)
		{
			return;
		}
		objs[indActive].SetActive(false);
		// Wraps around: with 3 objects, index 2 becomes (2+1)%3 = 0.
		indActive = (indActive+1) % objs.Length;
		objs[indActive].SetActive(true);
		if(gameTimeDependent)
		{
			Utilites.utilites.StartCooldown(timeTilSwitch, ()=>{SetNextActive();} );
		}
		else
		{
			Utilites.utilites.StartCooldownRT(timeTilSwitch, ()=>{SetNextActive();} );
		}
	}
}
