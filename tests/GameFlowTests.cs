using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameFlowTests
{
    [Fact]
    public void StartsPausedResumesOnStartGameAndPausesOnP()
    {
        Host.Reset();
        GameManagerSpacy gm = null;
        Image pauseImage = null;
        Host.Build(() =>
        {
            GameObject controller = new GameObject("Controller") { tag = "GameController" };
            gm = controller.AddComponent<GameManagerSpacy>();
            gm.playerStats = controller.AddComponent<PlayerStats>();
            gm.optionsMenuController = controller.AddComponent<OptionsMenuController>();
            gm.pauseButton = new GameObject("PauseButton").AddComponent<Button>();
            gm.pauseText = new GameObject("PauseText").AddComponent<Text>();
            pauseImage = gm.pauseImage = new GameObject("PauseImage").AddComponent<Image>();
            new GameObject("Player") { tag = "Player" };
        });
        bool started = false;
        Host.Frame();
        gm.startGame += () => started = true;
        Assert.Equal(0, Time.timeScale);

        gm.StartGame();
        Assert.True(started);
        Assert.Equal(1, Time.timeScale);

        Host.PressKey(KeyCode.P);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(pauseImage.gameObject.activeSelf);
    }
}
