/*
 * Checks the timed cut-scene, camera, text and tutorial scripts by running the engine clock for
 * set spans and asserting what is shown at each point. Assertions sit just before and just after
 * each expected switch, so offsets such as 0.9 and 1.1 or 1.9 and 2.1 bracket a delay of one or
 * two seconds. Several tests set Time.timeScale to 1 before starting a sequence. Facing measures
 * how directly a camera points at a target, and the last test checks the recursive child search on
 * a small hand-built hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CutSceneTests : Scene
{
    /// <summary>
    /// Returns the cosine of the angle between the camera's forward direction and the direction to
    /// the target: the dot product of the unit forward vector with the offset, divided by the
    /// offset's length. For example, identity rotation with the target at (0,0,10) from the camera
    /// gives 10/10 = 1. Zero means at right angles, and the 0.95 threshold used below allows about
    /// 18 degrees.
    /// </summary>
    static float Facing(Transform camera, Transform target)
    {
        var look = camera.rotation * Vector3.forward;
        var to = target.position - camera.position;
        return (look.x * to.x + look.y * to.y + look.z * to.z) / to.magnitude;
    }

    [Fact]
    public void IntroCamerasFadeThenTheStatementAndTutorialPanel()
    {
        Level(0);
        Time.timeScale = 1;
        // The two intro cameras are created inactive under the first child of level zone 0, which
        // is switched on first.
        var holder = gm.LevelZones[0].transform.GetChild(0).gameObject;
        holder.SetActive(true);
        var first = Scenes.Obj("IntroCam1", holder, false);
        var second = Scenes.Obj("IntroCam2", holder, false);
        var scenes = Scenes.Obj("CutScenes").AddComponent<CutScenes>();
        scenes.GM = gm;
        gm.Instruction.SetActive(false);
        scenes.StartCutScene();
        Assert.False(gm.MainCamera.activeSelf);
        Assert.True(first.activeSelf);
        // IntroCam1 runs for about fifteen seconds with the fade image shown just before the
        // switch. It is then detached and IntroCam2 takes over for about eleven more seconds,
        // after which the zone has no children and the main camera is back.
        Engine.Run(14.1f);
        Assert.True(gm.f_Image.gameObject.activeSelf);
        Engine.Run(1);
        Assert.Null(first.transform.parent);
        Assert.True(second.activeSelf);
        Engine.Run(11);
        Assert.Equal(0, gm.LevelZones[0].transform.childCount);
        Assert.True(gm.MainCamera.activeSelf);
        // The instruction appears within four seconds, but its OK button only appears within a
        // further ten.
        Assert.True(Engine.RunUntil(() => gm.Instruction.activeInHierarchy, 4));
        Assert.False(gm.OkButton.activeSelf);
        Assert.True(Engine.RunUntil(() => gm.OkButton.activeInHierarchy, 10));

        Time.timeScale = 1;
        // StartCutScene2 is expected to open the tutorial panel after about one second, bracketed
        // by the 0.9 and 1.1 checks.
        scenes.StartCutScene2();
        Engine.Run(0.9f);
        Assert.False(gm.TutorialPanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gm.TutorialPanel.activeInHierarchy);
    }

    [Fact]
    public void EyeBlinkOpensShowsTheTextAndCloses()
    {
        Level(0);
        // After one second the first fill image is between 0.5 and 0.7 full. The text is shown by
        // 2.8 s and hidden by 4.8 s while the overlay stays. By 7.8 s the overlay is off with the
        // fill at zero or below.
        gm.EyeBlinkCutScene("Waking up", 2);
        var eyes = gm.EyeCutScene.GetComponent<EyeCutScene>();
        Engine.Run(1);
        Assert.InRange(eyes.Fill_Images[0].fillAmount, 0.5f, 0.7f);
        Engine.Run(1.8f);
        Assert.True(eyes.SceneText.gameObject.activeSelf);
        Assert.Equal("Waking up", eyes.SceneText.text);
        Engine.Run(2);
        Assert.False(eyes.SceneText.gameObject.activeSelf);
        Assert.True(gm.EyeCutScene.activeSelf);
        Engine.Run(3);
        Assert.False(gm.EyeCutScene.activeSelf);
        Assert.True(eyes.Fill_Images[0].fillAmount <= 0);
    }

    [Fact]
    public void HalfCameraWidensAndNarrows()
    {
        Level(0);
        // The viewport widens on activation to between 0.47 and 0.5 of the screen within 1.3 s.
        // HalfCamOff then shrinks it below 0.05 and deactivates the camera within 1.5 s.
        gm.HalfSceneCam.SetActive(true);
        var camera = gm.HalfSceneCam.GetComponent<Camera>();
        Engine.Run(0.3f);
        Assert.InRange(camera.rect.width, 0.1f, 0.4f);
        Engine.Run(1);
        Assert.InRange(camera.rect.width, 0.47f, 0.5f);
        gm.HalfSceneCam.GetComponent<HalfCamView>().HalfCamOff();
        Engine.Run(1.5f);
        Assert.True(camera.rect.width < 0.05f);
        Assert.False(gm.HalfSceneCam.activeSelf);
    }

    [Fact]
    public void CutSceneCamerasKeepLookingAtTheirTarget()
    {
        Level(0);
        var target = Scenes.At("Target", 0, 10);
        // CutScene1 should rise above y = 5 while turning to its Target. Success should pick the
        // car as its target without being told and move more than one unit from its start while
        // facing it.
        var drone = Scenes.At("Drone", 0, 0).AddComponent<CutScene1>();
        drone.Target = target.transform;
        var success = Scenes.At("SuccessCam", 5, 0).AddComponent<Success>();
        Engine.Run(2);
        Assert.Same(gm.Car.transform, success.Target);
        Assert.True(drone.transform.position.y > 5);
        Assert.True(Facing(drone.transform, target.transform) > 0.95f);
        Assert.True(Vector3.Distance(success.transform.position, new Vector3(5, 0, 0)) > 1);
        Assert.True(Facing(success.transform, gm.Car.transform) > 0.95f);
    }

    [Fact]
    public void TypedTextHidingTextAndTurningBar()
    {
        Level(0);
        // T_Text shows one character on the first frame and the whole five-letter Statement within
        // 0.2 s more; it is given an AudioSource first.
        var typed = Scenes.Obj("Typed").AddComponent<T_Text>();
        typed.gameObject.AddComponent<AudioSource>();
        typed.MyText = Scenes.Obj("TypedText").AddComponent<Text>();
        typed.Statement = "Hello";
        Engine.Frame();
        Assert.Equal("H", typed.MyText.text);
        Engine.Run(0.2f);
        Assert.Equal("Hello", typed.MyText.text);

        var hint = Scenes.Obj("Hint").AddComponent<textOff>();
        // textOff hides its own object once OffTime seconds pass: still on at 0.9, off by 1.1.
        hint.OffTime = 1;
        Engine.Run(0.9f);
        Assert.True(hint.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(hint.gameObject.activeSelf);

        var bar = Scenes.Obj("Bar").AddComponent<Scrollbar>();
        var rotate = bar.gameObject.AddComponent<PlayerRotate>();
        rotate.CurrentPlayer = gm.Father.transform;
        gm.Father.transform.rotation = Quaternion.identity;
        // PlayerRotate turns CurrentPlayer from the bar value, with 0.2 swinging the forward
        // vector toward negative x and 0.8 toward positive x. After abc the rotation no longer
        // changes.
        bar.value = 0.2f;
        Engine.Run(0.5f);
        Assert.True((gm.Father.transform.rotation * Vector3.forward).x < -0.3f);
        bar.value = 0.8f;
        Engine.Run(1);
        Assert.True((gm.Father.transform.rotation * Vector3.forward).x > 0.3f);
        rotate.abc();
        var facing = gm.Father.transform.rotation;
        Engine.Run(0.5f);
        Assert.Equal(facing, gm.Father.transform.rotation);
    }

    [Fact]
    public void TutorialStepsThenTheStatement()
    {
        Level(0);
        gm.Instruction.SetActive(false);
        gm.PopupCanvas.gameObject.SetActive(true);
        gm.TutorialPanel.SetActive(true);
        // Two tutorial steps are built whose Image, Arrow and Text objects start inactive,
        // together with a separate inactive OK button.
        var tutorial = gm.TutorialPanel.AddComponent<Tutorial>();
        tutorial.OkButton = Scenes.Obj("TutorialOk", gm.TutorialPanel, false);
        tutorial.tt = new[] { new Tutorial.Ttutorial(), new Tutorial.Ttutorial() };
        foreach (var step in tutorial.tt)
        {
            step.Image = Scenes.Obj("Image", gm.TutorialPanel, false);
            step.Arrow = Scenes.Obj("Arrow", gm.TutorialPanel, false);
            step.Text = Scenes.Obj("Text", gm.TutorialPanel, false);
        }
        Time.timeScale = 1;
        // Step one shows its image by 0.6 s, its text by 1.6 s and the OK button by 3.6 s. chaloOk
        // hides them, and step two with its button returns within 3.6 s. The final chaloOk closes
        // the panel and leads to the instruction with its own OK button still hidden.
        Engine.Run(0.6f);
        Assert.True(tutorial.tt[0].Image.activeSelf);
        Assert.False(tutorial.tt[0].Arrow.activeSelf);
        Engine.Run(1);
        Assert.True(tutorial.tt[0].Text.activeSelf);
        Assert.False(tutorial.OkButton.activeSelf);
        Engine.Run(2);
        Assert.True(tutorial.OkButton.activeSelf);
        tutorial.chaloOk();
        Assert.False(tutorial.tt[0].Image.activeSelf);
        Assert.False(tutorial.OkButton.activeSelf);
        Engine.Run(3.6f);
        Assert.True(tutorial.tt[1].Text.activeSelf && tutorial.OkButton.activeSelf);
        tutorial.chaloOk();
        Assert.False(gm.TutorialPanel.activeSelf);
        Assert.True(Engine.RunUntil(() => gm.Instruction.activeInHierarchy, 3));
        Assert.False(gm.OkButton.activeSelf);
    }

    [Fact]
    public void FindChildByRecursiveFindsAnyDepthDirectFirst()
    {
        // A direct Wheel child must win over a deeper Wheel created earlier. The search must also
        // reach grandchildren and deeper levels, and return null when no descendant has the name.
        var root = Scenes.Obj("Root");
        var deep = Scenes.Obj("Wheel", Scenes.Obj("Body", root));
        var direct = Scenes.Obj("Wheel", root);
        Assert.Same(direct.transform, root.transform.FindChildByRecursive("Wheel"));
        Assert.Same(deep.transform.parent, root.transform.FindChildByRecursive("Body"));
        Scenes.Obj("Seat", deep);
        Assert.Same(deep.transform.GetChild(0), root.transform.FindChildByRecursive("Seat"));
        Assert.Null(root.transform.FindChildByRecursive("Door"));
    }
}
