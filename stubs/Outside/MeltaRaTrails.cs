// Part of the stand-in (stubs/): stands in for the MeltaRa trail effects. Renderers only: they keep their
// settings, and as nothing is drawn there are no trail points to move.
using UnityEngine;

namespace MeltaRa.Effects.Trails
{
    public class TrailRenderer_Base : MonoBehaviour
    {
        public bool Emit = true;

        public void Translate(Vector3 offset)
        {
        }
    }

    public class SmokePlume : TrailRenderer_Base
    {
        public Vector3 ConstantForce;
    }
}
