/// <summary>
/// Render queue slots whose values match Unity's built-in queue numbers, Background through
/// Overlay.
/// </summary>
public enum SgtRenderQueue
{
    Background = 1000,
    Geometry = 2000,
    AlphaTest = 2450,
    Transparent = 3000,
    Overlay = 4000
}
