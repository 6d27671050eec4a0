/// <summary>
/// Chooses a linear or logarithmic output scale; Linear is the default.
/// </summary>
public enum SgtOutputMode
{
    Linear,
    Logarithmic
}
