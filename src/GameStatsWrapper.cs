/// <summary>
/// Serializable holder of the game's counts.
/// </summary>
[System.Serializable]
public class GameStatsWrapper
{
    public int grids;
}
