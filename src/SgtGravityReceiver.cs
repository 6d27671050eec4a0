/*
 * Each physics step, accelerates the rigidbody toward every registered gravity source except one
 * on its own transform. The strength is both masses multiplied, divided by the squared distance,
 * then scaled by gravMulti and fixedDeltaTime.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Rigidbody))]
[AddComponentMenu("Space Graphics Toolkit/SGT Gravity Receiver")]
public class SgtGravityReceiver : MonoBehaviour
{
	[SerializeField]
	private Rigidbody thisRigidbody;

	[SerializeField]
	public float gravMulti = 1;

	protected virtual void FixedUpdate()
	{
		// Fetched on first use if not serialized; RequireComponent keeps one present.
		if (thisRigidbody == null)
		{
			thisRigidbody = GetComponent<Rigidbody>();
		}

		for (var i = SgtGravitySource.AllGravitySources.Count - 1; i >= 0; i--)
		{
			var gravitySource = SgtGravitySource.AllGravitySources[i];

			if (gravitySource.transform != transform)
			{
				var mass     = thisRigidbody.mass * gravitySource.Mass;
				var distance = gravitySource.transform.position - transform.position;
				var powScale = distance.sqrMagnitude;

				// A source at the same position would divide by zero, so it is skipped.
				if (powScale > 0.0f)
				{
					// For example, a mass product of 200 at distance 10 gives 200 / 100 = 2.
					var magnitude = mass / powScale;

					thisRigidbody.AddForce(gravMulti * distance.normalized * magnitude * Time.fixedDeltaTime, ForceMode.Acceleration);
				}
			}
		}
	}
}
