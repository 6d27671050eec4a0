/*
 * Raises ClampVelocity's maxVelocity by one unit per second, up to 200, and adds Boost, an impulse
 * along the current heading.
 */
using UnityEngine;
using Utilities;

public class VelocityController : ClampVelocity {
    private float storedLerp;
    public float returnToLerpInSec = 2f;

    public override void Start() {
        storedLerp = lerpRate;
        base.Start();
    }
   
    public override void Update() {
        maxVelocity = Mathf.Min(maxVelocity + Time.deltaTime, 200);
        base.Update();
    }

    public void Boost(float boostAmount) {
        Debug.Log("Boost");
        // With boostAmount 1.5 the impulse is 150. A body at rest gets none, because a zero vector
        // normalizes to zero.
        rBody2d.AddForce(rBody2d.velocity.normalized * 100 * boostAmount, ForceMode2D.Impulse);
        lerpRate = 0;
        Utilites.utilites.StartCooldown(returnToLerpInSec, () => { lerpRate = storedLerp; });
    }

}
