using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;
public class ConstForce : MonoBehaviour {

	public float speed;
	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame every SmokePlume on this object gets forward times speed, so it follows
		// rotation.
		SmokePlume[] sps = GetComponents<SmokePlume>();
		foreach(SmokePlume sp in sps)
		{
			sp.ConstantForce = transform.forward * speed;			
		}
	}
}
