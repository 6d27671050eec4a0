using UnityEngine;

public class MoveForward : MonoBehaviour {

    public Vector3 moveRate;
    private float timeStart;
	// Update is called once per frame
	public virtual void Update () {
        // Fixed local step per frame, so speed follows frame rate.
        transform.Translate(moveRate);
        
	}
}
