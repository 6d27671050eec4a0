// Part of the engine stand-in (stubs/): stands in for the engine's audio components. Plain state holders:
// volume, pitch and filter switches are kept, no sound is played.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;

        public void Play()
        {
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class AudioLowPassFilter : Behaviour
    {
    }
}
