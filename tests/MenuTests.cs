using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FirstPathTests : Scene
{
    [Fact]
    public void NewGameWinsLevelZeroAndOpensLevelOne()
    {
        Engine.Load("LevelSelector");
        Engine.Frame();
        var selector = Find<CLManager>();
        var icons = selector.levelCanvas.transform;
        Assert.Same(selector.levelIcons[0], icons.GetChild(0).GetComponent<Image>().sprite);
        for (int i = 1; i < 10; i++) Assert.Same(selector.lockImage[i], icons.GetChild(i).GetComponent<Image>().sprite);

        selector.LevelSelecter(3);
        Assert.False(selector.LevelPanel.activeSelf);
        Assert.True(Logged("Level is Locked"));

        selector.LevelSelecter(0);
        selector.LevelSelect(0);
        Assert.True(Engine.RunUntil(() => Engine.Scene == Scenes.GameScene, 5));
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
        gm = Find<GameManager>();
        Assert.True(Engine.RunUntil(() => gm.OkButton.activeInHierarchy, 30));
        Assert.Equal("Level 1 task.", gm.StatementText.text);
        Assert.Equal(0, Time.timeScale);

        Assert.Equal("02:00", gm.TimerText.text);
        gm.StartOk();
        Engine.Run(0.5f);
        Assert.Equal("01:59", gm.TimerText.text);
        Engine.Hold(KeyCode.L);
        Engine.Frame();
        Engine.Release(KeyCode.L);
        Assert.True(Engine.RunUntil(() => gm.Win.activeInHierarchy, 3));
        gm.NextLevel();
        Engine.Frame();
        Assert.Equal("LevelSelector", Engine.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("SavedLevel"));
        Engine.Frame();
        selector = Find<CLManager>();
        Assert.Same(selector.levelIcons[1], selector.levelCanvas.transform.GetChild(1).GetComponent<Image>().sprite);
    }
}
