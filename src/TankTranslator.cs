/*
 * On a key press, shifts the object sideways by TranslateDistance, optionally passing the same
 * shift to the trails in its children.
 */
using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;
public class TankTranslator : MonoBehaviour {

	public float TranslateDistance;
	public bool TrailTranslationEnabled;
	// Update is called once per frame
	void Update ()
	{
		var translate = Vector3.zero;
		// A is checked first, so pressing A and D in the same frame moves by A's offset only.
		if(Input.GetKeyDown(KeyCode.A))
		{
			translate = transform.right * TranslateDistance;
		}
		else if(Input.GetKeyDown(KeyCode.D))
		{
			translate = -transform.right * TranslateDistance;
		}
		
		// A zero vector means no key press this frame, so nothing is moved.
		if(translate != Vector3.zero)
		{
			transform.Translate(translate);
			if(TrailTranslationEnabled)
			{
				// Trails are looked up at each move, so trails added later are included.
				var trails = GetComponentsInChildren<TrailRenderer_Base>();
				foreach(var trail in trails)
				{
					trail.Translate(translate);
				}
			}
			
		}
	}
}
