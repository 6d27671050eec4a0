using UnityEngine;

/// <summary>
/// Applies chosen local position, rotation and scale while enabled, and resets them on disable.
/// </summary>
public class SetTransData : MonoBehaviour 
{
	public bool setPos;
	public Vector3 localPos;
	
	Vector3 startLocalPos;
	
	public bool setRot;
	public Vector3 localRot;
	
	Quaternion startLocalRot;
	
	public bool setScale;
	public Vector3 localScale;
	
	Vector3 startLocalScale;

	void Awake () 
	{
		// Start values are captured once in Awake, not at each enable. OnDisable therefore returns
		// to the Awake-time values, dropping any changes made in between.
		startLocalPos = transform.localPosition;
		startLocalRot = transform.localRotation;
		startLocalScale = transform.localScale;
	}
	
	public void OnEnable() 
	{
		if(setPos)
		{
			transform.localPosition = localPos;
		}
		if(setRot)
		{
			// localRot is in Euler degrees.
			transform.localRotation = Quaternion.Euler(localRot);	
		}
		if(setScale)
		{
			transform.localScale = localScale;	
		}
	}
	
	public void OnDisable()
	{
	
		if(setScale)
		{
			transform.localScale = startLocalScale;	
		}
		if(setPos)
		{
			transform.localPosition = startLocalPos;
		}
		if(setRot)
		{
			transform.localRotation = startLocalRot;	
		}
	}
}
