/*
 * Destroys its GameObject lifetime seconds after Start.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {


	public float lifetime;
	// Use this for initialization
	void Start () 
	{
		// Invoke finds the method by its string name, so renaming DestroyMe breaks this call.
		Invoke("DestroyMe", lifetime);
	}
	
	void DestroyMe () 
	{
		Destroy(gameObject);
	}
}
