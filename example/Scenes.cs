/*
 * Registers a builder for each scene name with the engine and, when a scene loads, creates its
 * objects and fills the fields the game's scripts read. The builders work through the small
 * helpers below: Obj and At make and place objects, With adds a component and returns it for
 * chaining, and Many and Objs make numbered sets. Objects that start inactive, or whose behaviours
 * start disabled, get no Start or Update from the engine until something turns them on, so the
 * active flags chosen here decide what runs on the first frame. Every per-level array has Levels
 * entries indexed from 0, while the texts shown to the player count from 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game's scenes: builds each scene's objects and sets the fields that
/// the scripts read, as the editor would. Sprites, textures and clips are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program waits for this name, and the Loading builder sets sceneToLoad to it, so both follow
    /// any change here.
    /// </summary>
    public const string GameScene = "Game";
    /// <summary>
    /// Index i belongs to the level whose texts read Level i+1, so valid indices run from 0 to 9.
    /// </summary>
    public const int Levels = 10;

    public static void Register()
    {
        // AddScene replaces any builder already stored under a name, so each name keeps the last
        // builder given for it.
        Engine.AddScene("MainMenu", MainMenu);
        // ModeSelection uses the same builder as MainMenu, so loading it gives the same objects as
        // the main menu.
        Engine.AddScene("ModeSelection", MainMenu);
        Engine.AddScene("LevelSelector", LevelSelector);
        Engine.AddScene("Loading", Loading);
        Engine.AddScene(GameScene, Game);
    }

    /// <summary>
    /// Makes a named object, which the engine lists at once, hangs it under parent if one is given
    /// and sets its own active flag. A child of an inactive parent stays off in the hierarchy
    /// whatever active says.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        // SetParent keeps the world position, so a new object stays at the world origin and its
        // local offset becomes minus the parent's position.
        obj.transform.SetParent(parent?.transform);
        obj.SetActive(active);
        return obj;
    }

    public static GameObject At(string name, float x, float z, GameObject parent = null)
    {
        var obj = Obj(name, parent);
        // Because position is set after parenting, x and z are world coordinates. With the car at
        // the origin, At("CarOut", 3, 0, car) lands at (3, 0, 0) and then moves with the car.
        obj.transform.position = new Vector3(x, 0, z);
        return obj;
    }

    /// <summary>
    /// An extension method, so builders can chain Obj(...).With&lt;T&gt;() and set fields on the
    /// component it returns.
    /// </summary>
    static T With<T>(this GameObject obj) where T : Component, new() => obj.AddComponent<T>();

    /// <summary>
    /// Names run from name 0 to name count-1, for example Icon 0 to Icon 9. These are plain engine
    /// objects, not GameObjects, so the engine's object list never holds them.
    /// </summary>
    static T[] Many<T>(string name, int count) where T : Object, new() =>
        Enumerable.Range(0, count).Select(i => new T { name = name + " " + i }).ToArray();

    /// <summary>
    /// Numbered GameObjects that all share one parent and one active flag.
    /// </summary>
    static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = true) =>
        Enumerable.Range(0, count).Select(i => Obj(name + " " + i, parent, active)).ToArray();

    static Image ImageWithGroup(string name, GameObject parent = null, bool active = true)
    {
        // Image and CanvasGroup sit on one object, so either can be reached from the other with
        // GetComponent.
        var image = Obj(name, parent, active).With<Image>();
        image.gameObject.With<CanvasGroup>();
        return image;
    }

    static void MainMenu()
    {
        var menu = Obj("MainMenu").With<MainMenu>();
        menu.gameObject.With<AudioSource>();
        menu.MainCanvas = Obj("MainCanvas").With<Canvas>();
        menu.MainCanvas.gameObject.With<CanvasGroup>();
        menu.ExitCanvas = Obj("ExitCanvas", active: false).With<Canvas>();
        menu.fader = Obj("fader");
        menu.MainCamera = Obj("MainCamera").With<Camera>();
        // Play is a child of MainCanvas, so turning off the canvas object also takes the button
        // out of the hierarchy.
        menu.Play = Obj("Play", menu.MainCanvas.gameObject).With<Button>();
        var loading = Obj("LoadingCanvas").With<LoadingCanvas>();
        // The LoadingCanvas script lives on its own object. ThisCanvas is that object and
        // MainCanvas is the menu's canvas object, so the one script can reach both.
        loading.ThisCanvas = loading.gameObject;
        loading.MainCanvas = menu.MainCanvas.gameObject;
        loading.FillImage = Obj("Fill", loading.gameObject).With<Image>();
    }

    static void LevelSelector()
    {
        var manager = Obj("CLManager").With<CLManager>();
        manager.gameObject.With<AudioSource>();
        manager.levelCanvas = Obj("LevelCanvas");
        // Ten children, Level 0 to Level 9, are made under the level canvas in index order, each
        // with an Image.
        foreach (var level in Objs("Level", Levels, manager.levelCanvas)) level.With<Image>();
        manager.levelIcons = Many<Sprite>("Icon", Levels);
        manager.lockImage = Many<Sprite>("Lock", Levels);
        manager.LevelPanel = Obj("LevelPanel", active: false);
        manager.LTextPanel = Obj("LTextPanel", active: false);
        // Ltext and instructions are inactive children of inactive panels. LevelImage is active
        // itself but stays off in the hierarchy until LevelPanel is turned on.
        manager.Ltext = Obj("Ltext", manager.LTextPanel, false);
        manager.instructions = Obj("instructions", manager.LevelPanel, false).With<Text>();
        manager.LevelImage = Obj("LevelImage", manager.LevelPanel).With<Image>();
        // Index 0 reads "Level 1: a day with the family.".
        manager.Statement = Enumerable.Range(0, Levels).Select(i => "Level " + (i + 1) + ": a day with the family.").ToArray();
    }

    static void Loading()
    {
        var loading = Obj("Loading").With<LoadingScript>();
        loading.loadingObj = Obj("LoadingObj");
        loading.loadingFiller = Obj("Filler", loading.loadingObj);
        // Image's fillAmount defaults to 1, so it is set to 0 here to start the bar empty.
        loading.loadingFiller.With<Image>().fillAmount = 0;
        loading.sceneToLoad = GameScene;
    }

    /// <summary>Father, Mother, Son or Daughter, off until the level places them.</summary>
    static GameObject Member(string name)
    {
        var member = At(name, 0, 0);
        // The member is made inactive, and every behaviour and the agent are disabled. The engine
        // sends Start and Update only to enabled behaviours on active objects, so none of these
        // run until they are switched on.
        member.SetActive(false);
        member.tag = "Player";
        member.With<BasicBehaviour>().enabled = false;
        member.With<MoveBehaviour>().enabled = false;
        member.With<Animator>();
        member.With<NavMeshAgent>().enabled = false;
        member.With<NavMeshTest>().enabled = false;
        // A non-trigger box; it is counted inside a seat's trigger when the member's position
        // falls in that box, but only while the member is active.
        member.With<BoxCollider>();
        return member;
    }

    static GameObject Car(string name)
    {
        var car = At(name, 0, 0);
        // Kinematic, so the engine's rigid-body step leaves the car in place, and its velocity
        // stays zero until this is turned off.
        car.With<Rigidbody>().isKinematic = true;
        car.With<RCC_CarControllerV3>().enabled = false;
        car.With<BoxCollider>();
        return car;
    }

    static GameObject Seat(string name, GameObject car)
    {
        var seat = Obj(name, car);
        seat.With<MapMarker>();
        seat.With<SitPlayer>();
        // The seat is a separate object centred on the car, so the car's own collider also counts
        // as inside this trigger while both are active.
        var trigger = seat.With<BoxCollider>();
        trigger.isTrigger = true;
        // A 4-unit box reaches 2 units each way from the car. A member at (1.5, 0, -1) from the
        // car is inside it, while the CarOut point 3 units away is not.
        trigger.size = new Vector3(4, 4, 4);
        return seat;
    }

    static void Game()
    {
        // Quest, Texturing, Positions, Destinations, ChatBox, SidePlayers and CLProgress are all
        // added to this same object below.
        var gm = Obj("GameManager").With<GameManager>();
        var quest = gm.gameObject.With<Quest>();
        // Index 0 reads "Level 1 task.".
        quest.LevelStatements = Enumerable.Range(0, Levels).Select(i => "Level " + (i + 1) + " task.").ToArray();
        gm.gameObject.With<AudioSource>();
        gm.Click = new AudioClip { name = "Click" };

        gm.Father = Member("Father");
        gm.Mother = Member("Mother");
        gm.Son = Member("Son");
        gm.Daughter = Member("Daughter");
        // The Player script goes on the father, disabled, and holds the son's and daughter's
        // transforms.
        var seeker = gm.Father.With<Player>();
        seeker.enabled = false;
        seeker.Boy = gm.Son.transform;
        seeker.Girl = gm.Daughter.transform;

        // Both cars start at the origin, so their seats overlap until something moves them.
        gm.Car = Car("Car");
        var family = gm.Car.With<PlayerCar>();
        family.SitPlayer = Seat("CarSeat", gm.Car);
        family.OutPosition = At("CarOut", 3, 0, gm.Car);
        // The Next objects are top-level and inactive, not children of the car.
        family.Next4 = Obj("Next4", active: false);
        family.Next5 = Obj("Next5", active: false);
        family.Next6 = Obj("Next6", active: false);
        family.Next8 = Obj("Next8", active: false);
        family.Next10 = Obj("Next10", active: false);
        gm.Lambo = Car("Lambo");
        var lambo = gm.Lambo.With<Lamborgini>();
        lambo.SitPlayer = Seat("LamboSeat", gm.Lambo);
        lambo.OutPosition = At("LamboOut", 3, 0, gm.Lambo);
        // LamboColors is top-level and inactive, so its CarColors gets no Start or Update until it
        // is activated.
        lambo.LamboColors = Obj("LamboColors", active: false);
        lambo.NextLevel4 = Obj("NextLevel4", active: false);
        lambo.NextParticle5 = Obj("NextParticle5", active: false);
        lambo.NextParticle10 = Obj("NextParticle10", active: false);
        gm.LamboBody = Obj("LamboBody", gm.Lambo);
        gm.LamboBody.With<Renderer>();
        var colors = lambo.LamboColors.With<CarColors>();
        colors.LamboModel = gm.LamboBody;
        // Three materials, Paint 0 to Paint 2.
        colors.mat = Many<Material>("Paint", 3);

        gm.MainCamera = Obj("MainCamera");
        gm.MainCamera.With<Camera>();
        gm.MainCamera.With<ThirdPersonOrbitCamBasic>();
        // The main camera's RCC_Camera points at the family car's controller, not the Lambo's.
        gm.MainCamera.With<RCC_Camera>().playerCar = gm.Car.GetComponent<RCC_CarControllerV3>();
        gm.CarCamera = Obj("CarCamera");
        gm.CarCamera.With<Camera>();
        gm.LamboCam = Obj("LamboCam", active: false);
        gm.LamboCam.With<Camera>();
        gm.Map = Obj("Map", Obj("MapHolder"));
        // The Animator goes on MapHolder, reached through Map's parent.
        gm.Map.transform.parent.gameObject.With<Animator>();
        gm.Map.With<MapCanvasController>();

        gm.LevelZones = Objs("LevelZone", Levels);
        // Each zone gets one inactive child named Scene.
        foreach (var zone in gm.LevelZones) Obj("Scene", zone, false);
        // Enb[i] holds a single inactive objective object for level i.
        gm.Enb = Enumerable.Range(0, Levels).Select(i => new GameManager.Enables { Enable = new[] { Obj("Objective " + i, active: false) } }).ToArray();
        // Starts are 10 units apart on x, so index 3 starts at (30, 0, 0) and its car at (30, 0,
        // 20).
        gm.levelPosition = Enumerable.Range(0, Levels).Select(i => At("Start " + i, 10 * i, 0)).ToArray();
        gm.CarPosition = Enumerable.Range(0, Levels).Select(i => At("CarStart " + i, 10 * i, 20)).ToArray();
        // An empty array rather than null.
        gm.SelectedRoom = new GameObject[0];

        var hud = Obj("Hud");
        gm.Clock = Obj("Clock", hud);
        gm.TimerText = gm.Clock.With<Text>();
        gm.PlayModeGUI = new[] { Obj("PauseButton", hud), Obj("InfoButton", hud), Obj("MapButton", hud) };
        // Car controls start inactive and character controls start active.
        gm.CarGUI = Objs("CarControl", 2, hud, false);
        gm.CharacterGUI = Objs("CharacterControl", 2, hud);
        gm.RCCCanvas = Obj("RCCCanvas").With<Canvas>();
        // Only the Canvas component is disabled; its object stays active.
        gm.RCCCanvas.enabled = false;
        gm.CarInButton = Obj("CarInButton", hud, false);
        gm.LamboInButton = Obj("LamboInButton", hud, false);
        gm.DanceBtns = Obj("DanceBtns", hud, false);
        gm.f_Image = ImageWithGroup("Fader", active: false);
        gm.StartView = ImageWithGroup("StartView");

        gm.PopupCanvas = Obj("PopupCanvas").With<Canvas>();
        var popups = gm.PopupCanvas.gameObject;
        gm.Instruction = Obj("Instruction", popups, false);
        gm.StatementText = Obj("StatementText", gm.Instruction).With<Text>();
        // Instruction and OkButton both start inactive. OkButton is active in the hierarchy only
        // once both are turned on, which is the condition Program waits for.
        gm.OkButton = Obj("OkButton", gm.Instruction, false);
        gm.Win = Obj("Win", popups, false);
        gm.Loose = Obj("Loose", popups, false);
        gm.RateUs = Obj("RateUs", popups, false);
        gm.Pause = Obj("Pause", popups, false);
        gm.Info = Obj("Info", popups, false);
        gm.InfoText = Obj("InfoText", gm.Info).With<Text>();
        gm.WinEnd = Obj("WinEnd", popups, false);
        // WinEndText starts inactive inside the already inactive WinEnd.
        gm.WinEndText = Obj("WinEndText", gm.WinEnd, false).With<Text>();
        gm.TutorialPanel = Obj("TutorialPanel", popups, false);

        var eyes = Obj("EyeCutScene", active: false).With<EyeCutScene>();
        // Both lid images and the text are children of the inactive cut-scene object, so they are
        // off in the hierarchy with it.
        eyes.Fill_Images = new[] { Obj("UpperLid", eyes.gameObject).With<Image>(), Obj("LowerLid", eyes.gameObject).With<Image>() };
        eyes.SceneText = Obj("EyeText", eyes.gameObject).With<Text>();
        gm.EyeCutScene = eyes.gameObject;
        gm.HalfSceneCam = Obj("HalfSceneCam", active: false);
        // HalfCamView's Cam is the very object it sits on.
        gm.HalfSceneCam.With<HalfCamView>().Cam = gm.HalfSceneCam;
        gm.HalfSceneCam.With<Camera>();

        var texturing = gm.gameObject.With<Texturing>();
        // The body parts are children of the inactive members, so they go on and off in the
        // hierarchy with them.
        texturing.fatherUpperBody = Obj("FatherCoat", gm.Father);
        texturing.fatherLowerBody = Obj("FatherPant", gm.Father);
        texturing.fatherBody = Obj("FatherWaistcoat", gm.Father);
        texturing.SonBody = Obj("SonBody", gm.Son);
        texturing.DaugtherBody = Obj("DaughterBody", gm.Daughter);
        foreach (var body in new[] { texturing.fatherUpperBody, texturing.fatherLowerBody, texturing.fatherBody, texturing.SonBody, texturing.DaugtherBody })
            body.With<Renderer>();
        // Two textures for each outfit set.
        texturing.fatherCoat = Many<Texture>("Coat", 2);
        texturing.fatherWaistcoat = Many<Texture>("Waistcoat", 2);
        texturing.fatherPant = Many<Texture>("Pant", 2);
        texturing.Son = Many<Texture>("SonOutfit", 2);
        texturing.Daughter = Many<Texture>("DaughterOutfit", 2);

        // Who stands where (Positions) and who walks where (Destinations), level by level.
        var positions = gm.gameObject.With<Positions>();
        // Positions and Destinations both start disabled. Every level gets an entry, but only the
        // levels below are filled in here.
        positions.enabled = false;
        positions.otherPositions = Enumerable.Range(0, Levels).Select(_ => new Positions.OtherPositions()).ToArray();
        foreach (var level in new[] { 3, 7, 8 })
        {
            // Indices 3, 7 and 8 are the levels whose texts read Level 4, 8 and 9. For index 3 the
            // son starts at (35, 0, 5) and the daughter at (25, 0, 5).
            positions.otherPositions[level].SonPosition = At("SonStart " + level, 10 * level + 5, 5);
            positions.otherPositions[level].DaughterPosition = At("DaughterStart " + level, 10 * level - 5, 5);
        }
        foreach (var level in new[] { 5, 9 })
            positions.otherPositions[level].MomPosition = At("MomStart " + level, 10 * level + 3, 0);
        var destinations = gm.gameObject.With<Destinations>();
        destinations.enabled = false;
        destinations.otherPositions = Enumerable.Range(0, Levels).Select(_ => new Destinations.OtherPos()).ToArray();
        // Only indices 3, 8 and 9 get walk targets. At index 8 the son and daughter go 15 units
        // either side of x = 80.
        destinations.otherPositions[3].MomPosition = At("MomGoes 3", 30, 30);
        destinations.otherPositions[8].SonPosition = At("SonHides 8", 95, 15);
        destinations.otherPositions[8].DaughterPosition = At("DaughterHides 8", 65, 15);
        destinations.otherPositions[9].MomPosition = At("MomGoes 9", 90, 30);

        var chat = gm.gameObject.With<ChatBox>();
        chat.DialogBox = Obj("DialogBox", active: false);
        chat.NextBtn = Obj("NextBtn", chat.DialogBox);
        // NextBtn starts active and D_OffBtn inactive, both inside the inactive DialogBox.
        chat.D_OffBtn = Obj("D_OffBtn", chat.DialogBox, false);
        chat.Dialogtext = Obj("Dialogtext", chat.DialogBox).With<Text>();
        chat.DialogPhoto = Obj("DialogPhoto", chat.DialogBox).With<Image>();
        chat.Lvl_Num = Enumerable.Range(0, Levels).Select(level => new ChatBox.LevelNumber
        {
            talk = Enumerable.Range(0, 2).Select(talk => new ChatBox.LevelNumber.LevelTalk
            {
                chatNum = Enumerable.Range(0, 3).Select(line => new ChatBox.LevelNumber.LevelTalk.Dialogues
                {
                    chat = $"Level {level + 1}, talk {talk + 1}, line {line + 1}",
                    img = new Sprite { name = "Face " + line },
                }).ToArray()
            }).ToArray()
        }).ToArray();

        var side = gm.gameObject.With<SidePlayers>();
        // Top-level active objects with no components of their own.
        side.BedFather = Obj("BedFather");
        side.BedMother = Obj("BedMother");
        // CLProgress is added with no fields set.
        gm.gameObject.With<CLProgress>();
    }
}
