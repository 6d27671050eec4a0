/*
 * Moves this object at a rate eased between moveRateClose and moveRateFar. The far rate is chosen
 * when relativeToThis lies more than farCloseThreshold away along me's local y axis.
 */
using UnityEngine;
public class MoveForwardRelativeTo : MonoBehaviour {

	public Vector3 moveRateClose;
	public Vector3 moveRateFar;
	public Transform me;
	public GameObject relativeToThis;
	public float val;
	public Vector3 relativePos;
	public Vector3 moveRate;
	public float farCloseThreshold = 20;
	public float lerpVal = 1;
	// Use this for initialization
	void Start () {
		moveRate = moveRateClose;
	}
	
	// Update is called once per frame
	void Update () {
		relativePos = me.InverseTransformPoint(relativeToThis.transform.position);
		var target = Mathf.Abs(relativePos.y) > farCloseThreshold ? moveRateFar : moveRateClose;
		// Moving to a lower y rate eases at plain deltaTime, while rising uses deltaTime *
		// lerpVal. So lerpVal sets only how fast it speeds up.
		moveRate = Vector3.Lerp(moveRate, target, target.y < moveRate.y ? Time.deltaTime : Time.deltaTime * lerpVal);
		transform.Translate(moveRate * Time.deltaTime);
	}
}
