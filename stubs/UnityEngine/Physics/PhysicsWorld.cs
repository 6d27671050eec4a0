// Part of the engine stand-in (stubs/): stands in for the engine's physics step. Moves the bodies, then
// tests every pair of enabled colliders (2D with 2D, 3D with 3D) and sends the trigger and collision
// enter/exit messages when a pair starts or stops overlapping. Nothing bounces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>What PhysicsWorld needs of a 2D or 3D collider.</summary>
    internal interface IShaped
    {
        Shape Shape();
        bool Trigger { get; }
        Component Body { get; }
        Vector3 Velocity { get; }
    }

    /// <summary>A world shape: a circle or sphere of radius h.x, else an axis-aligned box of half size h.
    /// 2D shapes lie on z = 0.</summary>
    internal struct Shape
    {
        public Vector3 c, h;
        public bool round;

        public static Shape Round(Vector3 c, float r) => new Shape { c = c, h = new Vector3(r, r, r), round = true };
        public static Shape Box(Vector3 c, Vector3 h) =>
            new Shape { c = c, h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z)) };

        public bool Contains(Vector3 p) => round ? (p - c).sqrMagnitude <= h.x * h.x
            : Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y && Math.Abs(p.z - c.z) <= h.z;

        Vector3 Nearest(Vector3 p) => new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x),
            Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));

        public bool Overlaps(Shape o)
        {
            if (!round && o.round) return o.Overlaps(this);
            if (!round) return Math.Abs(c.x - o.c.x) < h.x + o.h.x && Math.Abs(c.y - o.c.y) < h.y + o.h.y
                && Math.Abs(c.z - o.c.z) < h.z + o.h.z;
            float r = h.x + (o.round ? o.h.x : 0f);
            return (c - (o.round ? o.c : o.Nearest(c))).sqrMagnitude < r * r;
        }

        /// <summary>A 2D ray with unit direction d: where it enters (t = 0 when o is inside) and the normal there.</summary>
        public bool Cast(Vector2 o, Vector2 d, out float t, out Vector2 n)
        {
            t = 0f; n = -d;
            if (Contains(o)) return true;
            if (d.sqrMagnitude == 0f) return false;
            if (round)
            {
                Vector2 m = o - (Vector2)c;
                float b = Vector2.Dot(m, d), disc = b * b - m.sqrMagnitude + h.x * h.x;
                if (b > 0f || disc < 0f) return false;
                t = -b - MathF.Sqrt(disc);
                n = (o + d * t - (Vector2)c).normalized;
                return true;
            }
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 2; i++)
            {
                float oi = i == 0 ? o.x : o.y, di = i == 0 ? d.x : d.y, ci = i == 0 ? c.x : c.y, hi = i == 0 ? h.x : h.y;
                if (di == 0f) { if (Math.Abs(oi - ci) > hi) return false; continue; }
                float s = Math.Sign(di), enter = (ci - s * hi - oi) / di;
                if (enter > near) { near = enter; n = i == 0 ? new Vector2(-s, 0f) : new Vector2(0f, -s); }
                far = Math.Min(far, (ci + s * hi - oi) / di);
            }
            t = near;
            return near >= 0f && near <= far;
        }
    }

    internal static class PhysicsWorld
    {
        sealed class Pair { public Behaviour a, b; public bool trigger; }

        static List<Pair> touching = new List<Pair>();

        public static void Step(float dt)
        {
            foreach (var body in World.Live<Rigidbody>().ToList()) body.Step(dt);
            foreach (var body in World.Live<Rigidbody2D>().ToList()) body.Step(dt);

            var live = World.Live<Collider2D>().Cast<Behaviour>().Concat(World.Live<Collider>()).Where(c => c.enabled).ToList();
            var alive = new HashSet<Behaviour>(live, ReferenceEqualityComparer.Instance);
            var shapes = live.Select(c => ((IShaped)c).Shape()).ToList();
            var bodies = live.Select(c => ((IShaped)c).Body).ToList();
            var now = new List<Pair>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    if (live[i] is Collider2D != live[j] is Collider2D || ReferenceEquals(live[i].gameObject, live[j].gameObject)
                        || bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]) || !shapes[i].Overlaps(shapes[j])) continue;
                    now.Add(new Pair { a = live[i], b = live[j], trigger = ((IShaped)live[i]).Trigger || ((IShaped)live[j]).Trigger });
                }

            // A pair that lost a collider (destroyed, inactive or disabled) is dropped without a message.
            var before = touching;
            touching = now;
            foreach (var p in before)
                if (alive.Contains(p.a) && alive.Contains(p.b) && !now.Any(q => Same(p, q))) Send(p, "Exit");
            foreach (var p in now)
                if (!before.Any(q => Same(p, q))) Send(p, "Enter");
        }

        static bool Same(Pair p, Pair q) => p.trigger == q.trigger &&
            (ReferenceEquals(p.a, q.a) && ReferenceEquals(p.b, q.b) || ReferenceEquals(p.a, q.b) && ReferenceEquals(p.b, q.a));

        static void Send(Pair p, string phase)
        {
            Tell(p.a, p.b, p.trigger, phase);
            Tell(p.b, p.a, p.trigger, phase);
        }

        /// <summary>The message goes to the collider's object and, when it differs, to its body's object.</summary>
        static void Tell(Behaviour self, Behaviour other, bool trigger, string phase)
        {
            bool flat = self is Collider2D;
            string method = (trigger ? "OnTrigger" : "OnCollision") + phase + (flat ? "2D" : "");
            Vector3 relative = ((IShaped)other).Velocity - ((IShaped)self).Velocity;
            object arg = trigger ? other
                : flat ? new Collision2D((Collider2D)other) : new Collision((Collider)other, relative);
            self.gameObject.SendEngineMessage(method, arg);
            var body = ((IShaped)self).Body;
            if (body != null && !ReferenceEquals(body.gameObject, self.gameObject)) body.gameObject.SendEngineMessage(method, arg);
        }
    }
}
