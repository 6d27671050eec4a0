// Part of the engine stand-in (stubs/): stands in for the engine's Rigidbody and Rigidbody2D. Forces
// gather as a velocity change and PhysicsWorld.Step applies it, with gravity, on the next fixed step.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass = 1f;
        public bool useGravity = true;
        Vector3 kick;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Impulse) force /= mass;
            kick += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force;
        }

        internal void Step(float dt)
        {
            velocity += kick + (useGravity ? Physics.gravity * dt : Vector3.zero);
            transform.position += velocity * dt;
            kick = Vector3.zero;
        }
    }

    public class Rigidbody2D : Component
    {
        Vector2 linear;
        float angular;
        Vector2 kick;
        float spinKick;
        bool asleep;
        public float mass = 1f;
        public float gravityScale = 1f;

        public Vector2 velocity { get => linear; set { linear = value; asleep = false; } }

        /// <summary>Degrees per second about z.</summary>
        public float angularVelocity => angular;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            kick += (mode == ForceMode2D.Force ? force * Time.fixedDeltaTime : force) / mass;
            asleep = false;
        }

        /// <summary>The body's inertia is taken as its mass; the turn is in radians, shown in degrees.</summary>
        public void AddTorque(float torque, ForceMode2D mode)
        {
            spinKick += (mode == ForceMode2D.Force ? torque * Time.fixedDeltaTime : torque) / mass * Mathf.Rad2Deg;
            asleep = false;
        }

        /// <summary>Stops the body until a force or a new velocity wakes it.</summary>
        public void Sleep()
        {
            linear = Vector2.zero; angular = 0f; kick = Vector2.zero; spinKick = 0f;
            asleep = true;
        }

        internal void Step(float dt)
        {
            if (asleep) return;
            linear += kick + Physics2D.gravity * (gravityScale * dt);
            angular += spinKick;
            kick = Vector2.zero; spinKick = 0f;
            transform.position += (Vector3)(linear * dt);
            if (angular != 0f) transform.rotation = Quaternion.AngleAxis(angular * dt, Vector3.forward) * transform.rotation;
        }
    }
}
