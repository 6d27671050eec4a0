// Part of the engine stand-in (stubs/): stands in for UnityEngine.Ray, a half-line with a normalized direction.
namespace UnityEngine
{
    public struct Ray
    {
        Vector3 dir;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }

        public Vector3 origin { get; }
        public Vector3 direction => dir;

        public Vector3 GetPoint(float distance) => origin + dir * distance;
    }
}
