// Part of the stand-in (stubs/): stands in for the Pigeon Coop Toolkit trail effects. Renderers only: they keep
// their settings; as nothing is drawn there are no trail points to move, so Translate only adds up its offsets.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public class TrailRenderer_Base : MonoBehaviour
    {
        public bool Emit = true;

        /// <summary>Stand-in host API (not the library's): the sum of the offsets Translate moved the trail's points by.</summary>
        public Vector3 Translated { get; private set; }

        public void Translate(Vector3 offset)
        {
            Translated += offset;
        }
    }

    public class SmokePlume : TrailRenderer_Base
    {
        public Vector3 ConstantForce;
    }
}
