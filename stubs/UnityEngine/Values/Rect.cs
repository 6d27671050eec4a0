// Part of the engine stand-in (stubs/): stands in for UnityEngine.Rect, the engine's 2D rectangle value.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }
    }
}
