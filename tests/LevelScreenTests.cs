/*
 * Covers the level screen run through gm: starting a level, the countdown, winning and losing,
 * saved progress, the pause and info popups, and switching characters and controls. ControlsShown
 * is the shared check that every play-mode GUI element is on, which tells whether play is live or
 * a popup has taken over. Tests call the gm methods directly and advance time with Engine.Run or
 * RunUntil to observe delayed screens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelScreenTests : Scene
{
    bool ControlsShown => gm.PlayModeGUI.All(g => g.activeSelf);

    [Fact]
    public void LevelStartPlacesTheLevelAndWaitsForOk()
    {
        // With ok set to false the level waits: the timer stays at 260 after a second and the
        // controls stay hidden until StartOk.
        Level(3, ok: false);
        Assert.True(gm.LevelZones[3].activeSelf);
        Assert.False(gm.LevelZones[0].activeSelf);
        Assert.True(gm.Enb[3].Enable[0].activeSelf);
        Assert.Equal(gm.levelPosition[3].transform.position, gm.Father.transform.position);
        Assert.Equal(gm.CarPosition[3].transform.position, gm.Car.transform.position);
        Assert.Same(gm.Father.transform, gm.Map.GetComponent<MapCanvasController>().playerTransform);
        var texturing = gm.GetComponent<Texturing>();
        Assert.Same(texturing.Son[1], texturing.SonBody.GetComponent<Renderer>().material.mainTexture);
        Assert.Same(texturing.fatherCoat[0], texturing.fatherUpperBody.GetComponent<Renderer>().material.mainTexture);
        Assert.True(gm.Son.activeSelf);
        Assert.Equal("OtherPlayers", gm.Mother.tag);
        Assert.False(gm.StartView.gameObject.activeSelf);
        Assert.False(ControlsShown);
        Assert.Equal(260, gm.timer);
        Engine.Run(1);
        Assert.Equal(260, gm.timer);
        gm.StartOk();
        Assert.True(ControlsShown);
        Assert.False(gm.PopupCanvas.gameObject.activeSelf);
        Assert.True(Logged("StartInstuctions"));
        Engine.Run(1);
        // 260 seconds minus one second of play is 259 s, which is 4 min 19 s, shown as 04:19.
        Assert.Equal("04:19", gm.TimerText.text);
    }

    [Fact]
    public void ClockRunningOutFailsTheLevel()
    {
        Level(0);
        // With 1.5 s left, the controls go within a second, leaving between 0.9 and 1 on the
        // timer. The lose screen appears about two seconds later, and timeScale falls to 0 about
        // four seconds after that.
        gm.timer = 1.5f;
        Engine.RunUntil(() => !ControlsShown, 1);
        Assert.InRange(gm.timer, 0.9f, 1);
        Engine.Run(1.9f);
        Assert.False(gm.Loose.activeInHierarchy);
        Engine.Run(0.2f);
        Assert.True(gm.Loose.activeInHierarchy);
        Engine.Run(3.8f);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.3f);
        Assert.Equal(0, Time.timeScale);
        // The coroutine count is recorded and must be unchanged a second later, so nothing new is
        // started once the game has stopped.
        var running = Engine.Coroutines;
        Engine.Run(1);
        Assert.Equal(running, Engine.Coroutines);
        Assert.False(gm.Win.activeSelf);
        Assert.Equal("00:00", gm.TimerText.text);
    }

    [Fact]
    public void OnLevelEightTheEndOfTheClockIsTheWin()
    {
        // On level 8 the same clock expiry leads to Win rather than Loose, disables the father's
        // Player component and logs Combo4.
        Level(8);
        Assert.True(gm.Father.GetComponent<Player>().enabled);
        gm.timer = 1.5f;
        Assert.True(Engine.RunUntil(() => gm.Win.activeInHierarchy, 3));
        Assert.False(gm.Father.GetComponent<Player>().enabled);
        Assert.False(gm.Loose.activeSelf);
        Assert.True(Logged("Combo4"));
    }

    [Fact]
    public void LastLevelShowsWinEndAndHomeSavesProgress()
    {
        // Starting from 9 lets the check after HomeSuccess show that SavedLevel rises to 10.
        PlayerPrefs.SetInt("SavedLevel", 9);
        Level(9);
        // LevelComplete hides the controls at once. About a second later it shows WinEnd instead
        // of Win, with its text a second after that.
        gm.LevelComplete();
        Assert.False(ControlsShown);
        Engine.Run(1.1f);
        Assert.True(gm.WinEnd.activeInHierarchy);
        Assert.False(gm.Win.activeSelf);
        Assert.False(gm.WinEndText.gameObject.activeSelf);
        Engine.Run(1);
        Assert.True(gm.WinEndText.gameObject.activeInHierarchy);
        gm.HomeSuccess();
        Engine.Frame();
        Assert.Equal("MainMenu", Engine.Scene);
        Assert.Equal(10, PlayerPrefs.GetInt("SavedLevel"));
    }

    [Fact]
    public void ProgressOnlyRises()
    {
        // A saved 5 is kept after finishing level 2, while Level becomes 3.
        PlayerPrefs.SetInt("SavedLevel", 5);
        Level(2);
        gm.NextLevel();
        Assert.Equal(5, PlayerPrefs.GetInt("SavedLevel"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void PauseInfoRestartAndHome()
    {
        Level(1);
        // PauseMenu and LevelInfo each set timeScale to 0, and Resume and InfoOk set it back to 1.
        gm.PauseMenu();
        Assert.False(ControlsShown);
        Assert.True(gm.Pause.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        gm.Resume();
        Assert.True(ControlsShown);
        Assert.False(gm.PopupCanvas.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);

        gm.LevelInfo();
        // Level index 1 shows Level 2 task., one more than the index.
        Assert.Equal("Level 2 task.", gm.InfoText.text);
        Assert.True(gm.Info.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        gm.InfoOk();
        Assert.False(gm.Info.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // Restart and Home each change scene on the next frame and log their event. Home is called
        // on a fresh level set up by Level(1).
        gm.Restart();
        Engine.Frame();
        Assert.Equal("Loading", Engine.Scene);
        Assert.True(Logged("Restart"));
        Level(1).Home();
        Engine.Frame();
        Assert.Equal("MainMenu", Engine.Scene);
        Assert.True(Logged("Home"));
    }

    [Fact]
    public void CharactersControlsAndMap()
    {
        Level(0);
        var camera = gm.MainCamera.GetComponent<ThirdPersonOrbitCamBasic>();
        // SonPlayer and DaughterPlayer move the orbit camera to that child. MotherPlayer makes the
        // mother the player with movement on but leaves the camera on the daughter, and
        // FatherPlayer moves it back.
        gm.SonPlayer();
        Assert.Same(gm.Son, gm.Player);
        Assert.True(gm.Son.activeSelf);
        Assert.Same(gm.Son.transform, camera.player);
        Assert.True(gm.Son.GetComponent<MoveBehaviour>().enabled && gm.Son.GetComponent<BasicBehaviour>().enabled);
        gm.DaughterPlayer();
        Assert.Same(gm.Daughter.transform, camera.player);
        gm.MotherPlayer();
        Assert.Same(gm.Mother, gm.Player);
        Assert.True(gm.Mother.GetComponent<MoveBehaviour>().enabled);
        Assert.Same(gm.Daughter.transform, camera.player);
        gm.FatherPlayer();
        Assert.Same(gm.Father.transform, camera.player);

        // CarControls turns on every car GUI element and the RCC canvas. CharacterControls after
        // CharacterControlsOff turns on every character element and leaves the RCC canvas off.
        gm.CarControls();
        Assert.True(gm.CarGUI.All(g => g.activeSelf) && gm.RCCCanvas.enabled);
        gm.CharacterControlsOff();
        gm.CharacterControls();
        Assert.True(gm.CharacterGUI.All(g => g.activeSelf));
        Assert.False(gm.RCCCanvas.enabled);

        var mapAnimator = gm.Map.transform.parent.GetComponent<Animator>();
        // Each MapStatus call flips MapOn on the animator of the map's parent.
        gm.MapStatus();
        Assert.True(mapAnimator.GetBool("MapOn"));
        gm.MapStatus();
        Assert.False(mapAnimator.GetBool("MapOn"));

        // StartLevel reactivates the father, hides the SidePlayers bed father and moves him to
        // level 0's start position.
        gm.Father.SetActive(false);
        gm.StartLevel();
        Assert.True(gm.Father.activeSelf);
        Assert.False(gm.GetComponent<SidePlayers>().BedFather.activeSelf);
        Assert.Equal(gm.levelPosition[0].transform.position, gm.Father.transform.position);
        gm.rateUs();
        Assert.True(Logged("RateUs"));
    }
}
