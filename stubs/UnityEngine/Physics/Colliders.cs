// Part of the engine stand-in (stubs/): stands in for the engine's colliders (circle and box in 2D,
// sphere and box in 3D). Each gives PhysicsWorld its world shape: placed by the transform, sized by its
// lossy scale, boxes kept axis-aligned.
using System;

namespace UnityEngine
{
    public abstract class Collider : Behaviour, IShaped
    {
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal abstract Shape Shape();

        Shape IShaped.Shape() => Shape();
        bool IShaped.Trigger => isTrigger;
        Component IShaped.Body => attachedRigidbody;
        Vector3 IShaped.Velocity { get { var b = attachedRigidbody; return b != null ? b.velocity : Vector3.zero; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Shape Shape()
        {
            var s = transform.lossyScale;
            return UnityEngine.Shape.Round(transform.position,
                radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Shape Shape() =>
            UnityEngine.Shape.Box(transform.position, Vector3.Scale(size, transform.lossyScale) / 2f);
    }

    public abstract class Collider2D : Behaviour, IShaped
    {
        public bool isTrigger;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal abstract Shape Shape();

        public bool OverlapPoint(Vector2 point) => Shape().Contains(point);

        /// <summary>The transform's world point, on the z = 0 plane where 2D shapes meet.</summary>
        internal Vector3 Center() => (Vector2)transform.position;

        Shape IShaped.Shape() => Shape();
        bool IShaped.Trigger => isTrigger;
        Component IShaped.Body => attachedRigidbody;
        Vector3 IShaped.Velocity { get { var b = attachedRigidbody; return b != null ? b.velocity : Vector2.zero; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Shape Shape()
        {
            var s = transform.lossyScale;
            return UnityEngine.Shape.Round(Center(), radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Shape Shape()
        {
            var s = transform.lossyScale;
            return UnityEngine.Shape.Box(Center(), new Vector3(size.x * s.x / 2f, size.y * s.y / 2f, 1f));
        }
    }
}
