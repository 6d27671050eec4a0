using UnityEngine;

public class FPSController : MonoBehaviour {

	public Animator CamAnimator;
	public Animator WeaponAnimator;
	public float moveSpeed;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Running follows W each frame, and Fire stays true only while Space is held.
		CamAnimator.SetBool("Running",Input.GetKey(KeyCode.W));
		WeaponAnimator.SetBool("Fire", Input.GetKey(KeyCode.Space));
		
		if(Input.GetKey(KeyCode.W))
		{
			// Scaled by deltaTime, so moveSpeed is in units per second.
			transform.position += transform.forward * moveSpeed * Time.deltaTime;
		}
	}
}
