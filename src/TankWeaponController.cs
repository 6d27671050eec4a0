using UnityEngine;

public class TankWeaponController : MonoBehaviour 
{
	public TankProjectile ProjectilePrefab;
	public Transform Nozzle;
	Animation _animation;
	// Use this for initialization
	void Awake ()
	{
		_animation = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// No new shot is fired until the animation has finished playing.
		if(!_animation.isPlaying && Input.GetKeyDown(KeyCode.Space))
		{
		_animation.Play();
			Instantiate(ProjectilePrefab, Nozzle.position, Nozzle.rotation);
		}
	}
}
