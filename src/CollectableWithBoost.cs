/*
 * On 2D collection, after the base destroy and spawn, it boosts the player's VelocityController if
 * the player has one. The 3D overload is not overridden, so 3D pickups give no boost.
 */
using UnityEngine;

public class CollectableWithBoost : Collectable {
    public float boostAmount = 1.5f;

    public override void ProcessCollection(Collider2D other) {
        base.ProcessCollection(other);
        VelocityController vc = other.GetComponent<VelocityController>();
        Debug.Log("ProcessCollection");
        if (vc != null) {
            vc.Boost(boostAmount);
        }
    }
}
