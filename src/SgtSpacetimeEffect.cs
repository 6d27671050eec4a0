/// <summary>
/// Two spacetime effect kinds, pinch or offset; Pinch is the zero default.
/// </summary>
public enum SgtSpacetimeEffect
{
    Pinch,
    Offset
}
