/*
 * Tests the game's trigger scripts and level logic. Each test loads a level through the Scene
 * base, places a trigger box at an x,z spot with one script on it, and points the script's fields
 * at named objects. It then moves a character into the box with Enter and runs the engine by
 * frames or seconds to check what changed. Every test shares the gm field that Level sets. The
 * base constructor resets the engine, and the assembly turns off parallel runs, so each test
 * starts from a fresh world. Pitch builds the football setup that two tests share.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Scene
{
    /// <summary>
    /// Entering the inside door should, at once, turn off its collider, make the father walk with
    /// his movement scripts off, turn him to face the way the target faces, open the door and swap
    /// the rooms.
    /// </summary>
    [Fact]
    public void InsideDoorWalksThePlayerThroughAndCloses()
    {
        Level(0);
        var door = Trigger<InsideDoor>(50, 0);
        door.DoorAnim = door.gameObject.AddComponent<Animator>();
        door.ObjPosition = Scenes.Obj("Through");
        // The target is given a rotation so that the later equality shows the father took this
        // object's rotation.
        door.ObjPosition.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Off makes Hall inactive, so seeing it active afterwards shows the door turned it on.
        door.Enables = new[] { Off("Hall") };
        door.Disables = new[] { Scenes.Obj("Bedroom") };
        Enter(gm.Father, door);
        var box = door.GetComponent<BoxCollider>();
        Assert.False(box.enabled);
        Assert.True(gm.Father.GetComponent<Animator>().GetBool("walk"));
        Assert.False(gm.Father.GetComponent<MoveBehaviour>().enabled || gm.Father.GetComponent<BasicBehaviour>().enabled);
        Assert.Equal(door.ObjPosition.transform.rotation, gm.Father.transform.rotation);
        Assert.True(door.DoorAnim.GetBool("openIn"));
        Assert.True(door.Enables[0].activeSelf);
        Assert.False(door.Disables[0].activeSelf);
        // After 1.5 seconds the walk has ended but the collider is still off. It comes back, and
        // the door shuts, only after the father has been moved away and another half second has
        // run.
        Engine.Run(1.5f);
        Assert.False(gm.Father.GetComponent<Animator>().GetBool("walk"));
        Assert.False(box.enabled);
        // The origin is outside the 2-unit box at x 50.
        gm.Father.transform.position = Vector3.zero;
        Engine.Run(0.5f);
        Assert.True(gm.Father.GetComponent<MoveBehaviour>().enabled && box.enabled);
        Assert.False(door.DoorAnim.GetBool("openIn"));
    }

    /// <summary>
    /// The outside door opens for objects tagged OtherPlayers or TCam and closes by itself. For the
    /// son it opens and stops his movement, but it does not swap the scene.
    /// </summary>
    [Fact]
    public void OutsideDoorOpensForOthersAndLeavesTheSceneAloneForAnUnmappedPlayer()
    {
        Level(0);
        var door = Trigger<OutsideDoor>(50, 0);
        door.DoorAnim = door.gameObject.AddComponent<Animator>();
        door.ObjPosition = Scenes.Obj("Out");
        door.Enables = new[] { Off("Street") };
        door.Disables = new GameObject[0];
        gm.Mother.SetActive(true);
        gm.Mother.tag = "OtherPlayers";
        Enter(gm.Mother, door);
        Assert.True(door.DoorAnim.GetBool("openOut"));
        // The door closes between 2.9 and 3.1 seconds after entry, so it stays open for about
        // three seconds for another player.
        Engine.Run(2.9f);
        Assert.True(door.DoorAnim.GetBool("openOut"));
        Engine.Run(0.2f);
        Assert.False(door.DoorAnim.GetBool("openOut"));

        // The camera gets a collider so the trigger has something to detect. When tagged TCam, the
        // door closes within 2.1 seconds.
        var camera = Scenes.Obj("TourCam");
        camera.tag = "TCam";
        camera.AddComponent<BoxCollider>();
        Enter(camera, door);
        Assert.True(door.DoorAnim.GetBool("openOut"));
        Engine.Run(2.1f);
        Assert.False(door.DoorAnim.GetBool("openOut"));

        // The son keeps his default tag here, and Street stays inactive after he enters.
        gm.Son.SetActive(true);
        Enter(gm.Son, door);
        Assert.True(door.DoorAnim.GetBool("openOut"));
        Assert.False(gm.Son.GetComponent<MoveBehaviour>().enabled);
        Assert.False(door.Enables[0].activeSelf);
    }

    [Fact]
    public void ShutterIsUpWhileThePlayerStays()
    {
        Level(0);
        var shutter = Trigger<ShutterTrigger>(50, 0);
        shutter.Shutter = Scenes.Obj("Shutter");
        var anim = shutter.Shutter.AddComponent<Animator>();
        Enter(gm.Father, shutter);
        // The extra frame after Enter is the one in which the shutter is expected to be up. One
        // frame after the father leaves, it is down again.
        Engine.Frame();
        Assert.True(anim.GetBool("up"));
        gm.Father.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.False(anim.GetBool("up"));
    }

    /// <summary>
    /// Runs three home tasks in a row: serving breakfast, dressing through the eye cut scene, and
    /// sitting down.
    /// </summary>
    [Fact]
    public void HomeTasks()
    {
        Level(0);
        var breakfast = Trigger<ServeBreakfast>(50, 0);
        (breakfast.EnableTray, breakfast.DisbaleTray, breakfast.ItemOff, breakfast.Next) = (Off("FullTray"), Scenes.Obj("EmptyTray"), Scenes.Obj("Food"), Off("Next1"));
        Enter(gm.Father, breakfast);
        Assert.True(gm.Father.GetComponent<Animator>().GetBool("tray"));
        Assert.True(breakfast.EnableTray.activeSelf && breakfast.Next.activeSelf);
        Assert.False(breakfast.DisbaleTray.activeSelf || breakfast.ItemOff.activeSelf);
        // Find returning null shows that the breakfast trigger removed its own object after use.
        Assert.Null(Find<ServeBreakfast>());

        var dress = Trigger<ChangePlayer>(60, 0);
        dress.Next = Off("Next2");
        Enter(gm.Father, dress);
        Assert.True(gm.EyeCutScene.activeSelf);
        Assert.Equal("Getting Ready for Work...", gm.EyeCutScene.GetComponent<EyeCutScene>().Statement);
        // Two seconds cover the cut scene. After it, the upper body shows coat texture 1, the next
        // step is active, and the trigger is gone.
        Engine.Run(2);
        var texturing = gm.GetComponent<Texturing>();
        Assert.Same(texturing.fatherCoat[1], texturing.fatherUpperBody.GetComponent<Renderer>().material.mainTexture);
        Assert.True(dress.Next.activeSelf);
        Assert.Null(Find<ChangePlayer>());

        var sit = Trigger<SitHere>(70, 0);
        (sit.Duplicate, sit.Next) = (Off("SittingFather"), Off("Next3"));
        // Sitting swaps the father for SittingFather at once, while Next3 appears only after one
        // second.
        Enter(gm.Father, sit);
        Assert.False(gm.Father.activeSelf);
        Assert.True(sit.Duplicate.activeSelf);
        Assert.False(sit.Next.activeSelf);
        Engine.Run(1);
        Assert.True(sit.Next.activeSelf);
    }

    [Fact]
    public void PerformTaskPlaysWaitsTogglesAndBrakesTheCar()
    {
        Level(2);
        var task = Trigger<PerformTask>(50, 0);
        task.gameObject.AddComponent<MapMarker>();
        (task.waitTime, task.OnCar, task.Dialogue, task.WalkAfterChat) = (1, true, true, true);
        task.EnableObjects = new[] { Off("Done") };
        task.DisableObject = new[] { Scenes.Obj("ToDo") };
        // The tray flag is set first so the test can show that the task clears it.
        gm.Father.GetComponent<Animator>().SetBool("tray", true);
        gm.RCCCanvas.enabled = true;
        Enter(gm.Father, task);
        Assert.False(task.GetComponent<MapMarker>().isActive);
        Assert.False(gm.Father.GetComponent<Animator>().GetBool("tray"));
        var chat = gm.GetComponent<ChatBox>();
        Assert.True(chat.DialogBox.activeSelf);
        Assert.True(chat.WalkAfterChat && chat.InCar);
        Assert.False(task.EnableObjects[0].activeSelf);
        // After the one-second wait the objects swap, the car is braked with drag 6, and the RCC
        // canvas is hidden. Two more seconds bring the drag back to 0.05.
        Engine.Run(1);
        Assert.True(task.EnableObjects[0].activeSelf);
        Assert.False(task.DisableObject[0].activeSelf);
        Assert.Equal(6, gm.Car.GetComponent<Rigidbody>().drag);
        Assert.False(gm.RCCCanvas.enabled);
        Engine.Run(2);
        Assert.Equal(0.05f, gm.Car.GetComponent<Rigidbody>().drag);

        // The second task has nothing to toggle and uses a clip named Sweep. Calling BoxOff first
        // closes the chat left over from the first task, and the mother should then be on Idle
        // with the play GUI hidden.
        task = Trigger<PerformTask>(60, 0);
        task.gameObject.AddComponent<MapMarker>();
        (task.EnableObjects, task.DisableObject) = (new GameObject[0], new GameObject[0]);
        task.TaskAnim = new AnimationClip { name = "Sweep" };
        chat.BoxOff();
        Assert.Equal("Idle", gm.Mother.GetComponent<Animator>().playing);
        Assert.False(gm.PlayModeGUI[0].activeSelf);
        task.Dialogue = true;
        Enter(gm.Father, task);
        Assert.Equal("Sweep", gm.Father.GetComponent<Animator>().playing);
        // With OnCar left false, the chat records that the player is not in the car.
        Assert.False(chat.InCar);
    }

    [Fact]
    public void DialogueShowsLinesEndsAndWinsOnClose()
    {
        Level(1);
        var chat = gm.GetComponent<ChatBox>();
        var lines = chat.Lvl_Num[1].talk;
        lines[1].chatNum[2].AllowWin = true;
        gm.Chatting();
        Assert.Equal(lines[0].chatNum[1].chat, chat.Dialogtext.text);
        Assert.Same(lines[0].chatNum[1].img, chat.DialogPhoto.sprite);
        Assert.True(chat.DialogBox.activeSelf && chat.NextBtn.activeSelf);
        Assert.False(gm.PlayModeGUI[0].activeSelf || gm.CharacterGUI[0].activeSelf);
        chat.WalkAfterChat = true;
        chat.Statement();
        Assert.Equal(lines[0].chatNum[2].chat, chat.Dialogtext.text);
        Assert.False(chat.NextBtn.activeSelf);
        Assert.True(chat.D_OffBtn.activeSelf);
        Assert.True(gm.GetComponent<Destinations>().enabled);
        chat.BoxOff();
        Assert.False(chat.DialogBox.activeSelf || chat.enabled);
        Assert.True(gm.CharacterGUI[0].activeSelf && gm.PlayModeGUI[0].activeSelf);

        var pick = Trigger<PickMe>(50, 0);
        pick.GM = gm;
        Enter(gm.Father, pick);
        Assert.Equal(lines[1].chatNum[0].chat, chat.Dialogtext.text);
        Assert.Null(Find<PickMe>());
        chat.Statement();
        chat.Statement();
        chat.BoxOff();
        Assert.True(Engine.RunUntil(() => gm.Win.activeInHierarchy, 2));
    }

    [Fact]
    public void RouteCheckpointsAndFinish()
    {
        Level(0);
        var first = Trigger<Checkpoint>(50, 0);
        first.nextCheckpoint = Off("Second");
        var second = Trigger<Checkpoint>(60, 0);
        // With NoPoint set, this checkpoint leaves its next checkpoint inactive and stores it in
        // PlayerCar.temp instead.
        second.NoPoint = true;
        second.nextCheckpoint = Off("Third");
        var gate = Trigger<TriggerOff>(70, 0);
        Enter(gm.Father, first);
        Assert.True(first.nextCheckpoint.activeSelf);
        // Once the first checkpoint is used, the second is the only Checkpoint that Find returns.
        Assert.Same(second, Find<Checkpoint>());
        Enter(gm.Father, second);
        Assert.False(second.nextCheckpoint.activeSelf);
        Assert.Same(second.nextCheckpoint, gm.Car.GetComponent<PlayerCar>().temp);
        Enter(gm.Father, gate);
        Assert.Null(Find<TriggerOff>());

        var hide = Trigger<HideMe>(80, 0);
        gm.Mother.SetActive(true);
        // HideMe leaves the father as he is, and hides the mother only after she is tagged
        // OtherPlayers.
        Enter(gm.Father, hide);
        Assert.True(gm.Father.activeSelf);
        gm.Mother.tag = "OtherPlayers";
        Enter(gm.Mother, hide);
        Assert.False(gm.Mother.activeSelf);

        var finish = Trigger<LevelFinisher>(90, 0);
        (finish.WinDelay, finish.CarFinish) = (1, true);
        gm.Car.tag = "Player";
        gm.RCCCanvas.enabled = true;
        Enter(gm.Car, finish);
        Assert.Equal(6, gm.Car.GetComponent<Rigidbody>().drag);
        Assert.False(gm.RCCCanvas.enabled || gm.PlayModeGUI[0].activeSelf);
        // Nothing containing Combo1 is logged before the delay runs out, and the win screen shows
        // within two more seconds.
        Engine.Run(0.9f);
        Assert.False(Logged("Combo1"));
        Assert.True(Engine.RunUntil(() => gm.Win.activeInHierarchy, 2));
    }

    [Fact]
    public void ShoppingPickupShowsTheButtonAndFadesOut()
    {
        Level(4);
        var pickup = Trigger<FlashPicks>(50, 0);
        (pickup.PickBtn, pickup.NextParticle, pickup.ItemsStatus) = (Off("PickBtn"), Off("NextShop"), true);
        pickup.FlashImage = Scenes.Obj("Flash").AddComponent<Image>();
        pickup.FlashImage.gameObject.AddComponent<CanvasGroup>();
        Enter(gm.Father, pickup);
        // The button shows on the frame after entry and hides one frame after the father leaves.
        Engine.Frame();
        Assert.True(pickup.PickBtn.activeSelf);
        gm.Father.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.False(pickup.PickBtn.activeSelf);
        // The father goes back inside before pickAllItems is called.
        Enter(gm.Father, pickup);
        pickup.pickAllItems();
        Assert.False(pickup.PickBtn.activeSelf || pickup.GetComponent<BoxCollider>().enabled);
        Assert.True(gm.DanceBtns.activeSelf);
        // Half a second into the fade, the alpha is between 0.3 and 0.9. When the fade ends, the
        // flash is hidden, the next shop shows, and the pickup is gone.
        Engine.Run(0.5f);
        Assert.InRange(pickup.FlashImage.GetComponent<CanvasGroup>().alpha, 0.3f, 0.9f);
        Assert.True(Engine.RunUntil(() => pickup.NextParticle.activeSelf, 2));
        Assert.False(pickup.FlashImage.gameObject.activeSelf);
        Assert.Null(Find<FlashPicks>());
    }

    [Fact]
    public void FiveDancesWinTheLevel()
    {
        Level(6);
        var dance = Scenes.Obj("Dance").AddComponent<DoTheDance>();
        dance.Player = gm.Father;
        dance.DanceButtons = Enumerable.Range(0, 5).Select(i => Off("DanceBtn" + i)).ToArray();
        dance.Anims = Enumerable.Range(0, 5).Select(i => new AnimationClip { name = "Dance" + i }).ToArray();
        // The first dance button appears within 2.1 seconds.
        Engine.Run(2.1f);
        Assert.True(dance.DanceButtons[0].activeSelf);
        // In each round, button i must be showing, Dance plays clip i and hides that button, and
        // 4.1 seconds let the next button appear. After the fifth round the level is won.
        for (int i = 0; i < 5; i++)
        {
            Assert.True(dance.DanceButtons[i].activeSelf);
            dance.Dance();
            Assert.Equal("Dance" + i, gm.Father.GetComponent<Animator>().playing);
            Assert.False(dance.DanceButtons[i].activeSelf);
            Engine.Run(4.1f);
        }
        Assert.True(Engine.RunUntil(() => gm.Win.activeInHierarchy, 2));
    }

    /// <summary>
    /// Loads level 5, builds a ball tagged FootBall with a collider, a rigidbody and the FootBall
    /// script, and puts a 40-unit PlayGame zone around it. Entering the zone shows the pass
    /// controls, turns off the main camera and turns on the first child of level zone 5.
    /// </summary>
    FootBall Pitch()
    {
        Level(5);
        var ball = Scenes.At("Ball", 300, 0);
        ball.tag = "FootBall";
        ball.AddComponent<BoxCollider>();
        ball.AddComponent<Rigidbody>();
        var football = ball.AddComponent<FootBall>();
        (football.Player, football.Son, football.Daughter) = (gm.Father, gm.Son, gm.Daughter);
        football.kick = new AnimationClip { name = "Kick" };
        football.Ins = Scenes.Obj("Ins").AddComponent<Text>();
        var zone = Trigger<PlayGame>(300, 0, 40);
        (zone.ft, zone.Controls) = (football, Off("PassControls"));
        Enter(gm.Father, zone);
        Engine.Run(0.1f);
        Assert.True(zone.Controls.activeSelf);
        Assert.False(gm.MainCamera.activeSelf);
        Assert.True(gm.LevelZones[5].transform.GetChild(0).gameObject.activeSelf);
        return football;
    }

    [Fact]
    public void FootballPassesAndTheWinningPass()
    {
        var football = Pitch();
        var zone = Find<PlayGame>();
        Assert.Equal("Pass the Ball to Your Daughter", football.Ins.text);
        // The kick plays by 2.5 seconds. A second later the ball is past z 20 and the controls are
        // hidden. They come back within 12 seconds, with count at 1 and the son as the next
        // target.
        football.FatherToDaughter();
        Engine.Run(2.5f);
        Assert.Equal("Kick", gm.Father.GetComponent<Animator>().playing);
        Engine.Run(1);
        Assert.True(football.transform.position.z > 20);
        Assert.False(zone.Controls.activeSelf);
        Assert.True(Engine.RunUntil(() => zone.Controls.activeSelf, 12));
        Assert.Equal(1, football.count);
        Assert.Equal("Pass the Ball to Your Son", football.Ins.text);
        football.FatherToSon();
        Engine.Run(12);
        Assert.Equal(2, football.count);
        Assert.False(gm.Loose.activeSelf);
        // With count at 5, the next pass to the daughter wins, and Combo1 is logged exactly once.
        football.count = 5;
        football.FatherToDaughter();
        Assert.True(Engine.RunUntil(() => gm.Win.activeInHierarchy, 2));
        Assert.Single(Engine.Logged.FindAll(line => line.Contains("Combo1")));
    }

    [Fact]
    public void PassingToTheSonFirstFailsTheLevel()
    {
        // Passing to the son while the instruction names the daughter shows the lose screen within
        // three seconds.
        Pitch().FatherToSon();
        Assert.True(Engine.RunUntil(() => gm.Loose.activeInHierarchy, 3));
    }

    [Fact]
    public void HideAndSeekFailsWhenTheSeekerComesClose()
    {
        // Passing ok as false skips StartOk, so the test can check that the player and
        // Destinations are off before it runs.
        Level(8, ok: false);
        Assert.False(gm.Father.GetComponent<Player>().enabled);
        Assert.False(gm.GetComponent<Destinations>().enabled);
        gm.StartOk();
        Engine.Run(1);
        Assert.True(gm.Son.GetComponent<Animator>().GetBool("run"));
        Assert.False(gm.Loose.activeSelf);
        // With the timer at 5 and the father one unit from the son, the lose screen shows. Five
        // more seconds bring no win, and the text stays at 00:04.
        gm.timer = 5;
        gm.Father.transform.position = gm.Son.transform.position + Vector3.left;
        Assert.True(Engine.RunUntil(() => gm.Loose.activeInHierarchy, 3));
        Engine.Run(5);
        Assert.False(gm.Win.activeSelf);
        Assert.Equal("00:04", gm.TimerText.text);
    }
}
