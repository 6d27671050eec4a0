// Part of the engine stand-in (stubs/): stands in for UnityEngine.Touch, one finger on the screen
// (the host fills it in for Input.GetTouch).
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
}
