using UnityEngine;

public class PitchRelativeToSpeed : MonoBehaviour 
{
	private AudioSource audioToChange;
	public Rigidbody2D relativeTo;

	public Vector2 minMaxSpeed;
	public Vector2 minMaxPitch;
	// Use this for initialization
	void Start () 
	{
		audioToChange =  GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Linear and not clamped: speed 5 with speeds 0 to 10 and pitches 1 to 2 gives 1.5.
		audioToChange.pitch = ((relativeTo.velocity.magnitude - minMaxSpeed.x) / (minMaxSpeed.y - minMaxSpeed.x)) * (minMaxPitch.y - minMaxPitch.x) + minMaxPitch.x;
	}
}
