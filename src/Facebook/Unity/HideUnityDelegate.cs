/*
 * Callback that receives a flag saying whether Unity is shown.
 */
namespace Facebook.Unity
{
    public delegate void HideUnityDelegate(bool isUnityShown);
}
