// Engine stand-in: Time. The host's frame step gives deltaTime (scaled by timeScale), time and
// timeSinceLevelLoad; realtimeSinceStartup advances by the unscaled step, so runs repeat exactly. Inside
// FixedUpdate, deltaTime is the fixed step.
namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta;
        internal static bool inFixedStep;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameDelta = dt * timeScale;
            time += frameDelta;
            timeSinceLevelLoad += frameDelta;
            realtimeSinceStartup += dt;
            frameCount++;
        }

        internal static void LevelLoaded() { timeSinceLevelLoad = 0; }

        internal static void Reset()
        {
            frameDelta = time = realtimeSinceStartup = timeSinceLevelLoad = 0;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
