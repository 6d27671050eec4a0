/*
 * Each frame, pushes the 2D rigidbody toward every gravity source closer than maxUsableDist and
 * records the nearest source's distance in shortestDist. Force falls off with plain distance, not
 * squared, and is capped by maxForce. ToggleGrav negates the multiplier and schedules ReturnGrav
 * to restore it.
 */
using UnityEngine;


[ExecuteInEditMode]
[RequireComponent(typeof(Rigidbody2D))]
[AddComponentMenu("Space Graphics Toolkit/SGT Gravity Receiver2D")]
public class SgtGravityReceiver2D : MonoBehaviour
{
	[SerializeField]
	private Rigidbody2D thisRigidbody;

    [SerializeField]
    float maxForce = 1000000;

	public float gravMulti = 1;

	public float minDistUsed = 1;

    /// <summary>
    /// This value scales the force, not gravMulti, so zero gives no pull.
    /// </summary>
    public float usedGravMulti;

    public float maxUsableDist = 400;

    public float shortestDist;

    public Vector3 timeManVar;
    public float timeAdder;
    public float timeScale;
    protected virtual void Update()
	{
		if (thisRigidbody == null)
		{
			thisRigidbody = GetComponent<Rigidbody2D>();
		}
        // Holds squared distances during the loop; the square root is taken after it.
        shortestDist = float.MaxValue;
		for (var i = SgtGravitySource.AllGravitySources.Count - 1; i >= 0; i--)
		{
			var gravitySource = SgtGravitySource.AllGravitySources[i];

			if (gravitySource.transform != transform)
			{
				var mass     = thisRigidbody.mass * gravitySource.Mass;
				var distance = gravitySource.transform.position - transform.position;

                
                float powScale = distance.sqrMagnitude;

                if(powScale < shortestDist)
                {
                    shortestDist = powScale;
                }

				if (powScale > 0.0f && distance.magnitude < maxUsableDist)
				{
					// The minDistUsed floor limits the force near a source: a mass product of 50
					// at distance 0.5 gives 50 / 1 = 50, then times usedGravMulti * 30.
					var magnitude = mass / Mathf.Max(minDistUsed, distance.magnitude);
                    magnitude *= usedGravMulti * 30;

					thisRigidbody.AddForce(distance.ToVec2().normalized * Mathf.Min(magnitude, maxForce) * Time.deltaTime);
				}
			}
		}
        shortestDist = Mathf.Sqrt(shortestDist);
	}

    public void ToggleGrav()
    {
        // A second call while already reversed switches back to normal before the scheduled
        // ReturnGrav runs.
        if(usedGravMulti == -gravMulti)
        {
            usedGravMulti = gravMulti;
        }
        else
        {
            usedGravMulti = -gravMulti;
        }
        Utilities.Utilites.utilites.StartCooldown(1, () => { ReturnGrav(); });
        Debug.Log("SgtGravityReceiver2D : ToggleGrav");
    }

    public void ReturnGrav()
    {
        usedGravMulti = gravMulti;
    }
}
