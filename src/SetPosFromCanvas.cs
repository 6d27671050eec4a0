/*
 * Each frame, places this object at the world point under a RectTransform's screen position, using
 * Camera.main when cam is unset.
 */
using UnityEngine;

public class SetPosFromCanvas : MonoBehaviour {
	public Camera cam;
	public RectTransform rectTrans;

	void Update() {
		cam = cam == null ? Camera.main : cam;
		transform.position = cam.ScreenToWorldPoint(rectTrans.position);
	}
}
