using UnityEngine;

/// <summary>
/// A placed hole takes the Mass of each gravity source that enters its trigger; Reset puts it back
/// to the mass it started with.
/// </summary>
public class AbsorbMassFromPlanet : MonoBehaviour
{
    private SgtGravitySource gravitySource;
    private float startMass;

    void Awake()
    {
        gravitySource = GetComponent<SgtGravitySource>();
        startMass = gravitySource.Mass;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        SgtGravitySource planet = other.GetComponent<SgtGravitySource>();
        if (planet != null)
        {
            gravitySource.Mass += planet.Mass;
        }
    }

    public void Reset()
    {
        gravitySource.Mass = startMass;
    }
}
