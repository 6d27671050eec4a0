/*
 * While the left mouse button is held, moves this object to the cursor and turns on emission for
 * each listed trail; on release it turns emission off.
 */
using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;
using System.Collections.Generic;
public class MouseFollower : MonoBehaviour {

	public List<TrailRenderer_Base> Trails;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButton(0))
		{
			Trails.ForEach(a => a.Emit = true);
			// The z value is the distance from the camera, so the point lies just beyond the near
			// clip plane; Camera.main needs a camera tagged MainCamera.
			transform.position = Camera.main.ScreenToWorldPoint(
			new Vector3(Input.mousePosition.x,Input.mousePosition.y,Camera.main.nearClipPlane + .01f));
		}
		else{
				// The object stays where it was last placed.
				Trails.ForEach(a=>a.Emit = false);
		}		
	}
}
