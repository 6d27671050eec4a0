// Part of the engine stand-in (stubs/): stands in for the engine's Physics and Physics2D settings and
// queries, RaycastHit2D, LayerMask and the Collision and Collision2D messages' arguments.
using System;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        /// <summary>The nearest enabled 2D collider on a layer in the mask along the ray, up to distance;
        /// triggers count, and a ray starting inside a collider hits it at distance 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            var d = direction.normalized;
            foreach (var c in World.Live<Collider2D>())
                if (c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.Shape().Cast(origin, d, out float t, out Vector2 n)
                    && t <= distance && (hit.collider == null || t < hit.distance))
                    hit = new RaycastHit2D { collider = c, point = origin + d * t, normal = n, distance = t };
            return hit;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
    }

    public struct LayerMask
    {
        static readonly string[] names = new string[32];

        /// <summary>The layer named so, or -1.</summary>
        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);

        /// <summary>Stand-in host API (not the engine's): names a layer, as the project's layer settings do.</summary>
        public static void SetLayerName(int layer, string layerName) => names[layer] = layerName;
    }

    public class Collision
    {
        internal Collision(Collider other, Vector3 relative) { collider = other; relativeVelocity = relative; }

        public Collider collider { get; }
        /// <summary>The other body's velocity minus this one's.</summary>
        public Vector3 relativeVelocity { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}
