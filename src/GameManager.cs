using UnityEngine;

/// <summary>
/// The level game's manager, reached through the static gameManager set in Awake. Its object also
/// carries the ReadInBiomeData that the generators look up.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager gameManager;

    public delegate void StartGameDel();
    public StartGameDel startGame;

    public GameStatsWrapper gameStats;
    public NewAreaText newAreaText;

    void Awake()
    {
        gameManager = this;
    }

    public void StartGame()
    {
        if (startGame != null)
            startGame();
    }

    /// <summary>
    /// Counts one more grid and shows the area's banner.
    /// </summary>
    public void NewAreaData(Sprite areaSprite)
    {
        gameStats.grids++;
        newAreaText.NewAreaData(areaSprite);
    }
}
