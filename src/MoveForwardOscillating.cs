/*
 * Moves by a per-frame step that drifts back and forth between moveRate and otherMoveRate. The
 * step changes by oscilalateRate units per second and swaps targets each time it reaches one.
 */
using UnityEngine;

public class MoveForwardOscillating : MoveForward {

    public Vector3 otherMoveRate;
    Vector3 moveRateUsed;
    public float oscilalateRate = 1f;
    Vector3 currTarget;

    public void Start()
    {
        currTarget = moveRate;
        moveRateUsed = moveRate;
    }
	// Update is called once per frame
    public override void Update () {

        moveRateUsed = Vector3.MoveTowards(moveRateUsed, currTarget, oscilalateRate * Time.deltaTime);
        if (currTarget == moveRateUsed)
        {
            currTarget = currTarget == otherMoveRate ? moveRate : otherMoveRate;
        }
        transform.Translate(moveRateUsed);
	}
}
