/*
 * Shows a target object when a collider tagged "Player" enters this trigger, and hides it again on
 * exit while deactivateOnLeave is set.
 */
using UnityEngine;

public class ActivateWhenPlayerClose : MonoBehaviour 
{
	public GameObject toActivate;
	string playerTag = "Player";
	public bool deactivateOnLeave = true;

	// Use this for initialization
	void Start()
	{
		// Without an assigned target the component toggles its own GameObject; an inactive
		// object's collider gets no trigger events, so after an exit hides it, nothing here can
		// show it again.
		if(toActivate == null)
		{
			toActivate = this.gameObject;
		}       
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
        Debug.Log("ActivateWhenPlayerClose : OnTriggerEnter2D");
        if (col.gameObject.CompareTag(playerTag) && toActivate != null)
		{
			toActivate.SetActive(true);
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.CompareTag(playerTag) && deactivateOnLeave && toActivate != null)
		{
			toActivate.SetActive(false);
		}
	}
}
