/*
 * Takes its gravitational mass from an attached Rigidbody2D unless ovrrideRBMass is set, and puts
 * that body to sleep on Start.
 */
using UnityEngine;

namespace SpaceGravity {
	public class GravityReceiverBasic : MonoBehaviour {
		public bool ovrrideRBMass;
		public float mass = 1;
		public virtual void Start() {
			Rigidbody2D rb = GetComponent<Rigidbody2D>();
			if (rb) {
				if (!ovrrideRBMass) {
					mass = rb.mass;
				}
				rb.Sleep();
			}
		}
	}
}
