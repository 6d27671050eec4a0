// Part of the engine stand-in (stubs/): stands in for the engine's small enums (force modes, primitive
// shapes, screen orientation, transform space, touch phase).
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public enum ForceMode2D { Force, Impulse }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public enum Space { World, Self }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
