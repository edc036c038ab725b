/*
 * Drives the car, Lambo, school-run and walking scripts through scripted scenes and checks the
 * state each step leaves behind. Each test calls Level to set up a level, then advances time with
 * Engine.Frame, Engine.Run and Engine.RunUntil, and asserts on objects reached through gm between
 * steps. Order inside each test matters. Later assertions read state that earlier calls such as
 * EnterInCar or entering a trigger put in place, and the timed checks depend on the delays those
 * scripts wait before their next stage. MapFollows is shared by the tests to read which transform
 * the map currently tracks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CarTests : Scene
{
    /// <summary>
    /// Read again on each access, so it reflects whichever transform was last handed to the map's
    /// MapCanvasController, not the one present when the test began.
    /// </summary>
    Transform MapFollows => gm.Map.GetComponent<MapCanvasController>().playerTransform;

    [Fact]
    public void FamilyCarInAndOut()
    {
        Level(3);
        // The in-car button is expected to show while the father is inside the GetPlayer trigger,
        // hide once he leaves it, and show again when he reaches the car's SitPlayer point.
        var button = Trigger<GetPlayer>(50, 0);
        Enter(gm.Father, button);
        Engine.Frame();
        Assert.True(gm.CarInButton.activeSelf);
        // Moving the father back to the origin and running a frame is what should hide the button,
        // proving it is not simply left on from the earlier enter.
        gm.Father.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.False(gm.CarInButton.activeSelf);
        var car = gm.Car.GetComponent<PlayerCar>();
        Enter(gm.Father, car.SitPlayer.GetComponent<SitPlayer>());
        Engine.Frame();
        Assert.True(gm.CarInButton.activeSelf);

        // temp is assigned before EnterInCar so the test can check afterwards that the car
        // switches on whatever object it holds.
        car.temp = Off("Checkpoint");
        // EnterInCar works in two stages. The immediate effects are checked first: character GUI
        // off, car tagged Player, seat marker inactive and fade image shown. The car GUI stays off
        // until the one-second run below.
        car.EnterInCar();
        Assert.False(gm.CharacterGUI[0].activeSelf);
        Assert.Equal("Player", gm.Car.tag);
        Assert.False(car.SitPlayer.GetComponent<MapMarker>().isActive);
        Assert.True(gm.f_Image.gameObject.activeSelf);
        Assert.False(gm.CarGUI[0].activeSelf);
        // By one second the second stage has run: car camera and every car GUI element on, main
        // camera off, physics unfrozen, RCC controller enabled and the whole family hidden.
        Engine.Run(1);
        Assert.True(gm.CarCamera.activeSelf && gm.CarGUI.All(g => g.activeSelf) && gm.RCCCanvas.enabled);
        Assert.False(gm.MainCamera.activeSelf);
        var body = gm.Car.GetComponent<Rigidbody>();
        // 0.05 is the drag asserted whenever the car may drive; the stop triggers assert 5
        // instead, so the two values mark the two states.
        Assert.Equal(0.05f, body.drag);
        Assert.False(body.isKinematic);
        Assert.True(gm.Car.GetComponent<RCC_CarControllerV3>().enabled);
        Assert.True(car.Next4.activeSelf);
        Assert.False(gm.Son.activeSelf || gm.Father.activeSelf || gm.Daughter.activeSelf);
        Assert.False(car.SitPlayer.activeSelf || gm.CarInButton.activeSelf);
        Assert.True(car.temp.activeSelf);
        Assert.Same(gm.Car.transform, MapFollows);

        // The OutOfCar trigger acts at once on entry, since no frame is run before its effects are
        // checked. Only the trigger's disappearance waits for the following frame.
        var stop = Trigger<OutOfCar>(200, 0);
        stop.Next = Off("NextStop");
        Enter(gm.Car, stop);
        Assert.True(stop.Next.activeSelf);
        Assert.Equal(5, body.drag);
        Assert.True(gm.Father.activeSelf && gm.MainCamera.activeSelf && gm.CharacterGUI[0].activeSelf);
        Assert.Equal(car.OutPosition.transform.position, gm.Father.transform.position);
        Assert.Same(gm.Father.transform, MapFollows);
        Engine.Frame();
        Assert.Null(Find<OutOfCar>());
    }

    [Fact]
    public void SchoolRunPicksUpAndDropsOff()
    {
        Level(7);
        // Tags the car Player directly; in the first test it is EnterInCar that sets this tag.
        gm.Car.tag = "Player";
        var body = gm.Car.GetComponent<Rigidbody>();
        var pick = Trigger<PickKids>(200, 0);
        (pick.Next, pick.addedText) = (Off("ToSchool"), Off("KidsAboard"));
        gm.RCCCanvas.enabled = true;
        // Entering the pick-up stops the car (drag 5) and hides the RCC canvas at once. By two
        // seconds the fade image and the son are shown. By three the drag is back to 0.05, both
        // children are hidden and the follow-up objects are on.
        Enter(gm.Car, pick);
        Assert.Equal(5, body.drag);
        Assert.False(gm.RCCCanvas.enabled);
        Engine.Run(2);
        Assert.True(gm.f_Image.gameObject.activeSelf);
        Assert.True(gm.Son.activeSelf);
        Engine.Run(1);
        Assert.Equal(0.05f, body.drag);
        Assert.True(gm.RCCCanvas.enabled && pick.Next.activeSelf && pick.addedText.activeSelf);
        Assert.False(gm.Son.activeSelf || gm.Daughter.activeSelf);
        Engine.Frame();
        Assert.Null(Find<PickKids>());

        // The drop-off is staggered one second per step. First the son is placed at SonPositionOut
        // with NavMeshTest off. A second later his walker and agent start and the daughter
        // appears. A further second places the mother at MotherPositionOut with her NavMeshTest
        // aimed at Destination but not enabled.
        var drop = Trigger<DropSchool>(300, 0);
        drop.Destination = Scenes.At("School", 300, 30).transform;
        (drop.SonPositionOut, drop.DaghterPositionOut, drop.MotherPositionOut) = (Scenes.At("SonOut", 302, 0), Scenes.At("GirlOut", 304, 0), Scenes.At("MomOut", 306, 0));
        (drop.SonOut, drop.DaughterOut, drop.MotherOut) = (true, true, true);
        drop.enableObjects = new[] { Off("BackHome") };
        Enter(gm.Car, drop);
        // The trigger's BoxCollider is expected to be switched off immediately on entry, before
        // any time passes.
        Assert.False(drop.GetComponent<BoxCollider>().enabled);
        Assert.Equal(5, body.drag);
        Engine.Run(1);
        Assert.Equal(0.05f, body.drag);
        Assert.True(gm.Son.activeSelf);
        Assert.Equal(drop.SonPositionOut.transform.position, gm.Son.transform.position);
        Assert.False(gm.Son.GetComponent<NavMeshTest>().enabled);
        Engine.Run(1);
        Assert.True(gm.Son.GetComponent<NavMeshTest>().enabled && gm.Son.GetComponent<NavMeshAgent>().enabled);
        Assert.True(gm.Daughter.activeSelf);
        Engine.Run(1);
        Assert.True(gm.Daughter.GetComponent<NavMeshTest>().enabled);
        Assert.Equal(drop.MotherPositionOut.transform.position, gm.Mother.transform.position);
        Assert.False(gm.Mother.GetComponent<NavMeshTest>().enabled);
        Assert.True(drop.enableObjects[0].activeSelf);
        Assert.Same(drop.Destination, gm.Mother.GetComponent<NavMeshTest>().Destination);
        // Waits up to twelve seconds for the daughter's walker to switch itself off, as a
        // NavMeshTest walker does on arrival in the relatives test. The son must then be within
        // one unit of Destination.
        Assert.True(Engine.RunUntil(() => !gm.Daughter.GetComponent<NavMeshTest>().enabled, 12));
        Assert.True(Vector3.Distance(gm.Son.transform.position, drop.Destination.position) <= 1);
        Assert.Null(Find<DropSchool>());
    }

    [Fact]
    public void LamboPaintSitDriveAndGetOut()
    {
        Level(4);
        var lambo = gm.Lambo.GetComponent<Lamborgini>();
        // LamboColors is activated and one frame run before its CarColors component is used.
        lambo.LamboColors.SetActive(true);
        Engine.Frame();
        var paint = lambo.LamboColors.GetComponent<CarColors>();
        // ChangeMaterial(2) is expected both to put mat[2] on the body's Renderer and to store the
        // index 2 under the color key in PlayerPrefs.
        paint.ChangeMaterial(2);
        Assert.Same(paint.mat[2], gm.LamboBody.GetComponent<Renderer>().material);
        Assert.Equal(2, PlayerPrefs.GetInt("color"));

        // SitInLambo shows the fade image first. After one second the Lambo camera and NextLevel4
        // are on, and the colour picker, son, main camera and father are off. The map follows the
        // Lambo, and only the Lambo's RCC controller is enabled.
        lambo.SitInLambo();
        Assert.True(gm.f_Image.gameObject.activeSelf);
        Engine.Run(1);
        Assert.True(gm.LamboCam.activeSelf && lambo.NextLevel4.activeSelf && gm.RCCCanvas.enabled);
        Assert.False(lambo.LamboColors.activeSelf || gm.Son.activeSelf || gm.MainCamera.activeSelf || gm.Father.activeSelf);
        Assert.Equal("Player", gm.Lambo.tag);
        Assert.Same(gm.Lambo.transform, MapFollows);
        Assert.False(gm.Car.GetComponent<RCC_CarControllerV3>().enabled);
        Assert.True(gm.Lambo.GetComponent<RCC_CarControllerV3>().enabled);

        lambo.temp = Off("LamboCheckpoint");
        // Clearing the tag first lets the check below prove that EnterInCar sets it, since
        // SitInLambo had already tagged the Lambo Player.
        gm.Lambo.tag = "Untagged";
        lambo.EnterInCar();
        Assert.Equal("Player", gm.Lambo.tag);
        Assert.False(lambo.SitPlayer.GetComponent<MapMarker>().isActive);
        Engine.Run(1);
        var body = gm.Lambo.GetComponent<Rigidbody>();
        Assert.Equal(0.05f, body.drag);
        Assert.False(body.isKinematic);
        Assert.True(gm.CarGUI[0].activeSelf && lambo.NextParticle5.activeSelf && lambo.temp.activeSelf);
        Assert.False(lambo.SitPlayer.activeSelf || gm.LamboInButton.activeSelf);

        // OutOfLambo mirrors OutOfCar: an immediate switch back to the father on foot at
        // OutPosition, Lambo camera off, drag 5, and the trigger gone one frame later.
        var stop = Trigger<OutOfLambo>(200, 0);
        stop.Next = Off("NextShop");
        Enter(gm.Lambo, stop);
        Assert.True(stop.Next.activeSelf && gm.Father.activeSelf && gm.MainCamera.activeSelf);
        Assert.False(gm.LamboCam.activeSelf);
        Assert.Equal(5, body.drag);
        Assert.Equal(lambo.OutPosition.transform.position, gm.Father.transform.position);
        Assert.Same(gm.Father.transform, MapFollows);
        Engine.Frame();
        Assert.Null(Find<OutOfLambo>());
    }

    [Fact]
    public void RelativesArePlacedAndWalkToTheirDestination()
    {
        Level(3);
        // Level 3 is expected to put the daughter at otherPositions[3] and to leave the father's
        // walker off while the mother's walker runs with the walk flag set.
        var positions = gm.GetComponent<Positions>().otherPositions[3];
        Assert.Equal(positions.DaughterPosition.transform.position, gm.Daughter.transform.position);
        Assert.False(gm.Father.GetComponent<NavMeshTest>().enabled);
        var walker = gm.Mother.GetComponent<NavMeshTest>();
        Assert.True(walker.enabled && gm.Mother.GetComponent<Animator>().GetBool("walk"));
        // Allows up to fifteen seconds for the walker to disable itself. On arrival the agent is
        // off, the walk flag is cleared and the mother is within one unit of Destination.
        Assert.True(Engine.RunUntil(() => !walker.enabled, 15));
        Assert.False(gm.Mother.GetComponent<NavMeshAgent>().enabled);
        Assert.False(gm.Mother.GetComponent<Animator>().GetBool("walk"));
        Assert.True(Vector3.Distance(gm.Mother.transform.position, walker.Destination.position) <= 1);
    }

    [Fact]
    public void DogIdlesAtEachWaypointThenRunsToTheNext()
    {
        Level(0);
        // Waypoints get the DogWalk tag and a trigger BoxCollider, and the dog gets a BoxCollider
        // of its own, before the walking components are added.
        var places = new[] { Scenes.At("Waypoint", 20, 40), Scenes.At("Waypoint", 20, 50) };
        foreach (var place in places)
        {
            place.tag = "DogWalk";
            place.AddComponent<BoxCollider>().isTrigger = true;
        }
        var dog = Scenes.At("Dog", 20, 30);
        dog.AddComponent<BoxCollider>();
        var moves = dog.AddComponent<Animation>();
        dog.AddComponent<NavMeshAgent>();
        var walk = dog.AddComponent<NavMeshTest>();
        (walk.dog, walk.Destination) = (true, places[0].transform);
        var walks = dog.AddComponent<DogWalk>();
        (walks.Dog, walks.WalkPlaces) = (dog, places);
        (walks.idle, walks.run) = (new AnimationClip { name = "Idle" }, new AnimationClip { name = "Run" });
        // Reaching the first waypoint should play Idle and already aim the walker at the second
        // waypoint. Idle holds for about two seconds (still Idle at 1.9, Run by 2.1), and the
        // route then wraps back to the first waypoint.
        Assert.True(Engine.RunUntil(() => moves.playing == "Idle", 4));
        Assert.Same(places[1].transform, walk.Destination);
        Engine.Run(1.9f);
        Assert.Equal("Idle", moves.playing);
        Engine.Run(0.2f);
        Assert.Equal("Run", moves.playing);
        Assert.True(Engine.RunUntil(() => walk.Destination == places[0].transform, 4));
    }
}
