using UnityEngine;

public class KillAfterTime : MonoBehaviour 
{
	public float timeAtCreate;
	public float secToLive = 4;
	
	// Use this for initialization
	void Start () 
	{
		timeAtCreate = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.time - secToLive > timeAtCreate)
		{
			Destroy(gameObject);
		}
	}
}
