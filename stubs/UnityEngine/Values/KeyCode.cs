// Part of the engine stand-in (stubs/): stands in for UnityEngine.KeyCode, the keys and the mouse button that
// the scripts, the host and the tests name.
namespace UnityEngine
{
    public enum KeyCode
    {
        A, D, M, P, R, W,
        Escape, Space,
        Mouse0
    }
}
