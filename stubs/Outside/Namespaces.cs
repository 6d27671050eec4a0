// Part of the stand-in (stubs/): stands in for namespaces the scripts name only in `using` lines (the
// editor and the standard image effects); one placeholder in each so the namespace exists.
namespace UnityEditor
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityEditor.SceneManagement
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace UnityStandardAssets.ImageEffects
{
    internal static class NamespacePlaceholder
    {
    }
}
