/*
 * Pulls objects that carry a GravityReceiverBasic toward this transform. The force is gravMulti
 * times the product of the two masses, divided by the distance, with the distance floored at
 * minDistUsed, and scaled by fixedDeltaTime. Masses 100 and 1 at distance 50 give 2 before
 * scaling, and at any distance up to 25 they give 4.
 */
using UnityEngine;

namespace SpaceGravity {
	public class GravitySource : KickAndForceTowardTagged {
		public float mass = 100;

		public float gravMulti = 1;
		public float minDistUsed = 25;
		public override void Start() {
			toward = this.transform;
			base.Start();
		}

		public override Vector3 ForceToUse(GameObject goEffected) {
			GravityReceiverBasic gravReceiveer = goEffected.GetComponent<GravityReceiverBasic>();
			if (goEffected.transform != this.transform && gravReceiveer != null) {
				float combinedMass = mass * gravReceiveer.mass;
				Vector3 thisToThat = -goEffected.transform.position + toward.position;
				float force = (combinedMass / Mathf.Max(minDistUsed, thisToThat.magnitude));
				return (gravMulti * thisToThat.normalized * force * Time.fixedDeltaTime);
			}
			return Vector3.zero;
		}
	}

	/// <summary>
	/// reducePerc falls linearly with distance: 1 at the source and 0 at distToReduceForce or
	/// beyond, so 50 units with a range of 200 gives 0.75.
	/// </summary>
	public class GravitySourceDirReduced : GravitySource {
		public Vector3 reduceDir = Vector3.left;
		public float reducePerc = 0.5f;
		public float distToReduceForce = 200f;
		public override Vector3 ForceToUse(GameObject goEffected) {
			reducePerc = (1f - Mathf.Clamp01((goEffected.transform.position - toward.transform.position).magnitude / distToReduceForce));
			return base.ForceToUse(goEffected).ReducePullInDirection(reduceDir, reducePerc);
		}
	}
}
