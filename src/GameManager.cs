/*
 * Runs one level of the game. Start reads the saved level number, shows only that level's zone and
 * extra objects, sets the countdown, places the player and car, and types the level's
 * instructions. StartOk, from the OK button, resumes time and starts the countdown. LateUpdate
 * ticks that countdown and turns it into a fail or, for level 8, a win; levelUp or LevelComplete
 * leads to the win popup. Popups pause play by setting Time.timeScale to 0, menu buttons leave
 * through scene loads, and other scripts call in for GUI toggles, character switching, fades and
 * dialogue.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    [Header("Arrays")]
    public GameObject[] CarPosition;
    /// <summary>
    /// levelPosition, LevelZones and CarPosition are all indexed by Level, so each needs an entry
    /// for every level played.
    /// </summary>
    public GameObject[] levelPosition, LevelZones, SelectedRoom, PlayModeGUI, CarGUI, CharacterGUI;

    /// <summary>
    /// Enb lists, per level, extra objects that Start switches on.
    /// </summary>
    [Header("GameObjects")]
    public Enables[] Enb;

    public GameObject MainCamera, Car, Lambo;
    public bool tutorialSeen;
    public GameObject TutorialPanel;
    public GameObject Player, CarCamera, LamboCam;

    /// <summary>
    /// Read from PlayerPrefs in Start and used as the index into every per-level array here and in
    /// other scripts.
    /// </summary>
    public int Level;
    public AudioClip Click;
    /// <summary>
    /// timer counts down in seconds; minutes and seconds are derived from it each frame for the
    /// display.
    /// </summary>
    public float timer, minutes, seconds;
    public GameObject EyeCutScene, HalfSceneCam;

    [Header("UIObjects")]
    public Text TimerText;
    public Image f_Image;
    public GameObject CarInButton, LamboInButton;
    public Image StartView;
    public Text StatementText;
    public GameObject OkButton;
    public Canvas RCCCanvas;
    public GameObject Map;
    public Text InfoText, WinEndText;
    public GameObject DanceBtns, Clock;
    public int CarColorNum;
    public GameObject LamboBody;

    [Header("PopUps")]
    public Canvas PopupCanvas;
    public GameObject Instruction, Win, Loose, RateUs, Pause, Info, WinEnd;

    [Header("Players")]
    public GameObject Father;
    public GameObject Mother;
    public GameObject Son;
    public GameObject Daughter;

    [Header("Bool")]
    public bool levelUp;
    public bool LevelFail;
    public static bool Run;
    public bool timerStart, MapOnOff;

    [System.Serializable]
    public class Enables{
        public GameObject[] Enable;
    }
    private void Start()
    {
        // Time.timeScale is global and keeps its value across scene loads, and popups leave it at
        // 0, so it is reset here.
        Time.timeScale = 1;
         Level = PlayerPrefs.GetInt("Level");
        LetsView();
        // Play and character controls stay hidden until StartOk shows them.
        Run = false; GuiOff(); CharacterControlsOff();
        for (int i = 0; i < LevelZones.Length; i++)
        {
            if (i == Level)
            {
                LevelZones[i].SetActive(true);
            }

            else
            {
                LevelZones[i].SetActive(false);
            }
        }
        // Null slots in this level's Enb entry are skipped.
        for (int i = 0; i < Enb[Level].Enable.Length; i++)
        {
            if (Enb[Level].Enable[i] != null)
            {
                Enb[Level].Enable[i].SetActive(true);
            }
        }
        CarColorNum = PlayerPrefs.GetInt("color");
        // Each level from 0 to 9 gets instructions, requirements and a countdown in seconds; for
        // example 150 for level 1 shows 02:30. Any other Level gets none of these. The order of
        // the two calls does not matter, because LevelInstructions only starts a coroutine that
        // waits 2 s.
        if (Level == 0)
        {
            LevelRequirement();
            LevelInstructions();
            timer = 120;
        }
        else if (Level == 1)
        {
            LevelInstructions(); LevelRequirement();
            timer = 150;
        }
        else if (Level == 2)
        {
            LevelInstructions(); LevelRequirement();  timer = 120;
        }
        else if (Level == 3)
        {
            LevelInstructions(); LevelRequirement();  timer = 260;
        }
        else if (Level == 4)
        {
            LevelInstructions(); LevelRequirement();  timer = 220;
        }
        else if (Level == 5)
        {
            LevelInstructions(); LevelRequirement();  timer = 160;
        }
        else if (Level == 6)
        {
            LevelInstructions(); LevelRequirement();  timer = 200;
        }
        else if (Level == 7)
        {
            LevelInstructions(); LevelRequirement();  timer = 220;
        }
        else if (Level == 8)
        {
            LevelInstructions(); LevelRequirement(); timer = 40;
        }
        else if (Level == 9)
        {
            LevelInstructions(); LevelRequirement(); timer = 320;
        }
    }
    //StartView
    public void LetsView()
    {
        // The overlay starts fully opaque, and ViewRoutine fades it out.
        StartView.GetComponent<CanvasGroup>().alpha = 1;
        StartView.gameObject.SetActive(true);
        StartCoroutine(ViewRoutine());
    }
    IEnumerator ViewRoutine()
    {
        // Each pass lowers alpha by 0.01 and waits at least a frame before starting a new pass, so
        // from 1 the fade takes about a hundred passes; once alpha reaches 0 the image is hidden.
        if (StartView.GetComponent<CanvasGroup>().alpha > 0)
        {
            StartView.GetComponent<CanvasGroup>().alpha -= 0.01f;
            yield return new WaitForSeconds(0.0005f); ;
            StartCoroutine(ViewRoutine());
        }
        else
        {
            StartView.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Runs every frame even before StartOk, so the display shows the starting time while the clock
    /// is stopped.
    /// </summary>
    private void LateUpdate()
    {
        if (timerStart && timer > 0)
        {
            timer = timer - Time.deltaTime;
        }
        // Example: timer 125.4 gives minutes 2 and seconds 5, shown as 02:05.
        minutes = Mathf.Floor(timer / 60);
        seconds = Mathf.Floor(timer % 60);
        TimerText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        // Below one second the level ends. Every level but 8 fails, guarded by LevelFail so
        // LevelFailed starts once. On level 8, running out the countdown wins.
        if (timer <= 1)
        {
            if (Level != 8)
            {
                if (!LevelFail)
                {
                    LevelFail = true;
                    StartCoroutine(LevelFailed());
                }
            }
            else if (timerStart)
            {
                // LevelSuccessful clears timerStart before its first yield, so this branch runs
                // only once.
                LevelComplete();
                Father.GetComponent<Player>().enabled = false;
            }
        }
        // LevelFail set by other scripts starts the fail once: LevelFailed stops the timer.
        if (LevelFail && timerStart)
        {
            StartCoroutine(LevelFailed());
        }
        // LevelSuccessful clears levelUp before its first yield, so setting it from elsewhere
        // triggers a single completion.
        if (levelUp)
        {
            LevelComplete();
        }

        // Holding L completes the level during play; because timerStart turns false, the key does
        // not repeat it.
        if (Input.GetKey(KeyCode.L) && timerStart)
        {
            LevelComplete();
        }

    }

    public void GuiOn()
    {
        for (int i = 0; i < PlayModeGUI.Length; i++)
        {
            PlayModeGUI[i].SetActive(true);
        }
    }

    public void CharacterControlsOn()
    {
        for (int i = 0; i < CharacterGUI.Length; i++)
        {
            CharacterGUI[i].SetActive(true);
        }
    }
    public void CharacterControlsOff()
    {
        for (int i = 0; i < CharacterGUI.Length; i++)
        {
            CharacterGUI[i].SetActive(false);
        }
    }

    public void GuiOff()
    {
        for (int i = 0; i < PlayModeGUI.Length; i++)
        {
            PlayModeGUI[i].SetActive(false);
        }
    }
    public void ImageFade()
    {
        StartCoroutine(fading());
    }

    /// <summary>
    /// Fades f_Image in over 21 steps of 0.05 from 0, holds it for a second, then starts unFading;
    /// CutScenes swaps its clips during that hold.
    /// </summary>
    IEnumerator fading()
    {
        f_Image.gameObject.SetActive(true);
        f_Image.GetComponent<CanvasGroup>().alpha = 0;
        for (int i = 0; i <= 20; i++)
        {
            f_Image.GetComponent<CanvasGroup>().alpha += 0.05f;
            yield return new WaitForSeconds(0.005f);
        }
        yield return new WaitForSeconds(1);
        StartCoroutine(unFading());
    }
    /// <summary>
    /// Starts from full opacity and steps down 21 times before hiding the image.
    /// </summary>
    IEnumerator unFading()
    {
        f_Image.gameObject.SetActive(true);
        f_Image.GetComponent<CanvasGroup>().alpha = 1;
        for (int i = 0; i <= 20; i++)
        {
            f_Image.GetComponent<CanvasGroup>().alpha -= 0.05f;
            yield return new WaitForSeconds(0.005f);
        }
        f_Image.gameObject.SetActive(false);
    }

    public void StartOk()
    {
        // Called from the OK button that Instructions shows, so it undoes that pause and starts
        // the countdown.
        AdvertManager.instance.StartInstuctions();// Add a start button click advert
        Time.timeScale = 1;
        Instruction.SetActive(false);
        OkButton.SetActive(false);
        PopupCanvas.gameObject.SetActive(false);
        timerStart = true;
        // On level 8, Destinations and Father's Player script start only once play begins;
        // LateUpdate disables that script again when the countdown ends.
        if (Level == 8)
        {
            GetComponent<Destinations>().enabled = true;
            Father.GetComponent<Player>().enabled = true;
        }
        GuiOn();
        CharacterControlsOn();

    }
    public void StartLevel()
    {
        // Level 0 only: hides SidePlayers.BedFather and places the active Father at
        // levelPosition[0].
        if (Level == 0)
        {
            Father.SetActive(true);
            GetComponent<SidePlayers>().BedFather.SetActive(false);
            Father.transform.position = levelPosition[Level].transform.position;
            Father.transform.rotation = levelPosition[Level].transform.rotation;
        }
    }
    public void LevelInstructions()
    {
        StartCoroutine(Instructions());
    }
    IEnumerator Instructions()
    {
        // Waits 2 s, then types this level's statement into StatementText one character every 0.05
        // s with a click each, shows OK and pauses until StartOk resets Time.timeScale.
        yield return new WaitForSeconds(2f);
        Instruction.SetActive(true);
        StatementText.text = string.Empty;
        // Quest must be on this object with a statement at index Level.
        string st = GetComponent<Quest>().LevelStatements[Level];
        yield return new WaitForSeconds(1);
        for (int i = 0; i < st.Length; i++)
        {
            StatementText.text += st[i];
            ButtonClick();
            yield return new WaitForSeconds(0.05f);
        }
        yield return new WaitForSeconds(0.4f);
        OkButton.SetActive(true);
        Time.timeScale = 0;
    }

    public void LevelInfo()
    {
        // Copies whatever has been typed so far, so the full text appears only after Instructions
        // has finished.
        InfoText.text = StatementText.text;
        PopupCanvas.gameObject.SetActive(true);
        Info.SetActive(true);
        Time.timeScale = 0;
    }
    public void InfoOk()
    {
        PopupCanvas.gameObject.SetActive(false);
        Info.SetActive(false);
        Time.timeScale = 1;
    }

    public void DaughterPlayer()
    {
        // Each character switcher activates the character, makes it Player and enables its
        // movement scripts; MotherPlayer differs in not pointing the camera at Mother.
        Daughter.SetActive(true);
        Player = Daughter;
        MainCamera.GetComponent<ThirdPersonOrbitCamBasic>().player = Daughter.transform;
        Daughter.GetComponent<BasicBehaviour>().enabled = true;
        Daughter.GetComponent<MoveBehaviour>().enabled = true;
    }
    public void FatherPlayer()
    {
        Father.SetActive(true);
        Player = Father;
        MainCamera.GetComponent<ThirdPersonOrbitCamBasic>().player = Father.transform;
        Father.GetComponent<BasicBehaviour>().enabled = true;
        Father.GetComponent<MoveBehaviour>().enabled = true;
    }
    public void SonPlayer()
    {
        Son.SetActive(true);
        Player = Son;
        MainCamera.GetComponent<ThirdPersonOrbitCamBasic>().player = Son.transform;
        Son.GetComponent<BasicBehaviour>().enabled = true;
        Son.GetComponent<MoveBehaviour>().enabled = true;
    }
    public void MotherPlayer()
    {
        Mother.GetComponent<BasicBehaviour>().enabled = true;
        Mother.GetComponent<MoveBehaviour>().enabled = true;
        Mother.SetActive(true);
        Player = Mother;
    }


    //object placing on levels

    public void LevelRequirement()
    {
        // Each level switches on the helper components it needs and sets model textures through
        // Texturing. Every branch calls FatherPlayer, so for levels 0 to 9 Player is Father when
        // the shared lines below run.
        if (Level == 0)
        {
            CarCamera.SetActive(false);
            FatherPlayer();
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(0, 0, 0);
            FatherPlayer();
        }
        if (Level == 1)
        {
            FatherPlayer();
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(0, 0, 0);
        }
        else if (Level == 2)
        {
            FatherPlayer();
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(0, 0, 0);
        }
        else if (Level == 3)
        {
            GetComponent<Positions>().enabled = true;
            // Enabling Destinations lets its Start send this level's family members off.
            GetComponent<Destinations>().enabled = true;
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(0, 1, 1);
            FatherPlayer();
        }
        else if (Level == 4)
        {
            FatherPlayer();
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(0, 1, 1);
        }
        else if (Level == 5)
        {
            GetComponent<Positions>().enabled = true;
            Car.GetComponent<PlayerCar>().SitPlayer.SetActive(true);
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(1, 1, 1);
            FatherPlayer();
        }
        else if (Level == 6)
        {
            FatherPlayer();
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(1, 0, 0);
        }
        else if (Level == 7)
        { 
            GetComponent<Positions>().enabled = true;
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(0, 0, 0);
            FatherPlayer();
        }
        else if (Level == 8)
        {
            GetComponent<Positions>().enabled = true;
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(0, 0, 0);
            FatherPlayer();
            // Only level 8 changes Father's run speed.
            Father.GetComponent<MoveBehaviour>().runSpeed = 0.8f;
        }
        else if (Level == 9)
        {
            GetComponent<Texturing>().enabled = true;
            GetComponent<Texturing>().AllModelTexturesChange(0, 0, 0);
            GetComponent<Positions>().enabled = true;
            GetComponent<Destinations>().enabled = true;
            Car.GetComponent<PlayerCar>().SitPlayer.SetActive(true);
            FatherPlayer();
        }
        // Camera, map marker and spawn position all follow whichever object Player now holds.
        Player.SetActive(true);
        MainCamera.GetComponent<ThirdPersonOrbitCamBasic>().player = Player.transform;
        Map.GetComponent<MapCanvasController>().playerTransform = Player.transform;
        LevelPositions();
    }
    public void LevelPositions()
    {
        // levelPosition and CarPosition both need an entry at Level.
        Player.transform.position = levelPosition[Level].transform.position;
        Player.transform.rotation = levelPosition[Level].transform.rotation;
        Car.transform.position = CarPosition[Level].transform.position;
        Car.transform.rotation = CarPosition[Level].transform.rotation;
    }

    //Car Camera settings
    public void GetInCar()
    {
        // Switches from walking to driving Car: the car camera comes on, the main camera and
        // walking player are hidden, map tracking moves to the car and its controller is enabled.
        CarCamera.SetActive(true);
        MainCamera.SetActive(false);
        Player.SetActive(false);
        Map.GetComponent<MapCanvasController>().playerTransform = Car.transform;
        Car.GetComponent<RCC_CarControllerV3>().enabled = true;
        Car.GetComponent<Rigidbody>().drag = 0.05f;
    }
    public void PlayerLambo()
    {
        LamboCam.SetActive(true);
        MainCamera.SetActive(false);
        Player.SetActive(false);
        Map.GetComponent<MapCanvasController>().playerTransform = Lambo.transform;
        Lambo.GetComponent<Rigidbody>().drag = 0.05f;
        // Car's controller is turned off, so only the Lambo's controller stays enabled.
        Car.GetComponent<RCC_CarControllerV3>().enabled = false;
        Lambo.GetComponent<RCC_CarControllerV3>().enabled = true;
    }
    #region
    //Level Success 
    public void LevelComplete()
    {
        StartCoroutine(LevelSuccessful());
    }
    IEnumerator LevelSuccessful()
    {
        // timerStart and levelUp are cleared before the first yield, so LateUpdate does not start
        // this again on the next frame.
        GuiOff(); timerStart = false; levelUp = false;
        // Levels 0 to 4 call Combo1 to Combo5 in order, and levels 5 to 9 repeat the same
        // sequence.
        if (Level == 0)
        {
            AdvertManager.instance.Combo1();
        } else if(Level == 1)
        {
            AdvertManager.instance.Combo2();
        }
        else if(Level == 2)
        {
            AdvertManager.instance.Combo3();
        }
        else if (Level == 3)
        {
            AdvertManager.instance.Combo4();
        }
        else if (Level == 4)
        {
            AdvertManager.instance.Combo5();
        }
        else if (Level == 5)
        {
            AdvertManager.instance.Combo1();
        }
        else if (Level == 6)
        {
            AdvertManager.instance.Combo2();
        }
        else if (Level == 7)
        {
            AdvertManager.instance.Combo3();
        }
        else if (Level == 8)
        {
            AdvertManager.instance.Combo4();
        }
        else if (Level == 9)
        {
            AdvertManager.instance.Combo5();
        }
        yield return new WaitForSeconds(1);
        PopupCanvas.gameObject.SetActive(true);
        // Level 9 shows WinEnd and its extra text instead of Win; either way, time freezes a few
        // seconds after the popup appears.
        if (Level != 9)
        {
            Win.SetActive(true);
            yield return new WaitForSeconds(4);
            Time.timeScale = 0;
        }
        else
        {
            WinEnd.SetActive(true);
            yield return new WaitForSeconds(1);
            WinEndText.gameObject.SetActive(true);
            yield return new WaitForSeconds(4);
            Time.timeScale = 0;
        }
    }

    #endregion

    //Time Complete
    IEnumerator LevelFailed()
    {

        // Clearing timerStart first keeps LateUpdate from starting this again; the Loose popup
        // appears after 2 s and time freezes 4 s later.
        GuiOff(); timerStart = false;

        yield return new WaitForSeconds(2);
        PopupCanvas.gameObject.SetActive(true);
        Loose.SetActive(true);
        yield return new WaitForSeconds(4);
        Time.timeScale = 0;
    }
    //Pause Menu
    public void PauseMenu()
    {
        GuiOff();
        PopupCanvas.gameObject.SetActive(true);
        Pause.SetActive(true);
        // Freezing time also halts any coroutine waiting on WaitForSeconds until Resume sets it
        // back to 1.
        Time.timeScale = 0;
    }

    public void Resume()
    {
        GuiOn();
        PopupCanvas.gameObject.SetActive(false);
        Pause.SetActive(false);
        Time.timeScale = 1;
    }

    //Pause Buttons
    public void Restart()
    {
        AdvertManager.instance.Restart();
        Application.LoadLevel("Loading");
    }

    public void Home()
    {
        AdvertManager.instance.Home();
        Application.LoadLevel("MainMenu");
    }

    //Level Complete buttons
    public void NextLevel()
    {
        // Passes the finished Level to CLProgress under the key name Level before loading level
        // select.
        GetComponent<CLProgress>().UpdateLevel("Level", Level);
        Application.LoadLevel("LevelSelector");
    }
    public void HomeSuccess()
    {
        AdvertManager.instance.Home();
        GetComponent<CLProgress>().UpdateLevel("Level", Level);
        Application.LoadLevel("MainMenu");
    }
    //Controls
    public void CarControls()
    {
        // Leaves CharacterGUI as it is and enables RCCCanvas, which CharacterControls disables
        // again.
        for (int i = 0; i < CarGUI.Length; i++)
        {
            CarGUI[i].SetActive(true);
        }
        RCCCanvas.enabled = true;
    }
    public void CharacterControls()
    {
        for (int i = 0; i < CharacterGUI.Length; i++)
        {
            CharacterGUI[i].SetActive(true);
        }
        RCCCanvas.enabled = false;
    }


    //Dialogues 

    public void Chatting()
    {
        // ChatBox turns itself off in BoxOff, so it is re-enabled for each talk; each call shows
        // one line.
        GetComponent<ChatBox>().enabled = true;
        GetComponent<ChatBox>().Statement();
    }
    public void ButtonClick()
    {
        GetComponent<AudioSource>().PlayOneShot(Click, 0.8f);
    }


    public void EyeBlinkCutScene(string statement, float time)
    {
        // Statement and TextTime are assigned in the same call as activation, so they are in place
        // before that component's Start runs.
        EyeCutScene.SetActive(true);
        EyeCutScene.GetComponent<EyeCutScene>().Statement = statement;
        EyeCutScene.GetComponent<EyeCutScene>().TextTime = time;
    }
    public void MapStatus()
    {
        // Flips MapOnOff and passes the new value to the map parent's Animator as MapOn.
        if (MapOnOff)
        {
            MapOnOff = false;
        }
        else
        {
            MapOnOff = true;
        }
        Map.transform.parent.GetComponent<Animator>().SetBool("MapOn", MapOnOff);
    }
    public void rateUs()
    {
        AdvertManager.instance.RateUs();


    }
}
