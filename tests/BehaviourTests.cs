/*
 * Checks the game's sound, screen-fitting, camera and motion behaviours by building small scenes
 * of game objects, advancing them through EngineHost and asserting on the component state that
 * results. Step advances by frames, so Step(8) runs eight, and Run advances by simulated seconds,
 * so most timing checks bracket an expected moment, as 1.9 and 2.1 seconds do around a two-second
 * delay. Inputs reach the behaviours only through shared settings and host calls: PlayerPrefs
 * strings, Application.loadedLevel, EngineHost.SetScreen, Mouse, Press, Axis and Tilt. CountNamed,
 * the one helper, deactivates what it counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Sound and scene behaviours: music, ambience, screen fitting, cameras and simple motions.</summary>
public class BehaviourTests : SceneTest
{
    [Fact]
    public void GameMusicFollowsSoundOnWithItsVolumeByScene()
    {
        GameObject music = new GameObject("GameMusic");
        AudioSource source = music.AddComponent<AudioSource>();
        music.AddComponent<GameMusic>();
        PlayerPrefs.SetString("SoundOn", "True");
        EngineHost.Step();
        // With SoundOn set to exactly "True" the source is on at full volume; the next step shows
        // that lowercase "true" counts as off and that scene 3 lowers the volume to 0.2.
        Assert.True(source.enabled);
        Assert.Equal(1, source.volume);
        PlayerPrefs.SetString("SoundOn", "true");
        Application.loadedLevel = 3;
        EngineHost.Step();
        Assert.False(source.enabled);
        Assert.Equal(0.2f, source.volume);
    }

    [Fact]
    public void GameMusicSetSwitchesItsOwnSource()
    {
        GameObject music = new GameObject("LevelMusic");
        AudioSource source = music.AddComponent<AudioSource>();
        music.AddComponent<gameMusicSet>();
        PlayerPrefs.SetString("SoundOn", "False");
        EngineHost.Step();
        Assert.False(source.enabled);
        // A value that is neither "True" nor "False", here "maybe", leaves the source off as
        // "False" did.
        PlayerPrefs.SetString("SoundOn", "maybe");
        EngineHost.Step();
        Assert.False(source.enabled);
        PlayerPrefs.SetString("SoundOn", "True");
        EngineHost.Step();
        Assert.True(source.enabled);
    }

    [Fact]
    public void AmbienceCyclesItsClipsSixToEightSecondsApart()
    {
        Sounds sounds = Make<Sounds>("Ambience");
        AudioSource source = sounds.gameObject.AddComponent<AudioSource>();
        EngineHost.Step();
        // The first frame plays the air clip at once; 5.9 seconds later nothing else has played,
        // and by 8.1 seconds the second and third clips both have.
        Assert.Equal(new[] { sounds.airSound }, source.played);
        EngineHost.Run(5.9f);
        Assert.Single(source.played);
        EngineHost.Run(2.2f);
        Assert.Equal(new[] { sounds.airSound, sounds.RabbitSound, sounds.foxSound }, source.played);
        EngineHost.Run(50);
        // The cycle is ten clips long with the air clip in first, fourth and tenth place; after
        // 58.1 seconds in all, the first ten plays must match it in order.
        AudioClip[] cycle = { sounds.airSound, sounds.RabbitSound, sounds.foxSound, sounds.airSound, sounds.wolfSound,
            sounds.LionSound, sounds.bird2Sound, sounds.zebraSound, sounds.susscrofaSound, sounds.airSound };
        Assert.Equal(cycle, source.played.Take(cycle.Length));
        // Ambience answers to MusicOn rather than SoundOn: "False" there turns its source off on
        // the next frame.
        PlayerPrefs.SetString("MusicOn", "False");
        EngineHost.Step();
        Assert.False(source.enabled);
    }

    [Fact]
    public void ScreenFittingBehavioursSizeTheirObjects()
    {
        EngineHost.SetScreen(1920, 1080);
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().orthographicSize = 5;
        GameObject background = new GameObject("Background");
        background.AddComponent<SpriteRenderer>().sprite.bounds = new Bounds(Vector3.zero, new Vector3(2, 1, 0));
        background.AddComponent<AllScreenAdjust>();
        GameObject stick = new GameObject("Stick");
        GUITexture stickTexture = stick.AddComponent<GUITexture>();
        stick.AddComponent<joy>();
        GameObject sharp = new GameObject("Sharp");
        sharp.AddComponent<MeshRenderer>();
        sharp.AddComponent<mipmap>();
        EngineHost.Step();
        // An orthographic size of 5 makes the view 10 units tall and 10 / 1080 * 1920 ≈ 17.78
        // wide, so the 2-unit-wide sprite needs an x scale of 17.78 / 2 + 0.01 ≈ 8.899; the
        // 1-unit-tall sprite gets 10.14 in y and z stays 1.
        Assert.Equal(10f / 1080 * 1920 / 2 + 0.01f, background.transform.localScale.x, 3);
        Assert.Equal(10.14f, background.transform.localScale.y, 3);
        Assert.Equal(1, background.transform.localScale.z);
        // The stick's inset is fixed fractions of the 1920 x 1080 screen: x 672, y 54, width 1344
        // and the full 1080 height.
        Assert.Equal(new Rect(1920 * 0.35f, 1080 * 0.05f, 1920 * 0.7f, 1080), stickTexture.pixelInset);
        // A mip bias of -0.5 on the material's main texture makes sharper mip levels get picked.
        Assert.Equal(-0.5f, sharp.renderer.material.mainTexture.mipMapBias);
    }

    [Fact]
    public void CanvasTakesThePlayerOrTheStoreCamera()
    {
        canvasCamSet set = Make<canvasCamSet>("CanvasSet");
        EngineHost.Step();
        // The canvas uses the player camera while the top bar is active, switches to the store
        // camera once the bar is hidden, and keeps the store camera when the shop graphics are
        // hidden as well.
        Assert.Same(set.playerCam, set.myCanvas.worldCamera);
        set.topBar.SetActive(false);
        EngineHost.Step();
        Assert.Same(set.storeCam, set.myCanvas.worldCamera);
        set.shopGrafix.SetActive(false);
        EngineHost.Step();
        Assert.Same(set.storeCam, set.myCanvas.worldCamera);
    }

    [Fact]
    public void ObliqueNearPutsThePlaneOnTheNearClipPlane()
    {
        GameObject camObject = new GameObject("Camera");
        camObject.transform.position = new Vector3(0, 2, -5);
        Camera cam = camObject.AddComponent<Camera>();
        ObliqueNear oblique = camObject.AddComponent<ObliqueNear>();
        oblique.plane = new GameObject("Water").transform;
        oblique.plane.position = new Vector3(0, 1, 0);
        EngineHost.Step();
        // Both points lie on the plane y = 1 marked by the Water transform; after the camera's
        // view and projection matrices their depth divided by w is -1, the near end of the -1 to 1
        // range, so the near clip plane now lies on the water.
        foreach (Vector3 onPlane in new[] { new Vector3(0, 1, 3), new Vector3(2, 1, 8) })
        {
            Vector3 p = cam.worldToCameraMatrix.MultiplyPoint(onPlane);
            Vector4 clip = cam.projectionMatrix * new Vector4(p.x, p.y, p.z, 1);
            Assert.Equal(-1, clip.z / clip.w, 3);
        }
    }

    [Fact]
    public void RaycastPlacesItsMarkerAndTheSelectedObjectUnderTheMouse()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        BoxCollider ground = new GameObject("Ground").AddComponent<BoxCollider>();
        ground.size = new Vector3(20, 20, 1);
        // The ground box is 1 unit deep and centred at z = 10, so its near face is at z = 9.5,
        // where the marker ends up under the mouse.
        ground.transform.position = new Vector3(0, 0, 10);
        Raycast placer = Make<Raycast>("Placer");
        placer.createThis = new[] { EngineHost.Prefab("Tree"), EngineHost.Prefab("Rock") };
        EngineHost.Step();
        Assert.Equal("0", placer.writeThis.text);
        EngineHost.Mouse(new Vector2(640, 360), true);
        EngineHost.Step(8);
        Assert.Equal(new Vector3(0, 0, 9.5f), placer.moveThis.transform.position);
        // Holding the button for eight frames spawns two copies of the first prefab, the one
        // selected while the text reads "0".
        Assert.Equal(2, CountNamed("Tree(Clone)"));
        EngineHost.Mouse(new Vector2(640, 360), false);
        // Space moves the selection to the second prefab, and the text shows its index, "1".
        EngineHost.Press(KeyCode.Space);
        EngineHost.Step();
        Assert.Equal("1", placer.writeThis.text);
        // An arrow key pressed on the very next frame is ignored; after five more frames UpArrow
        // goes from 1 to 0, and after five more DownArrow goes from 0 back to 1.
        EngineHost.Press(KeyCode.UpArrow);
        EngineHost.Step();
        Assert.Equal("1", placer.writeThis.text);
        EngineHost.Step(5);
        EngineHost.Press(KeyCode.UpArrow);
        EngineHost.Step();
        Assert.Equal("0", placer.writeThis.text);
        EngineHost.Step(5);
        EngineHost.Press(KeyCode.DownArrow);
        EngineHost.Step();
        Assert.Equal("1", placer.writeThis.text);
    }

    static int CountNamed(string name)
    {
        int count = 0;
        // Find is called anew on each pass, so each match is deactivated to keep it from being
        // found twice; the loop ends only because Find, as in Unity, does not return inactive
        // objects, and the counted objects stay inactive afterwards.
        for (GameObject found = GameObject.Find(name); found != null; found = GameObject.Find(name))
        {
            found.SetActive(false);
            count++;
        }
        return count;
    }

    [Fact]
    public void PinningBehavioursHoldTheirPositions()
    {
        SkinnedMeshRenderer skin = new GameObject("Body").AddComponent<SkinnedMeshRenderer>();
        Transform bone = new GameObject("Bone").transform;
        bone.localPosition = new Vector3(1, 2, 3);
        bone.localScale = new Vector3(2, 2, 2);
        skin.bones = new[] { bone };
        preserveLocalPosition preserve = new GameObject("Preserve").AddComponent<preserveLocalPosition>();
        preserve.skinnedMeshRenderer = skin;
        GameObject pinned = new GameObject("Quiver");
        pinned.transform.parent = new GameObject("Back").transform;
        pinned.AddComponent<SpecificPosition>();
        Transform target = new GameObject("Target").transform;
        FollowTransform follow = new GameObject("Follower").AddComponent<FollowTransform>();
        follow.targetTransform = target;
        follow.faceForward = true;
        EngineHost.Step();
        // Each value set here is overwritten by the next frame: the bone goes back to the position
        // (1, 2, 3) and scale 2 seen on the first frame, the quiver to its fixed local spot, and
        // the follower to the target.
        bone.localPosition = Vector3.zero;
        bone.localScale = Vector3.one;
        pinned.transform.localPosition = new Vector3(5, 5, 5);
        target.position = new Vector3(3, 4, 5);
        target.rotation = Quaternion.Euler(0, 90, 0);
        EngineHost.Step();
        Assert.Equal(new Vector3(1, 2, 3), bone.localPosition);
        Assert.Equal(new Vector3(2, 2, 2), bone.localScale);
        Assert.Equal(new Vector3(0.25f, -0.08220129f, -0.65f), pinned.transform.localPosition);
        Assert.Equal(target.position, follow.transform.position);
        // The target is turned 90 degrees about y, so its forward, and with faceForward the
        // follower's, is world right.
        Near(Vector3.right, follow.transform.forward);
    }

    [Fact]
    public void LookatTurnsToEachPointInTurnAndSlowsTime()
    {
        lookat look = Make<lookat>("Intro");
        look.FirstPoint.transform.position = new Vector3(0, 0, 10);
        look.SecondPoint.transform.position = new Vector3(10, 0, 0);
        look.ThirdPoint.transform.position = new Vector3(-10, 0, 0);
        EngineHost.Step();
        // The intro faces the first point, straight ahead at yaw 0; by 3.1 seconds it faces (10,
        // 0, 0) at yaw 90 with normal time, and by 5.1 seconds (-10, 0, 0) at yaw 270 with time
        // scaled to 0.7.
        Assert.Equal(0, look.transform.eulerAngles.y, 2);
        EngineHost.Run(3.1f);
        Assert.Equal(90, look.transform.eulerAngles.y, 2);
        Assert.Equal(1, Time.timeScale);
        EngineHost.Run(2);
        Assert.Equal(270, look.transform.eulerAngles.y, 2);
        Assert.Equal(0.7f, Time.timeScale);
    }

    [Fact]
    public void SmoothFollowDampsXAndYAndMouseSpinTurnsWithTheDrag()
    {
        Transform target = new GameObject("Target").transform;
        target.position = new Vector3(4, 2, 9);
        SmoothFollow2D follow = new GameObject("Camera").AddComponent<SmoothFollow2D>();
        follow.target = target;
        follow.transform.position = new Vector3(0, 0, -10);
        // After 0.3 seconds the camera has covered only part of the 4-unit gap in x; by 3.3
        // seconds it has reached the target's x and y while keeping its own z of -10 rather than
        // the target's 9.
        EngineHost.Run(0.3f);
        Assert.InRange(follow.transform.position.x, 1, 3.5f);
        EngineHost.Run(3);
        Near(new Vector3(4, 2, -10), follow.transform.position);

        GameObject spinner = new GameObject("Spinner");
        spinner.AddComponent<mouseSpin>();
        // Mouse X is ignored while no button is held; with the button down one unit turns the
        // spinner by -2 degrees, which eulerAngles reports as 358.
        EngineHost.Axis("Mouse X", 1);
        EngineHost.Step();
        Assert.Equal(0, spinner.transform.eulerAngles.y, 3);
        EngineHost.Mouse(Vector2.zero, true);
        EngineHost.Axis("Mouse X", 1);
        EngineHost.Step();
        Assert.Equal(358, spinner.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void TiltRollsTheBallAndADelayedObjectAppears()
    {
        GameObject ball = new GameObject("Ball");
        ball.AddComponent<SphereCollider>();
        ball.AddComponent<Rigidbody>();
        RollABall roll = ball.AddComponent<RollABall>();
        roll.speed = 50;
        // Tilting toward -y rolls the ball toward +x. The next check holds the ball's turn to its
        // distance: x / (2π * 0.5) * 360 is the angle a sphere of radius 0.5 turns when it rolls x
        // without slipping, and the two must agree within half a degree.
        EngineHost.Tilt(new Vector3(0, -1, 0));
        EngineHost.Run(1);
        Assert.True(ball.transform.position.x > 0.1f);
        float angle = Vector3.Angle(Vector3.up, ball.transform.up);
        Assert.InRange(angle - ball.transform.position.x / (Mathf.PI * 2 * 0.5f) * 360, -0.5f, 0.5f);

        // The delayed object is still hidden at 1.9 seconds and active by 2.1, bracketing a
        // two-second delay.
        activateWithDelay delayed = Make<activateWithDelay>("Delayed");
        delayed.activateThis.SetActive(false);
        EngineHost.Run(1.9f);
        Assert.False(delayed.activateThis.activeSelf);
        EngineHost.Run(0.2f);
        Assert.True(delayed.activateThis.activeSelf);
    }

    [Fact]
    public void SimpleMotionsRunAtTheirSpeeds()
    {
        GameObject witch = new GameObject("Witch");
        witch.AddComponent<NightWitch>();
        GameObject turner = new GameObject("Turner");
        turner.AddComponent<SimpleTurn>();
        GameObject spinner = new GameObject("Spinner");
        spinner.AddComponent<rotateThis>().rotationSpeedX = 45;
        GameObject mover = new GameObject("Mover");
        mover.transform.rotation = Quaternion.Euler(0, 0, 90);
        mover.AddComponent<moveThis>();
        GameObject coins = new GameObject("Coins");
        coins.AddComponent<coinsMove>();
        GameObject pushed = new GameObject("Pushed");
        pushed.AddComponent<Rigidbody>().mass = 100;
        pushed.AddComponent<adforce>();
        // After one second the witch and turner have yawed 12 degrees, the spinner has pitched its
        // set 45, and the mover, turned 90 degrees about z, is at (-1, 0, 0), one unit along its
        // own up axis, because that turn maps (0, 1, 0) to (-1, 0, 0); the 100-mass body given
        // adforce has moved 0.6 in x.
        EngineHost.Run(1);
        Assert.Equal(12, witch.transform.eulerAngles.y, 2);
        Assert.Equal(12, turner.transform.eulerAngles.y, 2);
        Assert.Equal(45, spinner.transform.eulerAngles.x, 2);
        Near(new Vector3(-1, 0, 0), mover.transform.position);
        Near(new Vector3(-2, 0, 5), coins.transform.position);
        Assert.Equal(0.6f, pushed.transform.position.x, 2);
        // The coins, at (-2, 0, 5) after the first second, are destroyed by 3.05 seconds; coins ==
        // null uses Unity's overloaded comparison, which is true once the object is destroyed even
        // though the variable still holds it.
        EngineHost.Run(2.05f);
        Assert.True(coins == null);
    }

    [Fact]
    public void AdvancedMoverSpreadsItsSpeedAndAppliesForcesDampeningAndGravity()
    {
        moveThisAdvanced falling = new GameObject("Falling").AddComponent<moveThisAdvanced>();
        falling.translationSpeedY = 0;
        EngineHost.Run(1);
        // Even with translationSpeedY set to 0, the component's own gravity drops the object to
        // about y = -5.1 in one second.
        Assert.Equal(-5.1f, falling.transform.position.y, 1);

        EngineHost.LoadLevel(0);
        moveThisAdvanced[] sparks = Enumerable.Range(0, 5).Select(i =>
        {
            moveThisAdvanced spark = new GameObject("Spark").AddComponent<moveThisAdvanced>();
            spark.gravity = 0;
            spark.translationSpeedX = 2;
            spark.translationSpeedXRnd = 2;
            spark.forceZ = 1;
            return spark;
        }).ToArray();
        EngineHost.Step();
        // A translationSpeedXRnd of 2 spreads the X speed of 2 over values that must stay within 1
        // to 3, and differing values across the five sparks show the draw is made for each spark.
        Assert.All(sparks, s => Assert.InRange(s.translationSpeedX, 1, 3));
        Assert.True(sparks.Select(s => s.translationSpeedX).Distinct().Count() > 1);
        EngineHost.Run(2);
        // forceZ of 1 keeps adding to the Z speed, which reaches about 2.02 after two seconds.
        Assert.All(sparks, s => Assert.Equal(2.02f, s.translationSpeedZ, 2));

        moveThisAdvanced slowing = new GameObject("Slowing").AddComponent<moveThisAdvanced>();
        slowing.gravity = 0;
        slowing.dampening = 0.9f;
        EngineHost.Run(2);
        // With gravity off, nothing else adds speed, and a dampening of 0.9 brings the Y speed to
        // exactly zero within two seconds.
        Assert.Equal(0, slowing.translationSpeedY);
    }

    [Fact]
    public void TimedObjectsRemoveThemselves()
    {
        GameObject five = new GameObject("Five");
        five.AddComponent<destroyThisTimed>();
        GameObject two = new GameObject("Two");
        two.AddComponent<aisyheDestroy>();
        // aisyheDestroy removes its object between 1.9 and 2.1 seconds and destroyThisTimed
        // between 4.9 and 5.1; the later waits build on the time already run, 2.1 + 2.8 = 4.9.
        EngineHost.Run(1.9f);
        Assert.True(two != null);
        EngineHost.Run(0.2f);
        Assert.True(two == null);
        EngineHost.Run(2.8f);
        Assert.True(five != null);
        EngineHost.Run(0.2f);
        Assert.True(five == null);
    }
}
