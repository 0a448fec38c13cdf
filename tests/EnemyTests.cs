/*
 * Tests the enemy and animal behaviours by assembling each enemy from animated game objects,
 * wiring it with EngineHost and letting the host run frames and seconds. Ground must run before
 * Archer or Melee, since it places the terrain and creates the player object whose transform both
 * helpers read. The level loaded through EngineHost.LoadLevel selects variant behaviour, so
 * several setups are repeated under different scenes and their results compared. The wave tests
 * drive the wave manager by destroying each wave's enemy capsules and reading the "waveis"
 * PlayerPrefs counter and GameController's static flags, while fired arrows are counted by their
 * "enemyArrow" tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Archer and melee enemies, their patrols, the animals and the waves.</summary>
public class EnemyTests : SceneTest
{
    /// <summary>
    /// Set by Ground; the helpers and many tests read it, so it is null until Ground has run.
    /// </summary>
    GameObject player;

    void Ground(float height)
    {
        new GameObject("Terrain").AddComponent<Terrain>().transform.position = new Vector3(0, height, 0);
        player = new GameObject("ArcherPlayer");
    }

    static GameObject[] EnemyArrows() { return GameObject.FindGameObjectsWithTag("enemyArrow"); }

    // ArcherEnemyAI

    ArcherEnemyAI Archer(Vector3 position)
    {
        GameObject arrowPrefab = EngineHost.Prefab("EnemyArrow");
        // Tagging the prefab makes each arrow spawned from it visible to EnemyArrows.
        arrowPrefab.tag = "enemyArrow";
        GameObject enemy = Animated("EnemyArcher1", "moveAnim", "attackAnim1", "attackAnim2", "attackAnim3", "idleAnim", "ARCH_Dying", "hit1");
        enemy.transform.position = position;
        enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<AudioSource>();
        ArcherEnemyAI ai = enemy.AddComponent<ArcherEnemyAI>();
        ai.arrowEnemyPrefab = arrowPrefab;
        ai.model = enemy.transform;
        ai.enemyForDist = enemy.transform;
        ai.playerForDist = player.transform;
        ai.arrows = new Transform[0];
        // Wire runs before the next two lines because they use arrowEnemyhand and arrowEnemy,
        // which this helper never assigns; the hand gets a MeshRenderer so the tests can watch it
        // show and hide.
        EngineHost.Wire(ai);
        ai.arrowEnemyhand.AddComponent<MeshRenderer>();
        ai.arrowEnemy.transform.parent = enemy.transform;
        return ai;
    }

    [Fact]
    public void ArcherWaitsFrozenUntilThePlayerComesNearThenWalksToIt()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        EngineHost.LoadLevel(2);
        Ground(-61.55f);
        player.transform.position = new Vector3(0, 0, 40);
        ArcherEnemyAI ai = Archer(Vector3.zero);
        // With the player 40 units away the archer stays put and fully frozen for five frames;
        // once the player is at 20, one frame moves it 0.1 along z, keeping y at 0 over terrain at
        // -61.55.
        EngineHost.Step(5);
        Assert.Equal(Vector3.zero, ai.transform.position);
        Assert.Equal(RigidbodyConstraints.FreezeAll, ai.rigidbody.constraints);

        player.transform.position = new Vector3(0, 0, 20);
        EngineHost.Step();
        Assert.Equal(0.1f, ai.transform.position.z, 3);
        Assert.Equal(0, ai.transform.position.y, 3);
        Assert.True(ai.animation.IsPlaying("moveAnim"));
        // After 0.98 seconds more it has walked to z = 5.0 and played the walk sound three times
        // without shooting.
        EngineHost.Run(0.98f);
        Assert.Equal(5.0f, ai.transform.position.z, 2);
        Assert.Equal(3, ai.audio.played.Count(c => c == ai.walkSound));
        Assert.Empty(EnemyArrows());
    }

    [Fact]
    public void ArcherInSceneSevenWalksAtItsOwnHeightAndIsNotFrozen()
    {
        EngineHost.LoadLevel(7);
        Ground(-61.55f);
        player.transform.position = new Vector3(0, 3, 40);
        ArcherEnemyAI ai = Archer(new Vector3(0, 3, 0));
        EngineHost.Step();
        // In scene 7 the rigidbody is not frozen, and the walk keeps the archer's own height of 3.
        Assert.Equal(RigidbodyConstraints.None, ai.rigidbody.constraints);
        player.transform.position = new Vector3(0, 3, 20);
        EngineHost.Step();
        Assert.Equal(3, ai.transform.position.y, 3);
        Assert.Equal(0.1f, ai.transform.position.z, 3);
    }

    [Fact]
    public void ArcherInRangeShootsOneArrowPerCycleAtMostEveryOneAndAHalfSeconds()
    {
        EngineHost.LoadLevel(2);
        Ground(-61.55f);
        player.transform.position = new Vector3(0, 0, 4);
        ArcherEnemyAI ai = Archer(Vector3.zero);
        Renderer hand = ai.arrowEnemyhand.renderer;
        // At 4 units the archer attacks on the first frame with the held arrow shown; the first
        // spawned arrow hides it and takes the held arrow's exact rotation.
        EngineHost.Step();
        Assert.True(ai.animation.IsPlaying("attackAnim1"));
        Assert.True(hand.enabled);
        while (EnemyArrows().Length == 0)
            EngineHost.Step();
        Assert.False(hand.enabled);
        Assert.Equal(ai.arrowEnemy.transform.rotation, EnemyArrows()[0].transform.rotation);
        // Eight frames later the attack clip has restarted, below normalized time 0.2, and the
        // held arrow shows again, yet 1.3 seconds on there is still only one arrow.
        EngineHost.Step(8);
        Assert.True(ai.animation["attackAnim1"].normalizedTime < 0.2f);
        Assert.True(hand.enabled);
        EngineHost.Run(1.3f);
        Assert.Single(EnemyArrows());
        while (EnemyArrows().Length == 1)
            EngineHost.Step();
        // The second shot is expected at the held arrow's rotation turned 3 degrees about up.
        Quaternion turned = ai.arrowEnemy.transform.rotation * Quaternion.AngleAxis(3, Vector3.up);
        Assert.Contains(EnemyArrows(), a => a.transform.rotation == turned);
    }

    [Fact]
    public void ArcherDeathClipPlaysTheDeathSoundOnceAndItsCameraSwapsWithTheMainOne()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        EngineHost.LoadLevel(2);
        Ground(-61.55f);
        player.transform.position = new Vector3(0, 0, 40);
        ArcherEnemyAI ai = Archer(Vector3.zero);
        ai.animation["ARCH_Dying"].wrapMode = WrapMode.ClampForever;
        ai.animation.Play("ARCH_Dying");
        // Over five frames of the dying clip, clamped to hold its last pose, the death sound plays
        // exactly once.
        EngineHost.Step(5);
        Assert.Single(ai.audio.played, c => c == ai.deathSound);

        // EnemyCamera swaps to the archer's own camera and hides the main camera and fire button;
        // CameraChange swaps back, with the fake horse archer hidden afterwards.
        ai.EnemyCamera();
        Assert.True(ai.mycamera.activeSelf);
        Assert.False(ai.mainCamera.activeSelf);
        Assert.False(ai.fireButton.activeSelf);
        ai.CameraChange();
        Assert.False(ai.mycamera.activeSelf);
        Assert.True(ai.mainCamera.activeSelf);
        Assert.True(ai.fireButton.activeSelf);
        Assert.False(ai.fakeArcherHorse.activeSelf);
    }

    // Arrow

    [Fact]
    public void HeldArrowHidesAndOneArrowIsMadeEachAttackCycle()
    {
        GameObject archer = Animated("Archer", "attack");
        // With the attack looping, 43 frames in the held arrow still shows and nothing is fired;
        // by 45 one arrow is out and the held one hidden, by 52 it shows again, and one more
        // second brings the second arrow.
        archer.animation["attack"].wrapMode = WrapMode.Loop;
        Arrow arrow = archer.AddComponent<Arrow>();
        arrow.arrowEnemyPrefab = EngineHost.Prefab("EnemyArrow");
        arrow.arrowEnemyPrefab.tag = "enemyArrow";
        EngineHost.Wire(arrow);
        arrow.arrow.AddComponent<MeshRenderer>();
        archer.animation.Play("attack");
        EngineHost.Step(43);
        Assert.True(arrow.arrow.renderer.enabled);
        Assert.Empty(EnemyArrows());
        EngineHost.Step(2);
        Assert.False(arrow.arrow.renderer.enabled);
        Assert.Single(EnemyArrows());
        EngineHost.Step(7);
        Assert.Single(EnemyArrows());
        Assert.True(arrow.arrow.renderer.enabled);
        EngineHost.Run(1);
        Assert.Equal(2, EnemyArrows().Length);
    }

    // EnemyNormal10, 11, 12 with PatrolToplayer

    T Melee<T>(string name, Vector3 position, params string[] clips) where T : MonoBehaviour
    {
        GameObject enemy = Animated(name, clips.Concat(new[] { "patrolRunAnimation", "fly", "fly_attack", "ARCH_Dying" }).ToArray());
        enemy.transform.position = position;
        enemy.AddComponent<AudioSource>();
        // The patrol is added, wired and aimed at the player before the melee component goes on,
        // and the tests later reach it through GetComponent.
        PatrolToplayer patrol = enemy.AddComponent<PatrolToplayer>();
        EngineHost.Wire(patrol);
        patrol.patrolPoints = new[] { player.transform };
        T melee = enemy.AddComponent<T>();
        EngineHost.Wire(melee);
        return melee;
    }

    [Fact]
    public void MeleeEnemyChasesThenStopsAndAttacksOnce()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        EngineHost.LoadLevel(2);
        Ground(0);
        player.transform.position = new Vector3(0, 0, 10);
        EnemyNormal10 enemy = Melee<EnemyNormal10>("Ox", Vector3.zero, "runWeapon", "2HitComboSpecialWeapon");
        // Chasing shows as the patrol on, runWeapon playing and one sound; by four seconds the ox
        // has stopped beyond z = 7.5 of the player's 10, turned the patrol off and started its
        // combo at speed 0.75.
        EngineHost.Step();
        Assert.True(enemy.GetComponent<PatrolToplayer>().enabled);
        Assert.True(enemy.animation.IsPlaying("runWeapon"));
        Assert.Single(enemy.audio.played);
        EngineHost.Run(4);
        Assert.False(enemy.GetComponent<PatrolToplayer>().enabled);
        Assert.True(EnemyNormal10.isTrigger);
        Assert.True(enemy.animation.IsPlaying("2HitComboSpecialWeapon"));
        Assert.Equal(0.75f, enemy.animation["2HitComboSpecialWeapon"].speed);
        Assert.True(enemy.transform.position.z > 7.5f);
        // The combo is over 2.4 seconds later with a second sound, and three more seconds bring no
        // new combo.
        EngineHost.Run(2.4f);
        Assert.False(enemy.animation.IsPlaying("2HitComboSpecialWeapon"));
        Assert.Equal(2, enemy.audio.played.Count);
        EngineHost.Run(3);
        Assert.False(enemy.animation.IsPlaying("2HitComboSpecialWeapon"));
    }

    [Fact]
    public void InSceneFiveTheOxChasesOnlyWithinItsCheckDistanceAndShowsItsTip()
    {
        EngineHost.LoadLevel(5);
        Ground(0);
        player.transform.position = new Vector3(0, 0, 30);
        EnemyNormal10 enemy = Melee<EnemyNormal10>("Ox", Vector3.zero, "runWeapon", "2HitComboSpecialWeapon");
        // In scene 5 the ox tag with distCheck 20 gates the chase: the player at 30 units leaves
        // the patrol off, at 15 turns it on.
        enemy.tag = "ox";
        enemy.distCheck = 20;
        PatrolToplayer patrol = enemy.GetComponent<PatrolToplayer>();
        patrol.enabled = false;
        EngineHost.Step();
        Assert.False(patrol.enabled);
        player.transform.position = new Vector3(0, 0, 15);
        EngineHost.Step();
        Assert.True(patrol.enabled);
        // The tip appears within two seconds of the chase; forced on again, it is hidden within
        // three.
        EngineHost.Run(2);
        Assert.True(enemy.tip.activeSelf);
        enemy.tip.SetActive(true);
        EngineHost.Run(3);
        Assert.False(enemy.tip.activeSelf);
    }

    [Fact]
    public void TheDragonRunsTheSlowMotionCameraIntro()
    {
        EngineHost.LoadLevel(2);
        Ground(0);
        player.transform.position = new Vector3(0, 0, 30);
        // With this enemy name and camera name the intro runs: the GUI flag goes off, by 0.2
        // seconds time runs at 0.2 with the intro camera on, and by 6.3 seconds the camera is
        // destroyed, time is back to 1 and the GUI flag is on again.
        EnemyNormal10 enemy = Melee<EnemyNormal10>("DRAGONIDE4", Vector3.zero, "runWeapon", "2HitComboSpecialWeapon");
        enemy.myCam.name = "SwordmanCam";
        enemy.myCam.SetActive(false);
        EngineHost.Step();
        Assert.False(GameController.isGUI);
        EngineHost.Run(0.2f);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(enemy.myCam.activeSelf);
        EngineHost.Run(6.1f);
        Assert.True(enemy.myCam == null);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameController.isGUI);
    }

    [Fact]
    public void SwordsmanChasesOnlyInSceneThreeWithinEighteenUnits()
    {
        EngineHost.LoadLevel(3);
        Ground(0);
        player.transform.position = new Vector3(0, 0, 25);
        EnemyNormal11 enemy = Melee<EnemyNormal11>("Swordsman", Vector3.zero, "ARCH_Run", "ARCH_thrust");
        PatrolToplayer patrol = enemy.GetComponent<PatrolToplayer>();
        patrol.enabled = false;
        EngineHost.Step();
        Assert.False(patrol.enabled);
        // In scene 3 the camera stays on and no intro runs; moving the player from 25 to 10 units
        // starts the chase with the run clip at 1.3, after 4.5 seconds it stops to thrust, and the
        // thrust is over within 1.1 seconds.
        Assert.True(enemy.myCam.activeSelf);
        player.transform.position = new Vector3(0, 0, 10);
        EngineHost.Step();
        Assert.True(patrol.enabled);
        Assert.Equal(1.3f, enemy.animation["ARCH_Run"].speed);
        EngineHost.Run(4.5f);
        Assert.False(patrol.enabled);
        Assert.True(enemy.animation.IsPlaying("ARCH_thrust"));
        EngineHost.Run(1.1f);
        Assert.False(enemy.animation.IsPlaying("ARCH_thrust"));
    }

    [Fact]
    public void SwordsmanOutsideScenesThreeAndElevenRunsTheIntro()
    {
        EngineHost.LoadLevel(2);
        Ground(0);
        player.transform.position = new Vector3(0, 0, 10);
        EnemyNormal11 enemy = Melee<EnemyNormal11>("Swordsman", Vector3.zero, "ARCH_Run", "ARCH_thrust");
        PatrolToplayer patrol = enemy.GetComponent<PatrolToplayer>();
        patrol.enabled = false;
        enemy.myCam.SetActive(false);
        // In scene 2, two frames bring the intro camera on and time to 0.2 while the patrol stays
        // off though the player is only 10 units away; about 6.1 seconds later the camera is gone
        // and time is back to 1.
        EngineHost.Step(2);
        Assert.True(enemy.myCam.activeSelf);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.False(patrol.enabled);
        EngineHost.Run(6.1f);
        Assert.True(enemy.myCam == null);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SkeletonChasesWithinItsDistanceAndCallsEveryFiveSeconds()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        EngineHost.LoadLevel(2);
        Ground(0);
        player.transform.position = new Vector3(0, 0, 12);
        EnemyNormal12 enemy = Melee<EnemyNormal12>("Skeleton", Vector3.zero, "run_normal", "attack_1_2handed");
        enemy.dist1 = 10;
        PatrolToplayer patrol = enemy.GetComponent<PatrolToplayer>();
        patrol.enabled = false;
        // Beyond dist1 = 10 the skeleton does not chase but calls once on its first frame; at 9
        // units it chases, attacks by four seconds at speed 0.7, and its second call has come by 4
        // + 1.1 = 5.1 seconds.
        EngineHost.Step();
        Assert.False(patrol.enabled);
        Assert.Single(enemy.audio.played);
        player.transform.position = new Vector3(0, 0, 9);
        EngineHost.Step();
        Assert.True(patrol.enabled);
        EngineHost.Run(4);
        Assert.True(enemy.animation.IsPlaying("attack_1_2handed"));
        Assert.Equal(0.7f, enemy.animation["attack_1_2handed"].speed);
        EngineHost.Run(1.1f);
        Assert.False(enemy.animation.IsPlaying("attack_1_2handed"));
        Assert.Equal(2, enemy.audio.played.Count);
    }

    // PatrolToplayer

    [Fact]
    public void PatrolWalksItsPointsWaitsAndWrapsOnTheTerrain()
    {
        Ground(1);
        GameObject walker = Animated("Walker", "patrolRunAnimation", "fly", "fly_attack");
        PatrolToplayer patrol = walker.AddComponent<PatrolToplayer>();
        EngineHost.Wire(patrol);
        Transform a = new GameObject("A").transform, b = new GameObject("B").transform;
        a.position = new Vector3(0, 1, 4);
        b.position = new Vector3(4, 1, 4);
        patrol.patrolPoints = new[] { a, b };
        patrol.delayAtPatrolPointMin = 2;
        patrol.delayAtPatrolPointMax = 2;
        // Terrain at height 1 keeps y at 1; the first frame covers 0.04 of the 4 units to A, with
        // the run clip on layer 10.
        EngineHost.Step();
        Assert.Equal(0.04f, walker.transform.position.z, 2);
        Assert.Equal(1, walker.transform.position.y);
        Assert.Equal(10, walker.animation["patrolRunAnimation"].layer);
        // Near A the walker waits the fixed two seconds without moving, its fly clip on layer 11;
        // it then passes x = 2 on the way to B, and three seconds later is below x = 3.9, back on
        // its way toward A.
        EngineHost.Run(1.8f);
        Vector3 waiting = walker.transform.position;
        Assert.True(Vector3.Distance(waiting, new Vector3(0, 1, 4)) < 1.2f);
        EngineHost.Run(0.5f);
        Assert.Equal(waiting, walker.transform.position);
        Assert.Equal(11, walker.animation["fly"].layer);
        EngineHost.Run(3);
        Assert.True(walker.transform.position.x > 2);
        EngineHost.Run(3);
        Assert.True(walker.transform.position.x < 3.9f);
    }

    // PatrolBehaviorJs

    [Fact]
    public void NavPatrolGoesToARandomDestinationAndIdlesOnArrival()
    {
        GameObject walker = null;
        PatrolBehaviorJs patrol = null;
        Transform point = new GameObject("Point").transform, other = new GameObject("Other").transform;
        point.position = new Vector3(0, 0, 3.5f);
        other.position = new Vector3(0, 0, -3.5f);
        EngineHost.Build(() =>
        {
            walker = Animated("Deer", "runAnim", "graze", "rest");
            walker.AddComponent<NavMeshAgent>();
            patrol = walker.AddComponent<PatrolBehaviorJs>();
            EngineHost.Wire(patrol);
            patrol.navAgent = walker.GetComponent<NavMeshAgent>();
            patrol.AllDestinations = new[] { point };
            patrol.StaticAnimations = new[] { new AnimationClip { name = "graze" }, new AnimationClip { name = "rest" } };
        });
        // Two frames pick the only destination, 3.5 units ahead, and start the run; within a
        // second the agent arrives, leaves destination selection and plays one of the two idle
        // clips.
        EngineHost.Step(2);
        Assert.Same(point, patrol.currentDest);
        Assert.True(walker.animation.IsPlaying("runAnim"));
        EngineHost.Run(1);
        Assert.False(patrol.getInDestSelection);
        Assert.False(walker.animation.IsPlaying("runAnim"));
        Assert.True(walker.animation.IsPlaying("graze") || walker.animation.IsPlaying("rest"));
        Vector3 stopped = walker.transform.position;
        // It stays put through 2.5 seconds of idling with SelectFirstDest still pending; a
        // destination behind it swapped in now is the one chosen within seven seconds.
        EngineHost.Run(2.5f);
        Assert.Equal(stopped, walker.transform.position);
        Assert.True(patrol.IsInvoking("SelectFirstDest"));

        patrol.AllDestinations = new[] { other };
        EngineHost.Run(7);
        Assert.Same(other, patrol.currentDest);
        Assert.True(walker.transform.position.z < 0);
    }

    // SwitchScript

    [Fact]
    public void ArcherAlternatesBetweenPatrolAndAttackUntilItDies()
    {
        EngineHost.LoadLevel(2);
        Ground(-61.55f);
        // With the player 100 units away SwitchScript hands control back and forth: the patrol
        // alone is on at 1.05 seconds, the archer AI alone at 5.05, and the patrol again at 13.05.
        player.transform.position = new Vector3(0, 0, 100);
        ArcherEnemyAI ai = null;
        PatrolToplayer patrol = null;
        SwitchScript switcher = null;
        EngineHost.Build(() =>
        {
            ai = Archer(Vector3.zero);
            ai.animation.AddClip(new AnimationClip { name = "ARCH_Run" });
            ai.animation.AddClip(new AnimationClip { name = "patrolRunAnimation" });
            ai.animation.AddClip(new AnimationClip { name = "fly" });
            ai.animation.AddClip(new AnimationClip { name = "fly_attack" });
            patrol = ai.gameObject.AddComponent<PatrolToplayer>();
            EngineHost.Wire(patrol);
            patrol.patrolPoints = new[] { player.transform };
            switcher = ai.gameObject.AddComponent<SwitchScript>();
            switcher.ArcherEnemy = ai.gameObject;
        });
        EngineHost.Run(1.05f);
        Assert.True(patrol.enabled);
        Assert.False(ai.enabled);
        EngineHost.Run(4);
        Assert.False(patrol.enabled);
        Assert.True(ai.enabled);
        EngineHost.Run(8);
        Assert.True(patrol.enabled);
        Assert.False(ai.enabled);
        // Once the archer plays its death clip, the patrol is left on and no further ScriptSwitch
        // is scheduled.
        ai.animation["ARCH_Dying"].wrapMode = WrapMode.ClampForever;
        ai.animation.Play("ARCH_Dying", PlayMode.StopAll);
        EngineHost.Run(5);
        Assert.True(patrol.enabled);
        Assert.False(switcher.IsInvoking("ScriptSwitch"));
    }

    // moveaway

    [Fact]
    public void AnimalWalksUntilThePlayerComesCloseThenRunsAway()
    {
        // The hunter faces yaw 180, and the excited stag later runs with that same heading.
        GameObject hunter = new GameObject("Player") { tag = "Player" };
        hunter.transform.position = new Vector3(0, 0, 20);
        hunter.transform.eulerAngles = new Vector3(0, 180, 0);
        moveaway animal = null;
        EngineHost.Build(() =>
        {
            GameObject stag = Animated("Stag", "walk", "run", "idle1", "patrolRunAnimation", "fly", "fly_attack");
            stag.AddComponent<CharacterController>();
            PatrolToplayer patrol = stag.AddComponent<PatrolToplayer>();
            EngineHost.Wire(patrol);
            patrol.patrolPoints = new[] { stag.transform };
            animal = stag.AddComponent<moveaway>();
            animal.patrolB = patrol;
        });
        new GameObject("Terrain").AddComponent<Terrain>();
        EngineHost.Step();
        Assert.True(animal.animation.IsPlaying("walk"));
        Assert.True(animal.patrolB.enabled);

        // FireButton.stagExcited is a static flag, so it stays set until cleared below; while set,
        // the stag runs at yaw 180 with its patrol off and covers more than 40 units in one
        // second.
        FireButton.stagExcited = true;
        EngineHost.Step();
        Assert.True(animal.animation.IsPlaying("run"));
        Assert.False(animal.patrolB.enabled);
        Assert.Equal(180, animal.transform.eulerAngles.y, 1);
        EngineHost.Run(1);
        Assert.True(animal.transform.position.z < -40);

        FireButton.stagExcited = false;
        // With the flag cleared, a hunter three units away keeps the stag running; with the
        // hunter's collider on the stag's trigger it turns to yaw 90 and runs, and once the hunter
        // is far and clear it walks and patrols again.
        hunter.transform.position = animal.transform.position + new Vector3(0, 0, 3);
        EngineHost.Step();
        Assert.True(animal.animation.IsPlaying("run"));
        hunter.transform.position = new Vector3(0, 0, 50);
        animal.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        hunter.AddComponent<BoxCollider>().transform.position = animal.transform.position;
        EngineHost.Step();
        Assert.Equal(90, animal.transform.eulerAngles.y, 1);
        Assert.True(animal.animation.IsPlaying("run"));
        hunter.transform.position = new Vector3(0, 0, 50);
        EngineHost.Step();
        Assert.True(animal.animation.IsPlaying("walk"));
        Assert.True(animal.patrolB.enabled);
    }

    // EnemyWaypointsActivation

    /// <summary>The waves of a level, each an object with one enemy capsule under it; the first is active.</summary>
    static EnemyWaypointsActivation Waves(int level, int count)
    {
        EngineHost.LoadLevel(level);
        EnemyWaypointsActivation waves = new GameObject("Waves").AddComponent<EnemyWaypointsActivation>();
        waves.EnemyCollection = Enumerable.Range(0, count).Select(i =>
        {
            GameObject wave = new GameObject("Wave" + i);
            new GameObject("Enemy").AddComponent<CapsuleCollider>().transform.parent = wave.transform;
            wave.SetActive(i == 0);
            return wave;
        }).ToArray();
        EngineHost.Step();
        return waves;
    }

    static void ClearWave(GameObject wave)
    {
        // Destroying the capsule objects empties the wave; the two frames let the manager notice
        // it.
        foreach (CapsuleCollider c in wave.GetComponentsInChildren<CapsuleCollider>())
            Object.Destroy(c.gameObject);
        EngineHost.Step(2);
    }

    /// <summary>Clears the waves in turn, then runs the frame that reacts to the last.</summary>
    static void ClearAll(EnemyWaypointsActivation waves)
    {
        // The loop walks a copy of the array, so the wave manager's own changes to EnemyCollection
        // during clearing do not disturb it.
        foreach (GameObject wave in waves.EnemyCollection.ToArray())
            ClearWave(wave);
        EngineHost.Step();
    }

    [Fact]
    public void EachClearedWaveGivesWayToTheNextUntilTheMissionIsComplete()
    {
        PlayerPrefs.SetInt("waveis", 3);
        EnemyWaypointsActivation waves = Waves(2, 4);
        // The first frame resets the counter from 3 to 0; clearing wave 0 destroys its object,
        // activates wave 1 and counts 1, and clearing all four reaches 4 and completes the
        // mission.
        Assert.Equal(0, PlayerPrefs.GetInt("waveis"));
        GameObject[] all = waves.EnemyCollection.ToArray();
        ClearWave(all[0]);
        Assert.True(all[0] == null);
        Assert.True(all[1].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("waveis"));
        EngineHost.Step(5);
        Assert.Equal(1, waves.EnemyCollectionActive);
        ClearAll(waves);
        Assert.Equal(4, PlayerPrefs.GetInt("waveis"));
        Assert.True(GameController.missionComplete);
    }

    [Fact]
    public void SceneSevenRunsEightWavesAndSceneElevenEndsWithTheFinale()
    {
        ClearAll(Waves(7, 8));
        Assert.Equal(8, PlayerPrefs.GetInt("waveis"));
        Assert.True(GameController.missionComplete);

        // missionComplete is static and still true from scene 7, so it is reset before scene 11 is
        // checked; there the last wave starts the fade and leaves the mission incomplete.
        GameController.missionComplete = false;
        ClearAll(Waves(11, 4));
        Assert.Equal(4, PlayerPrefs.GetInt("waveis"));
        Assert.True(fadinManage.check);
        Assert.False(GameController.missionComplete);
    }

    [Fact]
    public void ClearingTheWavesOfScenesOneAndEightCompletesNothing()
    {
        // Scene 1 counts all four waves without completing the mission; in scene 8, clearing the
        // first wave leaves the counter at 0.
        ClearAll(Waves(1, 4));
        Assert.Equal(4, PlayerPrefs.GetInt("waveis"));
        Assert.False(GameController.missionComplete);

        ClearWave(Waves(8, 4).EnemyCollection[0]);
        Assert.Equal(0, PlayerPrefs.GetInt("waveis"));
    }

    // lookAtEnemyArrow and stickToEnemy

    [Fact]
    public void AnArrowFacesThePlayerAndAStuckArrowFollowsItsTarget()
    {
        Ground(0);
        player.transform.position = new Vector3(5, 0, 0);
        GameObject look = new GameObject("Arrow");
        look.AddComponent<lookAtEnemyArrow>();
        // With the player at (5, 0, 0), the arrow at the origin turns toward +x, yaw 90.
        EngineHost.Step();
        Assert.Equal(90, look.transform.eulerAngles.y, 2);

        Transform enemy = new GameObject("Enemy").transform;
        GameObject holder = new GameObject("Quiver");
        holder.transform.position = new Vector3(1, 1, 1);
        GameObject stuck = new GameObject("StuckArrow");
        stuck.transform.parent = holder.transform;
        stuck.transform.localPosition = new Vector3(0, 0.5f, 0);
        stickToEnemy stick = stuck.AddComponent<stickToEnemy>();
        stick.stickTo = enemy;
        // Once stuck, the arrow takes the enemy's exact world position each frame; setting
        // disabled puts it back at its local (0, 0.5, 0) under the quiver.
        EngineHost.Step();
        enemy.position = new Vector3(7, 2, 3);
        EngineHost.Step();
        Assert.Equal(enemy.position, stuck.transform.position);
        stick.disabled = true;
        EngineHost.Step();
        Assert.Equal(new Vector3(0, 0.5f, 0), stuck.transform.localPosition);
    }
}
