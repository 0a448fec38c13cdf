/*
 * Tests the in-level player scripts: the fire button and its kill cam, the touch sticks, the
 * controller's clips and GUI, the intro ride, the camera scripts, the wave handlers, the sword,
 * enemy arrows and blood. BuildPlayer and BuildShot put together the objects a level expects.
 * BuildShot registers scene 2, so a restart reloads the same set of objects. Stick and Enemy
 * supply joysticks and hittable enemies. The scripts share state through statics such as
 * FireButton.check, the weapon-selection flags, StatsControl counters and GameController flags,
 * and the tests set these directly to reach a given case.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The player: fire button, kill cam, sticks, movement clips, cameras, waves and weapons.</summary>
public class PlayerTests : SceneTest
{
    GameController game;
    PlayerRelativeControl control;
    GameObject archer;

    /// <summary>
    /// Builds a joystick whose touch area is the GUITexture inset given in area.
    /// </summary>
    static Joystick Stick(string name, Rect area)
    {
        GameObject stick = new GameObject(name);
        // The tests touch inside this inset: for the rotate stick that is x 1000–1200 and y 0–200,
        // so its centre is (1100, 100).
        stick.AddComponent<GUITexture>().pixelInset = area;
        return stick.AddComponent<Joystick>();
    }

    /// <summary>The player of a level: its controller, the archer's and the horse's clips, the saddle.</summary>
    void BuildPlayer(int level)
    {
        // The level is loaded before Build, so scripts that branch on the loaded scene see the
        // right number. Scene 4, for example, skips the delayed weapon change.
        EngineHost.LoadLevel(level);
        EngineHost.Build(() =>
        {
            new GameObject("Ads").AddComponent<AdsManager>();
            game = Make<GameController>("GameController");
            game.gameObject.AddComponent<AudioSource>();
            GameObject player = new GameObject("Player");
            player.AddComponent<CharacterController>();
            player.AddComponent<AudioSource>();
            control = player.AddComponent<PlayerRelativeControl>();
            control.gameController = game;
            control.moveJoystick = Stick("MoveStick", new Rect(0, 0, 200, 200));
            control.rotateJoystick = Stick("RotateStick", new Rect(1000, 0, 200, 200));
            // Wire runs before the clip names are read, because every AnimationClip field read
            // below must already hold a clip when its name is taken.
            EngineHost.Wire(control);
            // The archer's clips are every public AnimationClip field of the controller plus five
            // clips played by name. The horse gets the same list, so either Animation can play
            // whatever the controller asks of it.
            string[] clips = typeof(PlayerRelativeControl).GetFields().Where(f => f.FieldType == typeof(AnimationClip))
                .Select(f => ((AnimationClip)f.GetValue(control)).name)
                .Concat(new[] { "shoot", "die1", "IdleHorseBowShoot", "swordStance", "archerCrouch_Take 001" }).ToArray();
            archer = Animated("ArcherPlayer", clips);
            Animation horse = control.horse.AddComponent<Animation>();
            foreach (string clip in clips)
                horse.AddClip(new AnimationClip { name = clip });
            // This saddle renderer under the horse is what HorseDelayDisappear and
            // PlayIdleAndHideHorse switch off.
            GameObject saddle = new GameObject("horseSaddl");
            saddle.AddComponent<MeshRenderer>();
            saddle.transform.parent = control.horse.transform;
        });
    }

    bool ArcherPlays(string clip) { return archer.animation.IsPlaying(clip); }

    // FireButton

    FireButton fireButton;
    BoxCollider target;

    /// <summary>Scene 2 with the level's controller, the camera, a target and the fire button; restart rebuilds it.</summary>
    void BuildShot(string targetTag)
    {
        // The builder is registered for scene 2 rather than run once, so game.restart() reloads
        // the scene with fresh objects. The restart test depends on this.
        EngineHost.RegisterScene(2, () =>
        {
            new GameObject("Ads").AddComponent<AdsManager>();
            game = Make<GameController>("GameController");
            new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            // The 2×2×2 target sits 20 units along +z, straight ahead of the camera at the origin,
            // so the shot's raycast meets it.
            target = new GameObject("Target") { tag = targetTag }.AddComponent<BoxCollider>();
            target.size = new Vector3(2, 2, 2);
            target.transform.position = new Vector3(0, 0, 20);
            archer = Animated("ArcherPlayer", "shoot", "swordAttackAnim");
            // Each prefab gets its script here, so every spawned clone carries ArrowLogic or
            // camSet.
            GameObject arrow = EngineHost.Prefab("Arrow");
            arrow.AddComponent<firearrows.ArrowLogic>();
            GameObject killCam = EngineHost.Prefab("KillCam");
            killCam.AddComponent<camSet>();
            GameObject button = new GameObject("_FireButton");
            // The button's inset spans x 1100–1200 and y 50–150, which contains the point (1150,
            // 100) that PressFire touches.
            button.AddComponent<GUITexture>().pixelInset = new Rect(1100, 50, 100, 100);
            button.AddComponent<AudioSource>();
            fireButton = button.AddComponent<FireButton>();
            fireButton.arrowPrefab = arrow;
            fireButton.killCamPrefab = killCam;
            EngineHost.Wire(fireButton);
            // bowPoint is moved half a unit along +z after Wire sets it.
            fireButton.bowPoint.position = new Vector3(0, 0, 0.5f);
        });
        EngineHost.LoadLevel(2);
        EngineHost.Step();
    }

    /// <summary>
    /// A touch that ends inside the button counts as a press, and one frame is stepped so the shot
    /// has happened before any assertion.
    /// </summary>
    static void PressFire()
    {
        EngineHost.Touch(new Vector2(1150, 100), TouchPhase.Ended);
        EngineHost.Step();
    }

    [Fact]
    public void FireButtonShootsAnArrowAtTheCrosshair()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        BuildShot("Untagged");
        // One shot takes the arrows to 23 in the static and in noOfArrowss. It records the target
        // in hit1, plays the shoot clip and the string sound, spawns a kill cam, sets stagExcited
        // and clears check.
        PressFire();
        Assert.Equal(23, StatsControl.noOfArrows);
        Assert.Equal(23, PlayerPrefs.GetInt("noOfArrowss"));
        Assert.Same(target, FireButton.hit1.collider);
        Assert.True(ArcherPlays("shoot"));
        Assert.Contains(fireButton.stringSound, fireButton.audio.played);
        Assert.NotNull(GameObject.Find("KillCam(Clone)"));
        Assert.True(FireButton.stagExcited);
        Assert.False(FireButton.check);

        GameObject arrow = GameObject.Find("Arrow(Clone)");
        // Ten frames later the arrow is past z = 5 and the kill cam is gone.
        EngineHost.Step(10);
        Assert.True(arrow.transform.position.z > 5);
        Assert.Null(GameObject.Find("KillCam(Clone)"));

        // A press made while check is still false spends no arrow. check is back within a second,
        // and the next shot takes the count to 22.
        PressFire();
        Assert.Equal(23, StatsControl.noOfArrows);
        EngineHost.Run(1);
        Assert.True(FireButton.check);
        PressFire();
        Assert.Equal(22, StatsControl.noOfArrows);
    }

    [Fact]
    public void RestartDuringTheShotLeavesTheReloadedLevelReadyToShootWithTheAnimalsCalm()
    {
        BuildShot("Untagged");
        PressFire();
        // A restart in the middle of the shot reloads the registered scene 2. Two frames later
        // stagExcited is clear, and a shot from the rebuilt button leaves 23 arrows, the same as a
        // first shot.
        game.restart();
        EngineHost.Step(2);
        Assert.False(FireButton.stagExcited);
        PressFire();
        Assert.Equal(23, StatsControl.noOfArrows);
        Assert.True(ArcherPlays("shoot"));
    }

    [Fact]
    public void FireButtonDoesNotShootWithoutArrowsOrWhenDisabledAndSwingsASword()
    {
        BuildShot("Untagged");
        // With no arrows a press raycasts nothing and plays no shot. A disabled button ignores the
        // press, and with the sword selected a press swings the sword and keeps all 5 arrows.
        StatsControl.noOfArrows = 0;
        PressFire();
        Assert.Null(FireButton.hit1.collider);
        Assert.False(ArcherPlays("shoot"));

        StatsControl.noOfArrows = 5;
        fireButton.enabled = false;
        PressFire();
        Assert.Equal(5, StatsControl.noOfArrows);

        fireButton.enabled = true;
        FireButton.bowSelected = false;
        FireButton.swordSelected = true;
        PressFire();
        Assert.True(ArcherPlays("swordAttackAnim"));
        Assert.Equal(5, StatsControl.noOfArrows);
    }

    [Fact]
    public void FireButtonZoomsIn()
    {
        BuildShot("Untagged");
        // zoomin switches GameController.isSnipper on.
        fireButton.zoomin();
        Assert.True(GameController.isSnipper);
    }

    // camSet

    [Fact]
    public void KillCamSlowsTimeForACloseEnemyThenTurnsOff()
    {
        EngineHost.LoadLevel(2);
        BoxCollider enemy = new GameObject("EnemyArcher1") { tag = "EnemyArcher1" }.AddComponent<BoxCollider>();
        enemy.transform.position = new Vector3(0, 0, 10);
        // The hit is set up by hand: a raycast from the origin along +z into the EnemyArcher1
        // collider 10 units away, stored in FireButton.hit1.
        Physics.Raycast(Vector3.zero, Vector3.forward, out FireButton.hit1);
        GameObject cam = new GameObject("KillCam");
        cam.AddComponent<camSet>();
        // For that close enemy camSet sets isActive, slows time to 0.08, hides the GUI and puts
        // the cam at (0.1, 0, -0.5) locally.
        EngineHost.Step();
        Assert.True(StatsControl.isActive);
        Assert.Equal(0.08f, Time.timeScale);
        Assert.False(GameController.isGUI);
        Assert.True(cam.activeSelf);
        Assert.Equal(new Vector3(0.1f, 0, -0.5f), cam.transform.localPosition);
        // The cam is still on after 6 s and has turned itself off by 6.5 s, restoring a time scale
        // of 1 and the GUI.
        EngineHost.Run(6);
        Assert.True(cam.activeSelf);
        EngineHost.Run(0.5f);
        Assert.False(cam.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameController.isGUI);

        // A second kill cam on the same stored hit does not slow time: it leaves isActive false
        // and switches itself off.
        GameObject second = new GameObject("KillCam");
        second.AddComponent<camSet>();
        EngineHost.Step();
        Assert.False(StatsControl.isActive);
        Assert.False(second.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void KillCamSlowsTimeForAPracticeTargetOnlyInScenesNine()
    {
        // In scene 9 a target tagged small, 30 units away, still brings on the slow motion.
        EngineHost.LoadLevel(9);
        new GameObject("Target") { tag = "small" }.AddComponent<BoxCollider>().transform.position = new Vector3(0, 0, 30);
        Physics.Raycast(Vector3.zero, Vector3.forward, out FireButton.hit1);
        new GameObject("KillCam").AddComponent<camSet>();
        EngineHost.Step();
        Assert.Equal(0.08f, Time.timeScale);

        // In scene 7, with the time scale and isActive reset by hand, a new kill cam leaves time
        // at 1 and turns itself off at once.
        EngineHost.LoadLevel(7);
        Time.timeScale = 1;
        StatsControl.isActive = false;
        GameObject cam = new GameObject("KillCam");
        cam.AddComponent<camSet>();
        EngineHost.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.False(cam.activeSelf);
    }

    // Joystick with HorizontalMovementScript

    [Fact]
    public void DraggingTheRotateStickTurnsThePlayerAndThePivot()
    {
        Joystick stick = Stick("RotateStick", new Rect(1000, 0, 200, 200));
        HorizontalMovementScript move = new GameObject("Player").AddComponent<HorizontalMovementScript>();
        move.rotateJoystick = stick;
        move.cameraPivot = new GameObject("Pivot").transform;
        EngineHost.Step();
        // A finger that begins at the stick's centre gives position zero.
        EngineHost.Touch(new Touch { fingerId = 1, position = new Vector2(1100, 100), phase = TouchPhase.Began });
        EngineHost.Step();
        Assert.Equal(Vector2.zero, stick.position);
        EngineHost.Touch(new Touch { fingerId = 1, position = new Vector2(1300, 150), phase = TouchPhase.Moved });
        EngineHost.Step();
        // Moving to (1300, 150) is 200 and 50 pixels from the centre. Over the half-size of 100
        // that is (2, 0.5), and the expected (1, 0.5) shows x held at 1. That frame turns the
        // player 1° in yaw and tilts the pivot to 359.75°, which is -0.25° of pitch.
        Assert.Equal(new Vector2(1, 0.5f), stick.position);
        Assert.Equal(1f, move.transform.eulerAngles.y, 3);
        Assert.Equal(359.75f, move.cameraPivot.eulerAngles.x, 3);
        // Lifting the finger returns the stick to zero.
        EngineHost.Touch(new Touch { fingerId = 1, position = new Vector2(1300, 150), phase = TouchPhase.Ended });
        EngineHost.Step();
        Assert.Equal(Vector2.zero, stick.position);

        // The stick follows a finger according to where it began. Finger 1 began inside the area
        // and was still read at x = 1300, while finger 2 began at (100, 100), outside the area,
        // and leaves the stick at zero.
        EngineHost.Touch(new Touch { fingerId = 2, position = new Vector2(100, 100), phase = TouchPhase.Began });
        EngineHost.Step();
        EngineHost.Touch(new Touch { fingerId = 2, position = new Vector2(1300, 150), phase = TouchPhase.Moved });
        EngineHost.Step();
        Assert.Equal(Vector2.zero, stick.position);
        // Disable switches the joystick component off.
        stick.Disable();
        Assert.False(stick.enabled);
    }

    // PlayerRelativeControl

    [Fact]
    public void PlayerStartsAtTheSpawnWithItsLayersAndSetsTheWeaponHalfASecondLater()
    {
        // The sword flags and Store.x = 4 are set before the first frame runs.
        BuildPlayer(2);
        new GameObject("PlayerSpawn").transform.position = new Vector3(4, 0, 7);
        FireButton.bowSelected = false;
        FireButton.swordSelected = true;
        Store.x = 4;
        // The first frame moves the player onto PlayerSpawn and sets the clip layers, the bow-run
        // speed of 0.5 and the death clip's ClampForever.
        EngineHost.Step();
        Assert.Equal(new Vector3(4, 0, 7), control.transform.position);
        Assert.Equal(201, archer.animation["reverseShootAnim"].layer);
        Assert.Equal(42, control.horse.animation["HorseGetOnAnim"].layer);
        Assert.Equal(0.5f, archer.animation["PlayerRunBowAnim"].speed);
        Assert.Equal(WrapMode.ClampForever, control.deathAnim.wrapMode);
        // The weapon setup waits half a second: the hammer is shown and weaponCount is 0 only
        // then.
        EngineHost.Run(0.5f);
        Assert.True(game.hammer.activeSelf);
        Assert.Equal(0, Store.weaponCount);
    }

    [Fact]
    public void SceneFourKeepsTheBowWithoutTheDelayedWeaponChange()
    {
        BuildPlayer(4);
        // In scene 4, weaponCount is still 0 after a second, while bowSelected keeps the false set
        // here.
        Store.weaponCount = 3;
        FireButton.bowSelected = false;
        EngineHost.Run(1);
        Assert.Equal(0, Store.weaponCount);
        Assert.False(FireButton.bowSelected);
    }

    [Fact]
    public void MovesCrossFadeTheClipsOfTheSelectedWeaponUnlessAShotPlays()
    {
        BuildPlayer(4);
        EngineHost.Step();
        // With the bow selected, each run direction plays its bow run clip.
        control.RunForward();
        Assert.True(ArcherPlays("runPlayerWithBowForwAnim"));
        control.RunBackward();
        Assert.True(ArcherPlays("runPlayerWithBowBackAnim"));
        // While shoot is playing, RunLeft and the forward walk start nothing. Once the shot stops,
        // RunLeft plays again, and PlayerRunDiagonal plays the forward run without weapon.
        archer.animation.Play("shoot");
        control.RunLeft();
        Assert.False(ArcherPlays("runPlayerWithBowLeftAnim"));
        control.playerwalkforward();
        Assert.False(ArcherPlays("playerwalkAnim"));
        archer.animation.Stop();
        control.RunLeft();
        Assert.True(ArcherPlays("runPlayerWithBowLeftAnim"));
        control.PlayerRunDiagonal();
        Assert.True(ArcherPlays("runPlayerWithoutWeaponForwAnim"));

        // Horse moves play a horse clip and a rider clip together.
        control.RunForwardWithHorse();
        Assert.True(control.horse.animation.IsPlaying("HorseRunAnim"));
        Assert.True(ArcherPlays("PlayerRunBowAnim"));
        // With IdleHorseBowShoot playing, the horse walk starts nothing. After it stops,
        // RunLeftWithHorse plays HorseRightTurnAnim on the horse and PlayerRightTurnAnim on the
        // rider.
        archer.animation.Play("IdleHorseBowShoot", PlayMode.StopAll);
        control.horsewalkforward();
        Assert.False(control.horse.animation.IsPlaying("horsewalkAnim"));
        archer.animation.Stop();
        control.RunLeftWithHorse();
        Assert.True(control.horse.animation.IsPlaying("HorseRightTurnAnim"));
        Assert.True(ArcherPlays("PlayerRightTurnAnim"));

        // With noWeaponSelected set, RunRight plays the run clip without weapon. Adding
        // swordSelected makes RunForward play nothing on a stopped archer.
        FireButton.bowSelected = false;
        FireButton.noWeaponSelected = true;
        control.RunRight();
        Assert.True(ArcherPlays("runPlayerWithoutWeaponRightAnim"));
        FireButton.swordSelected = true;
        archer.animation.Stop();
        control.RunForward();
        Assert.False(archer.animation.isPlaying);
    }

    [Fact]
    public void FootstepsPlayAtMostEveryHalfSecond()
    {
        // MusicOn "True" lets footsteps sound.
        PlayerPrefs.SetString("MusicOn", "True");
        BuildPlayer(4);
        EngineHost.Step();
        // Two calls in the same moment give one clip, and a call half a second later gives a
        // second clip.
        control.walksound();
        control.walksound();
        Assert.Single(control.audio.played);
        EngineHost.Run(0.5f);
        control.walksound();
        Assert.Equal(2, control.audio.played.Count);
    }

    [Fact]
    public void OnGUIFormatsTheTimerAndTurnsTheHorse()
    {
        BuildPlayer(4);
        EngineHost.Step();
        // 125.5 s formats as "02:05:50": 2 minutes, 5 seconds and 50 hundredths.
        PlayerRelativeControl.myTimer = 125.5f;
        FireButton.enableHorse = true;
        control.camRotation = new Vector2(1, 0);
        EngineHost.Step();
        // textTime is private, so it is read by reflection.
        string text = (string)typeof(PlayerRelativeControl).GetField("textTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        Assert.Equal("02:05:50", text);
        Assert.True(control.horse.animation.IsPlaying("HorseRightTurnAnim"));
        // With the horse enabled, camRotation x of +1 plays the horse's right-turn clip and -1 its
        // left-turn clip. resettimer sets myTimer to 3.
        control.camRotation = new Vector2(-1, 0);
        EngineHost.Step();
        Assert.True(control.horse.animation.IsPlaying("HorseLeftTurnAnim"));
        control.resettimer();
        Assert.Equal(3, PlayerRelativeControl.myTimer);
    }

    [Fact]
    public void EnablingAndEndingTheControlSwitchTheGUIAndTheSticks()
    {
        BuildPlayer(2);
        EngineHost.Step();
        // Disabling the control hides arrow1 and clears the GUI flag. Enabling it again shows
        // weaponbtn and sets the flag.
        control.enabled = false;
        Assert.False(control.arrow1.activeSelf);
        Assert.False(GameController.isGUI);
        game.weaponbtn.SetActive(false);
        control.enabled = true;
        Assert.True(game.weaponbtn.activeSelf);
        Assert.True(GameController.isGUI);
        // OnEndGame disables the control, both sticks and the GUI.
        control.OnEndGame();
        Assert.False(control.enabled);
        Assert.False(control.moveJoystick.enabled);
        Assert.False(control.rotateJoystick.enabled);
        Assert.False(GameController.isGUI);
    }

    [Fact]
    public void HidingTheHorseHidesItsSaddleAndDeathRaisesOnDeath()
    {
        BuildPlayer(4);
        EngineHost.Step();
        // The saddle's renderer is found by its child name under the horse.
        Renderer saddle = control.horse.transform.Find("horseSaddl").renderer;
        control.HorseDelayDisappear();
        Assert.False(saddle.enabled);
        saddle.enabled = true;
        control.PlayIdleAndHideHorse();
        Assert.False(saddle.enabled);
        Assert.True(ArcherPlays("idlePlayerAnim"));
        // timeScale0 sets the static GameController.onDeath.
        control.timeScale0();
        Assert.True(GameController.onDeath);
    }

    // PlayerMove

    [Fact]
    public void IntroRidesThenDismountsAndRuns()
    {
        PlayerPrefs.SetString("SoundOn", "True");
        // The terrain sits at y = 2, which is the height the dismounted rider is expected to land
        // at.
        new GameObject("Terrain").AddComponent<Terrain>().transform.position = new Vector3(0, 2, 0);
        GameObject horse = new GameObject("Horse");
        GameObject rider = Animated("Archer", "walkHorseBow", "runHorseBow", "archerHorseGetOff", "walkBow", "runBow");
        rider.transform.parent = horse.transform;
        rider.AddComponent<AudioSource>();
        // The rider starts as a child of the horse, and the test checks the rider's clips and the
        // horse's z.
        PlayerMove move = rider.AddComponent<PlayerMove>();
        EngineHost.Wire(move);
        move.Horse = horse;
        // The horse walks by 1.1 s, setting trans1, and runs by 3.1 s, moving 0.1 along z per
        // frame.
        EngineHost.Run(1.1f);
        Assert.True(rider.animation.IsPlaying("walkHorseBow"));
        Assert.True(PlayerMove.trans1);
        EngineHost.Run(2);
        Assert.True(rider.animation.IsPlaying("runHorseBow"));
        float z = horse.transform.position.z;
        EngineHost.Step();
        Assert.Equal(z + 0.1f, horse.transform.position.z, 3);

        // Setting check makes the rider dismount: it is unparented from the horse and the jump
        // sound plays.
        move.check = true;
        EngineHost.Step();
        Assert.Null(rider.transform.parent);
        Assert.Contains(move.soundjump, rider.audio.played);
        // A second later the rider walks at the terrain height of 2. During the next second it
        // plays two footstep clips, and after one more second it runs and sets trans4.
        EngineHost.Run(1);
        Assert.True(rider.animation.IsPlaying("walkBow"));
        Assert.Equal(2, rider.transform.position.y);
        int steps = rider.audio.played.Count(c => c == move.soundWalk);
        EngineHost.Run(1);
        Assert.Equal(steps + 2, rider.audio.played.Count(c => c == move.soundWalk));
        EngineHost.Run(1);
        Assert.True(rider.animation.IsPlaying("runBow"));
        Assert.True(PlayerMove.trans4);

        // Setting SoundOn to "False" disables the rider's AudioSource on the next frame.
        PlayerPrefs.SetString("SoundOn", "False");
        EngineHost.Step();
        Assert.False(rider.audio.enabled);
    }

    // CameraPosition

    [Fact]
    public void CameraTakesTheOffsetOfTheViewAndPullsInFromAWall()
    {
        // The camera follows ArcherPlayer. Walls 15 units behind and to each side leave room at
        // first.
        new GameObject("ArcherPlayer");
        BoxCollider back = new GameObject("BackWall").AddComponent<BoxCollider>();
        back.size = new Vector3(40, 40, 1);
        back.transform.position = new Vector3(0, 0, -15);
        foreach (float side in new[] { -15f, 15f })
        {
            BoxCollider wall = new GameObject("SideWall").AddComponent<BoxCollider>();
            wall.size = new Vector3(1, 40, 40);
            wall.transform.position = new Vector3(side, 0, 0);
        }
        CameraPosition cam = new GameObject("Camera").AddComponent<CameraPosition>();
        EngineHost.Step();
        // The three expected offsets are the normal view, the sniper view and the view on
        // horseback.
        Assert.Equal(new Vector3(0.8248644f, 0.703126f, -2.907867f), cam.transform.localPosition);
        GameController.isSnipper = true;
        EngineHost.Step();
        Assert.Equal(new Vector3(0.519805f, 0.5003486f, -0.4745505f), cam.transform.localPosition);
        FireButton.enableHorse = true;
        GameController.isSnipper = false;
        EngineHost.Step();
        Assert.Equal(new Vector3(0.5969477f, 1.501606f, -3.725499f), cam.transform.localPosition);

        FireButton.enableHorse = false;
        EngineHost.Step();
        // With the back wall moved in to z = -4.5, each frame pulls the camera 0.05 forward:
        // -2.907867, then -2.857867, then -2.807867.
        back.transform.position = new Vector3(0, 0, -4.5f);
        EngineHost.Step();
        Assert.Equal(-2.857867f, cam.transform.localPosition.z, 4);
        EngineHost.Step();
        Assert.Equal(-2.807867f, cam.transform.localPosition.z, 4);

        // After the wall moves away again, the camera holds at -2.807867 through 4.9 s and is back
        // at the normal offset by 5.1 s.
        back.transform.position = new Vector3(0, 0, -15);
        EngineHost.Run(4.9f);
        Assert.Equal(-2.807867f, cam.transform.localPosition.z, 4);
        EngineHost.Run(0.2f);
        Assert.Equal(new Vector3(0.8248644f, 0.703126f, -2.907867f), cam.transform.localPosition);
    }

    // CustomCamera

    [Fact]
    public void FollowCameraKeepsItsDistanceDampsItsHeightAndZooms()
    {
        Transform target = new GameObject("Target").transform;
        GameObject camObject = new GameObject("Camera");
        Camera cam = camObject.AddComponent<Camera>();
        camObject.transform.position = new Vector3(0, 0, -10);
        CustomCamera follow = camObject.AddComponent<CustomCamera>();
        follow.target = target;
        // Starting 10 units behind an unturned target, the camera settles at height 5 within 6 s
        // and keeps z at -10.
        EngineHost.Run(6);
        Assert.Equal(5, camObject.transform.position.y, 1);
        Assert.Equal(-10, camObject.transform.position.z, 1);
        // Turning the target to 340° yaw swings the camera to positive x.
        target.eulerAngles = new Vector3(0, 340, 0);
        EngineHost.Run(1);
        Assert.True(camObject.transform.position.x > 0);
        // ZoomIn narrows the field of view to between 50 and 57 within 3 s.
        follow.ZoomIn = true;
        EngineHost.Run(3);
        Assert.True(cam.fieldOfView < 57);
        Assert.True(cam.fieldOfView > 50);

        // SecondaryView moves the camera past x = -3 while its horizontal distance from the target
        // stays 10.
        follow.SecondaryView = true;
        EngineHost.Run(2);
        Assert.True(camObject.transform.position.x < -3);
        Assert.Equal(10, new Vector2(camObject.transform.position.x, camObject.transform.position.z).magnitude, 2);
    }

    // SmoothLookAt and rotate

    [Fact]
    public void OrbitCameraTurnsWithADragAndZoomsWithAPinch()
    {
        Transform target = new GameObject("Target").transform;
        GameObject camObject = new GameObject("Camera");
        SmoothLookAt orbit = camObject.AddComponent<SmoothLookAt>();
        orbit.target = target;
        // SmoothLookAt starts 12.5 units behind the target.
        EngineHost.Step();
        Assert.Equal(new Vector3(0, 0, -12.5f), camObject.transform.position);
        // A 180-pixel drag turns the camera 2.7° in yaw in that frame, and the turn eases on to
        // 20° over a second.
        EngineHost.Touch(new Vector2(100, 100), TouchPhase.Began);
        EngineHost.Step();
        EngineHost.Touch(new Vector2(280, 100), TouchPhase.Moved);
        EngineHost.Step();
        Assert.Equal(2.7f, camObject.transform.eulerAngles.y, 2);
        EngineHost.Run(1);
        Assert.Equal(20, camObject.transform.eulerAngles.y, 2);

        // Two touches moving 20 pixels apart each are a pinch, and it brings the distance from
        // 12.5 to 10.
        EngineHost.Touch(new Touch { position = new Vector2(100, 100), deltaPosition = new Vector2(-20, 0) },
                         new Touch { position = new Vector2(300, 100), deltaPosition = new Vector2(20, 0) });
        EngineHost.Step();
        Assert.Equal(10, Vector3.Distance(camObject.transform.position, target.position), 3);

        // A camera already pitched to 340° keeps that pitch when the orbit starts.
        GameObject pitched = new GameObject("Pitched");
        pitched.transform.eulerAngles = new Vector3(340, 0, 0);
        pitched.AddComponent<SmoothLookAt>().target = target;
        EngineHost.Step();
        Assert.Equal(340, pitched.transform.eulerAngles.x, 2);
    }

    [Fact]
    public void RotateCameraTurnsByTheDragAndDrifts()
    {
        Transform target = new GameObject("Target").transform;
        GameObject camObject = new GameObject("Camera");
        rotate orbit = camObject.AddComponent<rotate>();
        orbit.target = target;
        // The rotate camera starts at 359° of yaw.
        EngineHost.Step();
        Assert.Equal(359, camObject.transform.eulerAngles.y, 2);
        // A drag delta of 40 pixels turns it to 18° in one frame. It stays 12.5 units from a point
        // raised 0.5 above the target along the camera's own up.
        EngineHost.Touch(new Touch { position = new Vector2(100, 100), deltaPosition = new Vector2(40, 0), phase = TouchPhase.Began });
        EngineHost.Step();
        Assert.Equal(18, camObject.transform.eulerAngles.y, 2);
        Assert.Equal(12.5f, Vector3.Distance(camObject.transform.position, target.position + camObject.transform.rotation * new Vector3(0, 0.5f, 0)), 3);
        // After the finger lifts, the turn drifts on to 20° over two frames.
        EngineHost.Touch(new Touch { position = new Vector2(200, 100), phase = TouchPhase.Ended });
        EngineHost.Step();
        EngineHost.Step();
        Assert.Equal(20, camObject.transform.eulerAngles.y, 2);
    }

    // Handlerjs with SmoothLookAttt, Handlerjs1 with SmoothLookAttt1

    [Fact]
    public void ANewWaveStopsThePlayerTurnsItToItsPointAndTheCrouchBringsItBack()
    {
        BuildPlayer(2);
        GameObject point = new GameObject("SecondPoint");
        point.transform.position = new Vector3(10, 0, 0);
        SmoothLookAttt look = control.gameObject.AddComponent<SmoothLookAttt>();
        EngineHost.Wire(look);
        look.SecondPoint = point;
        GameObject fireBtn = new GameObject("_FireButton");
        FireButton button = fireBtn.AddComponent<FireButton>();
        GameObject saddle = Animated("horseSaddle", "horseGetOn");
        Handlerjs handler = new GameObject("Handler").AddComponent<Handlerjs>();
        handler.player = control.gameObject;
        handler.fireBtn = fireBtn;
        // waveis 1 starts a wave. The handler sets isPoint2 and disables the control at once, and
        // the fire button by 0.1 s.
        PlayerPrefs.SetInt("waveis", 1);
        EngineHost.Step();
        Assert.True(SmoothLookAttt.isPoint2);
        Assert.False(control.enabled);
        // The look script turns the player toward SecondPoint at (10, 0, 0), which is yaw 90, and
        // has switched itself off by 2.1 s.
        EngineHost.Run(0.1f);
        Assert.False(button.enabled);
        EngineHost.Run(1);
        Assert.Equal(90, control.transform.eulerAngles.y, 0);
        EngineHost.Run(1);
        Assert.False(look.enabled);

        // A crouch clip past 0.6 of its length turns check, the control, the fire button and the
        // look script back on, and the look script is off again after 2.1 s.
        FireButton.check = false;
        archer.animation.Play("archerCrouch_Take 001");
        archer.animation["archerCrouch_Take 001"].normalizedTime = 0.6f;
        EngineHost.Step();
        Assert.True(FireButton.check);
        Assert.True(control.enabled);
        Assert.True(button.enabled);
        Assert.True(look.enabled);
        EngineHost.Run(2.1f);
        Assert.False(look.enabled);
    }

    [Fact]
    public void TenPointWavesTurnToTheirPointAndLookForHalfASecond()
    {
        BuildPlayer(7);
        GameObject point = new GameObject("sixPoint");
        point.transform.position = new Vector3(0, 0, -10);
        SmoothLookAttt1 look = control.gameObject.AddComponent<SmoothLookAttt1>();
        EngineHost.Wire(look);
        look.sixPoint = point;
        GameObject fireBtn = new GameObject("_FireButton");
        FireButton button = fireBtn.AddComponent<FireButton>();
        Handlerjs1 handler = new GameObject("Handler").AddComponent<Handlerjs1>();
        handler.player = control.gameObject;
        handler.fireBtn = fireBtn;
        // In scene 7, waveis 5 makes the second handler set isPoint6 and disable the fire button
        // and the control at once. The look script is on at 0.3 s and off by 0.6 s.
        PlayerPrefs.SetInt("waveis", 5);
        EngineHost.Step();
        Assert.True(SmoothLookAttt1.isPoint6);
        Assert.False(button.enabled);
        Assert.False(control.enabled);
        EngineHost.Run(0.3f);
        Assert.True(look.enabled);
        EngineHost.Run(0.3f);
        Assert.False(look.enabled);

        // The crouch again turns the look script, button and control back on. After 0.5 s the look
        // script is off, with the player facing sixPoint at (0, 0, -10), which is yaw 180.
        archer.animation.Play("archerCrouch_Take 001");
        archer.animation["archerCrouch_Take 001"].normalizedTime = 0.6f;
        EngineHost.Step();
        Assert.True(look.enabled);
        Assert.True(button.enabled);
        Assert.True(control.enabled);
        EngineHost.Run(0.5f);
        Assert.False(look.enabled);
        Assert.Equal(180, control.transform.eulerAngles.y, 0);
    }

    // horsePlayerAnimSet

    [Fact]
    public void RiderFollowsTheHorsesClip()
    {
        // The rider's clips are the ones horsePlayerAnimSet sets to match the horse's clip.
        GameObject horse = Animated("horseSaddle", "horseRun", "horseGetOn");
        GameObject rider = Animated("ArcherPlayer", "archerRunHorseBow_Take 001", "IdleHorseBowShoot");
        new GameObject("RiderSync").AddComponent<horsePlayerAnimSet>();
        // horseGetOn on the horse gives IdleHorseBowShoot on the rider. horseRun gives the
        // bow-riding run clip and stops the idle.
        horse.animation.Play("horseGetOn");
        EngineHost.Step();
        Assert.True(rider.animation.IsPlaying("IdleHorseBowShoot"));
        horse.animation.Play("horseRun");
        EngineHost.Step();
        Assert.True(rider.animation.IsPlaying("archerRunHorseBow_Take 001"));
        Assert.False(rider.animation.IsPlaying("IdleHorseBowShoot"));
    }

    // PlayerSword

    static GameObject Enemy(string name, string tag, Vector3 position, params string[] clips)
    {
        // The collider and rigidbody let the sword's trigger meet the enemy, and give the death
        // code a collider to disable and a body to constrain.
        GameObject enemy = Animated(name, clips);
        enemy.tag = tag;
        enemy.AddComponent<CapsuleCollider>();
        enemy.AddComponent<Rigidbody>();
        enemy.transform.position = position;
        return enemy;
    }

    [Fact]
    public void SwordKillsAnArcherAndCountsTheKill()
    {
        PlayerSword sword = Make<PlayerSword>("Sword");
        sword.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        // The enemy starts at x 10 and is moved onto the sword between frames, so the trigger
        // meets it.
        GameObject enemy = Enemy("EnemyArcher1", "EnemyArcher1", new Vector3(10, 0, 0), "ARCH_Dying");
        EngineHost.Step();
        enemy.transform.position = Vector3.zero;
        EngineHost.Step();
        Assert.True(enemy.animation.IsPlaying("ARCH_Dying"));
        Assert.False(enemy.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(RigidbodyConstraints.FreezePositionY, enemy.rigidbody.constraints);
        Assert.Equal(1, StatsControl.noOfEnemies);
        Assert.Equal(100, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal("Alive", PlayerPrefs.GetString("ArcherEnemyDeath"));
        EngineHost.Run(3.1f);
        Assert.True(enemy == null);
    }

    [Fact]
    public void OnlyTheSkullOrMaceWoundsTheSpiderUntilItDies()
    {
        // SpiderHealth starts at 2 and each weapon enters and leaves the spider once. It ends at
        // 0, the spider plays its death clip and loses its collider, and Dog reads "no".
        lastFight.SpiderHealth = 2;
        PlayerSword sword = Make<PlayerSword>("Sword");
        sword.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        GameObject spider = null;
        EngineHost.Build(() =>
        {
            spider = Enemy("Spider", "spider", new Vector3(10, 0, 0), "deathAggressive");
            // The spider carries an ArcherEnemyAI that is switched off.
            spider.AddComponent<ArcherEnemyAI>().enabled = false;
        });
        EngineHost.Step();
        foreach (string weapon in new[] { "katana", "mace", "skull" })
        {
            sword.tag = weapon;
            spider.transform.position = Vector3.zero;
            EngineHost.Step();
            spider.transform.position = new Vector3(10, 0, 0);
            EngineHost.Step();
        }
        Assert.Equal(0, lastFight.SpiderHealth);
        Assert.Equal("no", PlayerPrefs.GetString("Dog"));
        Assert.True(spider.animation.IsPlaying("deathAggressive"));
        Assert.False(spider.GetComponent<CapsuleCollider>().enabled);
    }

    // EnemyProjectile and ProjectileEnable

    EnemyProjectile Projectile(Vector3 position)
    {
        // The enemy arrow gets a body, a half-unit collider, a renderer and audio, which a hit
        // uses to hide the arrow, disable the collider and play sounds.
        GameObject arrow = new GameObject("EnemyArrow");
        arrow.transform.position = position;
        arrow.AddComponent<Rigidbody>();
        arrow.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        arrow.AddComponent<MeshRenderer>();
        arrow.AddComponent<AudioSource>();
        EnemyProjectile projectile = arrow.AddComponent<EnemyProjectile>();
        EngineHost.Wire(projectile);
        return projectile;
    }

    [Fact]
    public void EnemyArrowHitsThePlayerAndReArmsTheShotLater()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        // MAX_HEALTH is raised to 1000 before the arrow is fired.
        GameController.MAX_HEALTH = 1000;
        GameObject player = Animated("ArcherPlayer", "shoot");
        player.AddComponent<BoxCollider>();
        player.transform.position = new Vector3(-5, 0, 0);
        new GameObject("_FireButton").AddComponent<FireButton>();
        FireButton.check = false;
        EnemyProjectile projectile = Projectile(Vector3.zero);
        // The arrow from the origin reaches the player at x = -5 within 0.3 s. It sets isSnipper,
        // getHit and playerHit, hides itself, plays two clips and spawns blood.
        EngineHost.Run(0.3f);
        Assert.True(GameController.isSnipper);
        Assert.True(GameController.getHit);
        Assert.True(EnemyProjectile.playerHit);
        Assert.False(projectile.renderer.enabled);
        Assert.Equal(2, projectile.audio.played.Count);
        Assert.NotNull(GameObject.Find("bloodPrefab(Clone)"));
        // A second later check is back and both hit flags are clear. The arrow object still
        // exists, and it is destroyed within three more seconds.
        EngineHost.Run(1);
        Assert.True(FireButton.check);
        Assert.False(GameController.getHit);
        Assert.False(EnemyProjectile.playerHit);
        Assert.True(projectile != null);
        EngineHost.Run(3);
        Assert.True(projectile == null);
    }

    [Fact]
    public void EnemyArrowFliesAlongLocalMinusXAndHidesOnAnythingElse()
    {
        BoxCollider wall = new GameObject("Wall").AddComponent<BoxCollider>();
        wall.transform.position = new Vector3(-8, 0, 0);
        EnemyProjectile projectile = Projectile(Vector3.zero);
        // With no rotation the arrow moves along -x, reaching -2.7 after five frames.
        EngineHost.Step(5);
        Assert.Equal(-27 * 0.1f, projectile.transform.position.x, 3);
        // Hitting the untagged wall at x -8 hides the arrow and disables its collider without
        // setting getHit.
        EngineHost.Run(0.3f);
        Assert.False(projectile.renderer.enabled);
        Assert.False(projectile.collider.enabled);
        Assert.False(GameController.getHit);
    }

    [Fact]
    public void ProjectileEnableSwitchesTheArrowOffOnACubeAndBackOnTwoSecondsLater()
    {
        EnemyProjectile projectile = Projectile(new Vector3(50, 0, 0));
        ProjectileEnable enable = new GameObject("Catcher").AddComponent<ProjectileEnable>();
        // The arrow waits at x 50, out of the way, while the catcher's trigger is tested.
        enable.projectileScript = projectile;
        enable.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        // The cube, tagged cube, is moved from y 20 into the catcher's trigger. That disables the
        // arrow's script, which is back on after 2 s.
        GameObject cube = new GameObject("Cube") { tag = "cube" };
        cube.AddComponent<BoxCollider>().transform.position = new Vector3(0, 20, 0);
        EngineHost.Step();
        cube.transform.position = Vector3.zero;
        EngineHost.Step();
        Assert.False(projectile.enabled);
        EngineHost.Run(2);
        Assert.True(projectile.enabled);
    }

    // swordHit and instaBlood

    [Fact]
    public void SwordHitReArmsTheShotAndBloodSpawnsEarlyInTheHitClip()
    {
        GameObject player = Animated("ArcherPlayer", "shoot", "hit1", "die1");
        player.animation["shoot"].speed = 0.2f;
        swordHit hit = Make<swordHit>("SwordHit");
        swordHit.playerHi = true;
        FireButton.check = false;
        FireButton.isSpeedOne = false;
        // playerHitFalse sets check and isSpeedOne, puts the shoot clip back to speed 1 from 0.2,
        // and clears playerHi.
        hit.playerHitFalse();
        Assert.True(FireButton.check);
        Assert.True(FireButton.isSpeedOne);
        Assert.Equal(1, player.animation["shoot"].speed);
        Assert.False(swordHit.playerHi);

        // instaBlood spawns nothing while hit1 is not playing. At 3% through hit1 it spawns
        // bloodPrefab, which is gone again 1.1 s later.
        instaBlood blood = Make<instaBlood>("Blood");
        EngineHost.Step();
        Assert.Null(GameObject.Find("bloodPrefab(Clone)"));
        player.animation.Play("hit1");
        player.animation["hit1"].normalizedTime = 0.03f;
        EngineHost.Step();
        Assert.NotNull(GameObject.Find("bloodPrefab(Clone)"));
        EngineHost.Run(1.1f);
        Assert.Null(GameObject.Find("bloodPrefab(Clone)"));
    }
}
