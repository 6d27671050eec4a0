// Part of the stand-in (stubs/): stands in for the standard assets' FollowTarget camera script: each frame
// the object moves toward the target's position plus offset, by lerpRate per second of game time.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class FollowTarget : MonoBehaviour
    {
        public Transform target;
        public Vector3 offset;
        public float lerpRate = 1f;

        public virtual void Start()
        {
        }

        public virtual void Update()
        {
            if (target == null)
                return;
            transform.position = Vector3.Lerp(transform.position, target.position + offset, Time.deltaTime * lerpRate);
        }
    }
}
