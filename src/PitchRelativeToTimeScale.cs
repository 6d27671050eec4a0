using UnityEngine;

public class PitchRelativeToTimeScale : MonoBehaviour 
{
	private AudioSource audioToChange;
	
	// Use this for initialization
	void Start () 
	{
		audioToChange =  GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Eighth root of timeScale, so 0.5 gives a pitch of about 0.917.
		audioToChange.pitch = Mathf.Sqrt(Mathf.Sqrt(Mathf.Sqrt(Time.timeScale)));
	}
}
