using UnityEngine;

public class DeleteObj : MonoBehaviour {

	private float timeAtCreate;
	public float timeTilDest = 10;
	// Use this for initialization
	void Start () 
	{
		timeAtCreate = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Destroys the object once timeTilDest seconds have passed since Start, checked each
		// frame.
		if(Time.time - timeTilDest >= timeAtCreate)
		{
			Destroy(gameObject);
		}
	}
}
