// Part of the engine stand-in (stubs/): stands in for the engine's Animator, Animation and AnimationClip.
// Animator keeps its parameters; Animation.Play plays for its clip's length in game time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        float playEnd = float.NegativeInfinity;

        public bool isPlaying
        {
            get { return Time.time <= playEnd; }
        }

        public bool Play()
        {
            if (clip == null)
                return false;
            playEnd = Time.time + clip.length;
            return true;
        }
    }

    public class Animator : Behaviour
    {
        List<string> trueBools = new List<string>();

        public void SetBool(string name, bool value)
        {
            trueBools.Remove(name);
            if (value)
                trueBools.Add(name);
        }

        public bool GetBool(string name) { return trueBools.Contains(name); }
    }
}
