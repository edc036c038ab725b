/*
 * Walks the menu scenes: a first play-through from the level selector into level 0 and back, then
 * the main menu, the selector's panels and reset, and the loading bar. Scenes are opened with
 * Engine.Load, and components are looked up again with Find after each load, because a reload
 * yields new instances, as the reset check asserts. Progress is set and read through PlayerPrefs
 * before and after each step.
 */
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
        // Index 0 shows its icon and indices 1 to 9 show the lock image. Selecting locked level 3
        // keeps the panel closed and logs Level is Locked.
        for (int i = 1; i < 10; i++) Assert.Same(selector.lockImage[i], icons.GetChild(i).GetComponent<Image>().sprite);

        selector.LevelSelecter(3);
        Assert.False(selector.LevelPanel.activeSelf);
        Assert.True(Logged("Level is Locked"));

        selector.LevelSelecter(0);
        // LevelSelecter opens the panel for level 0 and LevelSelect starts it. The game scene
        // should load within five seconds with Level stored as 0.
        selector.LevelSelect(0);
        Assert.True(Engine.RunUntil(() => Engine.Scene == Scenes.GameScene, 5));
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
        gm = Find<GameManager>();
        // The game waits on the statement with time frozen. The clock reads 02:00 and then 01:59
        // half a second after StartOk.
        Assert.True(Engine.RunUntil(() => gm.OkButton.activeInHierarchy, 30));
        Assert.Equal("Level 1 task.", gm.StatementText.text);
        Assert.Equal(0, Time.timeScale);

        Assert.Equal("02:00", gm.TimerText.text);
        gm.StartOk();
        Engine.Run(0.5f);
        Assert.Equal("01:59", gm.TimerText.text);
        // Holding L for one frame should win within three seconds. NextLevel returns to the
        // selector with SavedLevel 1, and a frame later level 1 shows its icon.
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

public class MenuTests : Scene
{
    [Fact]
    public void MainMenuLoadsThenPlaysResetsAndExits()
    {
        Engine.Load("MainMenu");
        var menu = Find<MainMenu>();
        var loading = Find<LoadingCanvas>();
        // The fader is on at 2.5 s and off by 3.5 s. By 10.5 s the main canvas is shown and the
        // loading canvas hidden.
        Engine.Run(2.5f);
        Assert.True(menu.fader.activeSelf);
        Assert.False(menu.MainCanvas.gameObject.activeSelf);
        Engine.Run(1);
        Assert.False(menu.fader.activeSelf);
        Engine.Run(7);
        Assert.True(menu.MainCanvas.gameObject.activeSelf);
        Assert.False(loading.gameObject.activeSelf);

        PlayerPrefs.SetInt("SavedLevel", 4);
        menu.Reset();
        Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel"));
        menu.RateUs();
        Assert.True(Logged("RateUs"));

        // While the exit canvas is shown the main canvas is not interactable. Escape reopens it
        // after NOExit, YesExit quits, and PlayLevel still loads the selector afterwards.
        menu.ShowExitCanvas();
        Assert.True(menu.ExitCanvas.gameObject.activeSelf);
        Assert.False(menu.MainCanvas.GetComponent<CanvasGroup>().interactable);
        menu.NOExit();
        Assert.False(menu.ExitCanvas.gameObject.activeSelf);
        Assert.True(menu.MainCanvas.GetComponent<CanvasGroup>().interactable);
        Engine.Hold(KeyCode.Escape);
        Engine.Frame();
        Assert.True(menu.ExitCanvas.gameObject.activeSelf);
        menu.YesExit();
        Assert.True(Engine.Quitting);

        menu.PlayLevel();
        Engine.Frame();
        Assert.Equal("LevelSelector", Engine.Scene);
    }

    [Fact]
    public void LevelSelectionShowsTitlesOpensPanelsAndResets()
    {
        PlayerPrefs.SetInt("SavedLevel", 2);
        Engine.Load("LevelSelector");
        var selector = Find<CLManager>();
        Engine.Frame();
        // With SavedLevel 2, level 2 shows its icon and level 3 the lock. The title panel appears
        // by 1 s and its text by 2 s.
        Assert.Same(selector.levelIcons[2], selector.levelCanvas.transform.GetChild(2).GetComponent<Image>().sprite);
        Assert.Same(selector.lockImage[3], selector.levelCanvas.transform.GetChild(3).GetComponent<Image>().sprite);
        Engine.Run(1);
        Assert.True(selector.LTextPanel.activeSelf);
        Assert.False(selector.Ltext.activeSelf);
        Engine.Run(1);
        Assert.True(selector.Ltext.activeSelf);

        // An unlocked level fills the panel with its icon and statement, and shows the
        // instructions only after about two seconds. back hides both.
        selector.LevelSelecter(2);
        Assert.True(selector.LevelPanel.activeSelf);
        Assert.Same(selector.levelIcons[2], selector.LevelImage.sprite);
        Assert.Equal(selector.Statement[2], selector.instructions.text);
        Engine.Run(1.9f);
        Assert.False(selector.instructions.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(selector.instructions.gameObject.activeSelf);
        selector.back();
        Assert.False(selector.LevelPanel.activeSelf);
        Assert.False(selector.instructions.gameObject.activeSelf);

        // reset zeroes SavedLevel and reloads the scene without a load error, after which the new
        // selector locks level 1 again. Escape then opens ModeSelection.
        selector.reset();
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel"));
        Assert.NotSame(selector, Find<CLManager>());
        Assert.False(Logged("couldn't be loaded"));
        Engine.Frame();
        Assert.Same(Find<CLManager>().lockImage[1], Find<CLManager>().levelCanvas.transform.GetChild(1).GetComponent<Image>().sprite);

        Engine.Hold(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("ModeSelection", Engine.Scene);
    }

    [Fact]
    public void LoadingBarFollowsTheLoadToTheGameScene()
    {
        Engine.Load("Loading");
        var filler = Find<LoadingScript>().loadingFiller.GetComponent<Image>();
        // After two frames the bar is partly filled (0.2 to 0.8). It is full once the game scene
        // arrives within two seconds, and a GameManager exists there.
        Engine.Frame();
        Engine.Frame();
        Assert.InRange(filler.fillAmount, 0.2f, 0.8f);
        Assert.True(Engine.RunUntil(() => Engine.Scene == Scenes.GameScene, 2));
        Assert.Equal(1, filler.fillAmount);
        Assert.NotNull(Find<GameManager>());
    }
}
