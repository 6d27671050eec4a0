// Part of the engine stand-in (stubs/): stands in for the engine's small enums (force modes, the primitive
// shape, screen orientation, touch phase).
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse }

    public enum ForceMode2D { Force, Impulse }

    public enum PrimitiveType { Capsule }

    // Unknown stays first: a script's unset ScreenOrientation field holds it until it sees a real orientation.
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    public enum TouchPhase { Began, Moved, Stationary, Ended }
}
