/*
 * Tests the automated launcher and the flaming arrow in a scene driven frame by frame through
 * EngineHost. The helpers build an arrow prefab (a trigger box, a rigidbody, ArrowLogic and a
 * flame with three emitters), targets that accept both embedding and targeting, and a launcher.
 * FirstArrow then steps until a tagged arrow appears. The launcher tests check the aim yaw, the
 * sound that is played, the branch for a target out of reach, firing at a named target, leading a
 * moving target and scattered accuracy. The ArrowLogic tests fire one arrow directly and check
 * where it sticks, which PlayerPrefs keys it sets, its flame, its callback and how long it lives.
 */
using UnityEngine;
using Xunit;
using firearrows;

/// <summary>The automated launcher and the flaming arrows.</summary>
public class FireArrowTests : SceneTest
{
    /// <summary>An arrow prefab: a small trigger with a rigidbody and a flame of three emitters.</summary>
    static GameObject ArrowPrefab()
    {
        GameObject arrow = EngineHost.Prefab("Arrow");
        // Arrows() finds fired copies by this tag, so the tag has to be on the prefab before the
        // launcher clones it.
        arrow.tag = "arrow";
        arrow.AddComponent<Rigidbody>();
        BoxCollider box = arrow.AddComponent<BoxCollider>();
        // The arrow's own box is a trigger, so contact is detected without the physics engine
        // pushing the arrow back off the target.
        box.isTrigger = true;
        box.size = new Vector3(0.2f, 0.2f, 0.2f);
        ArrowLogic logic = arrow.AddComponent<ArrowLogic>();
        // Wire runs before the next line because that line reads logic.coinsImg and sets the tag
        // of its object.
        EngineHost.Wire(logic);
        logic.coinsImg.tag = "coins";
        GameObject flame = new GameObject("Flame");
        flame.transform.parent = arrow.transform;
        // These emitter names form the paths looked up later, such as "Flame/InnerCore".
        foreach (string part in new[] { "InnerCore", "OuterCore", "Smoke" })
        {
            GameObject emitter = new GameObject(part);
            emitter.AddComponent<ParticleEmitter>();
            emitter.transform.parent = flame.transform;
        }
        return arrow;
    }

    /// <summary>
    /// The tag defaults to "Untagged". The ArrowLogic tests pass a tag to choose which PlayerPrefs
    /// key a hit should set. The 2 by 2 by 0.5 box is solid, not a trigger.
    /// </summary>
    static GameObject Target(string name, Vector3 position, string tag = "Untagged")
    {
        GameObject target = new GameObject(name) { tag = tag };
        target.transform.position = position;
        target.AddComponent<BoxCollider>().size = new Vector3(2, 2, 0.5f);
        target.AddComponent<ArrowEmbedable>();
        target.AddComponent<ArrowTargetable>();
        return target;
    }

    static GameObject[] Arrows() { return GameObject.FindGameObjectsWithTag("arrow"); }

    /// <summary>Runs frames until the launcher has fired.</summary>
    static GameObject FirstArrow()
    {
        // Steps at most 200 frames and stops as soon as one arrow exists. Assert.Single fails if
        // none appeared, or if more than one did.
        for (int i = 0; i < 200 && Arrows().Length == 0; i++)
            EngineHost.Step();
        return Assert.Single(Arrows());
    }

    AutomatedArrowLauncher Launcher(float force)
    {
        AutomatedArrowLauncher launcher = new GameObject("Launcher").AddComponent<AutomatedArrowLauncher>();
        launcher.arrow = ArrowPrefab();
        launcher.force = force;
        // A one-second gap keeps the first shot well inside FirstArrow's 200-frame limit.
        launcher.autoFireTimeGap = 1;
        // The clip is named so that Assert.Contains can match it in AudioSource.playedAtPoint.
        launcher.whoosh = new AudioClip { name = "whoosh" };
        return launcher;
    }

    [Fact]
    public void LauncherOnAnEmbedableObjectFiresAtATrackedTargetAndTheArrowLandsOnIt()
    {
        // The target at (10, 0, 10) lies at yaw atan2(10, 10) = 45°, and the second target is 100
        // units away. The yaw check below therefore shows that the launcher chose the near one.
        GameObject target = Target("Target", new Vector3(10, 0, 10));
        Target("FarAway", new Vector3(0, 0, 100));
        AutomatedArrowLauncher launcher = Launcher(20);
        // Making the launcher itself embedable checks that the new arrow does not stick in the
        // launcher that fired it.
        launcher.gameObject.AddComponent<BoxCollider>();
        launcher.gameObject.AddComponent<ArrowEmbedable>();
        GameObject arrow = FirstArrow();
        Assert.Equal(45, launcher.transform.eulerAngles.y, 1);
        Assert.Contains(launcher.whoosh, AudioSource.playedAtPoint);
        Vector3 before = arrow.transform.position;
        EngineHost.Step();
        Assert.True(arrow.transform.position.y > before.y);
        // A dot product above 0.99 means the arrow points within about 8° of its direction of
        // travel.
        Assert.True(Vector3.Dot(arrow.transform.forward, (arrow.transform.position - before).normalized) > 0.99f);
        for (int i = 0; i < 200 && arrow.transform.parent == null; i++)
            EngineHost.Step();
        Assert.Same(target.transform, arrow.transform.parent);
        Assert.True(Vector3.Distance(arrow.transform.position, target.transform.position) < 1.5f);
    }

    [Fact]
    public void ATargetOutOfReachIsShotAtFortyFiveDegreesOrNotAtAll()
    {
        Target("Target", new Vector3(0, 0, 45));
        AutomatedArrowLauncher launcher = Launcher(5);
        GameObject arrow = FirstArrow();
        Vector3 before = arrow.transform.position;
        EngineHost.Step();
        Vector3 flight = arrow.transform.position - before;
        // A launch at 45° gives a rise over run near tan 45° = 1. One step of gravity pulls the
        // ratio a little below 1, hence the range 0.9 to 1.
        Assert.InRange(flight.y / flight.z, 0.9f, 1);

        EngineHost.LoadLevel(0);
        Target("Target", new Vector3(0, 0, 45));
        launcher = Launcher(5);
        // With this flag false, an arrow is still spawned. The test then checks that it stays at
        // the launcher for 5 more steps and that the message is logged.
        launcher.fireAnywayIfTooFarAway = false;
        GameObject unfired = FirstArrow();
        Assert.Contains("Too far away to hit target.  Increase force or set fireAnywayIfTooFarAway to true", EngineHost.Log);
        EngineHost.Step(5);
        Assert.Equal(launcher.transform.position, unfired.transform.position);
    }

    [Fact]
    public void FiringAtTheSpecificTargetNeedsOne()
    {
        AutomatedArrowLauncher launcher = Launcher(20);
        launcher.autoFire = false;
        // This step lets the launcher finish its startup before the manual call.
        EngineHost.Step();
        launcher.FireAtSpecificTarget();
        Assert.Contains("You must provide a target reference if you want to specifically fire at one!!", EngineHost.Log);
        Assert.Empty(Arrows());
        launcher.singleTrackedTarget = Target("Target", new Vector3(-10, 0, 0));
        launcher.FireAtSpecificTarget();
        Assert.Single(Arrows());
        // The target at (-10, 0, 0) gives atan2(-10, 0) = -90°. Unity reports this as
        // eulerAngles.y = 270.
        Assert.Equal(270, launcher.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void APredictingLauncherLeadsAMovingTargetAndForgetsDestroyedOnes()
    {
        GameObject target = Target("Target", new Vector3(0, 0, 15));
        Rigidbody body = target.AddComponent<Rigidbody>();
        // The target drifts along +x at 3 units per second while it sits 15 units ahead, so aiming
        // at its current position would miss.
        body.velocity = new Vector3(3, 0, 0);
        AutomatedArrowLauncher launcher = Launcher(20);
        launcher.predictFutureTargetPosition = true;
        launcher.autoFireTimeGap = 2;
        FirstArrow();
        float toTarget = Mathf.Atan2(target.transform.position.x, target.transform.position.z) * Mathf.Rad2Deg;
        // A yaw more than 3° past the bearing to where the target is now means the launcher aimed
        // ahead of it, in its direction of motion.
        Assert.True(launcher.transform.eulerAngles.y > toTarget + 3);

        Object.Destroy(target);
        int fired = Arrows().Length;
        // Three seconds covers at least one more 2-second firing gap, so a launcher that still
        // fired would add an arrow.
        EngineHost.Run(3);
        Assert.Equal(fired, Arrows().Length);
    }

    [Fact]
    public void RandomizedAccuracyScattersTheAim()
    {
        Target("Target", new Vector3(0, 0, 15));
        AutomatedArrowLauncher launcher = Launcher(20);
        launcher.randomizeAccuracy = true;
        launcher.accuracy = 100;
        FirstArrow();
        // At accuracy 100 the yaw comes out exactly 0 to three decimals. At 50 it is expected to
        // differ.
        Assert.Equal(0, launcher.transform.eulerAngles.y, 3);

        EngineHost.LoadLevel(0);
        Target("Target", new Vector3(0, 0, 15));
        launcher = Launcher(20);
        launcher.randomizeAccuracy = true;
        launcher.accuracy = 50;
        FirstArrow();
        Assert.NotEqual(0, launcher.transform.eulerAngles.y, 3);
    }

    // ArrowLogic

    static ArrowLogic Fire(Vector3 at)
    {
        // The clone faces the target point before Fire gets 30, 0 and that point.
        GameObject arrow = (GameObject)Object.Instantiate(ArrowPrefab(), Vector3.zero, Quaternion.LookRotation(at));
        ArrowLogic logic = arrow.GetComponent<ArrowLogic>();
        logic.Fire(30, 0, at);
        return logic;
    }

    [Fact]
    public void AnArrowStopsInAnEnemySetsItsKeyAndFlamesUpThenGoes()
    {
        // MusicOn is set so the hit sounds are expected in AudioSource.playedAtPoint.
        PlayerPrefs.SetString("MusicOn", "True");
        EngineHost.LoadLevel(2);
        GameObject enemy = Target("EnemyArcher1", new Vector3(0, 0, 6), "EnemyArcher1");
        ArrowLogic arrow = Fire(new Vector3(0, 0, 6));
        EngineHost.Run(0.4f);
        Assert.Equal("Death", PlayerPrefs.GetString("ArcherEnemyDeath"));
        Assert.Contains(arrow.enemyDeathSound, AudioSource.playedAtPoint);
        Assert.Contains(arrow.thunkSound, AudioSource.playedAtPoint);
        // After the hit the arrow has no rigidbody and is parented to the enemy. The next steps
        // confirm that it no longer moves.
        Assert.Null(arrow.rigidbody);
        Assert.Same(enemy.transform, arrow.transform.parent);
        Vector3 stuck = arrow.transform.position;
        EngineHost.Step(5);
        Assert.Equal(stuck, arrow.transform.position);
        ParticleEmitter inner = arrow.transform.Find("Flame/InnerCore").GetComponent<ParticleEmitter>();
        // The inner core's velocity and size are checked after the hit.
        Assert.Equal(new Vector3(0, 1.75f, 0), inner.worldVelocity);
        Assert.True(inner.maxSize > 1);
        EngineHost.Run(5);
        // This uses the Unity == operator, under which a destroyed object compares equal to null.
        Assert.True(arrow == null);
    }

    [Fact]
    public void TaggedTargetsSetTheirKeys()
    {
        // Each row holds the tag given to the target and the PlayerPrefs key expected to read
        // "yes" after a hit.
        string[,] keys = { { "ox", "ox" }, { "Horse", "Horse" }, { "spider", "Dog" }, { "medium", "mediu" }, { "sixty", "sixt" } };
        for (int i = 0; i < keys.GetLength(0); i++)
        {
            // Reloading level 2 gives each row a fresh scene with a single target.
            EngineHost.LoadLevel(2);
            Target("Target", new Vector3(0, 0, 6), keys[i, 0]);
            Fire(new Vector3(0, 0, 6));
            EngineHost.Run(0.4f);
            Assert.Equal("yes", PlayerPrefs.GetString(keys[i, 1]));
        }
        Assert.NotNull(GameObject.Find("coinsImg(Clone)"));
    }

    [Fact]
    public void WithoutTheFlameAnArrowGoesHalfASecondAfterAHitOutsidePractice()
    {
        // With CheckPoint5 set to "no", the flame is expected to be inactive from the first step.
        PlayerPrefs.SetString("CheckPoint5", "no");
        EngineHost.LoadLevel(2);
        GameObject wall = Target("Wall", new Vector3(0, 0, 6));
        ArrowLogic arrow = Fire(new Vector3(0, 0, 6));
        EngineHost.Step();
        Assert.False(arrow.transform.Find("Flame").gameObject.activeSelf);
        EngineHost.Run(0.3f);
        Assert.Same(wall.transform, arrow.transform.parent);
        // Half a second after the arrow sticks, it has been destroyed.
        EngineHost.Run(0.5f);
        Assert.True(arrow == null);

        // Level 9 is the practice scene. There the arrow is only disabled, not destroyed.
        EngineHost.LoadLevel(9);
        Target("Wall", new Vector3(0, 0, 6));
        arrow = Fire(new Vector3(0, 0, 6));
        EngineHost.Run(0.4f);
        Assert.False(arrow.enabled);
    }

    [Fact]
    public void APracticeTargetKeepsTheArrowWithACoinsImageAndAHitCallback()
    {
        PlayerPrefs.SetString("MusicOn", "True");
        EngineHost.LoadLevel(9);
        GameObject target = Target("Practice", new Vector3(0, 0, 6), "small");
        ArrowLogic arrow = Fire(new Vector3(0, 0, 6));
        arrow.useHitCallback = true;
        // The callback is named by string. HitCounter is added after Fire but before impact, so
        // the one expected call shows that the callback reaches the target's components at the
        // moment of the hit.
        arrow.hitCallback = "OnHit";
        HitCounter counter = target.AddComponent<HitCounter>();
        EngineHost.Run(0.4f);
        // The "small" tag is expected to set the key "smal". A coin sound and a coinsImg clone are
        // also expected.
        Assert.Equal("yes", PlayerPrefs.GetString("smal"));
        Assert.Contains(arrow.coinSound, AudioSource.playedAtPoint);
        Assert.NotNull(GameObject.Find("coinsImg(Clone)"));
        Assert.Equal(1, counter.hits);
        Assert.Null(arrow.collider);
        EngineHost.Run(2);
        // In practice the arrow loses its collider but is still alive two seconds later.
        Assert.True(arrow != null);
    }

    [Fact]
    public void TheLinecastPullsAFastArrowBackToAThinTargetItPassed()
    {
        GameObject target = Target("Thin", new Vector3(0, 0, 2));
        // At 150 units per second a 0.05-thick solid box could be skipped between frames, so it
        // has to be caught some other way.
        target.GetComponent<BoxCollider>().size = new Vector3(2, 2, 0.05f);
        target.GetComponent<BoxCollider>().isTrigger = false;
        GameObject arrow = (GameObject)Object.Instantiate(ArrowPrefab(), Vector3.zero, Quaternion.identity);
        arrow.GetComponent<ArrowLogic>().Fire(150, 0, new Vector3(0, 0, 20));
        EngineHost.Step(4);
        // 1.975 is 2 − 0.025, the near face of the 0.05-thick box centred at z = 2. The arrow ends
        // up on the face it passed through.
        Assert.Equal(1.975f, arrow.transform.position.z, 2);
        Assert.Same(target.transform, arrow.transform.parent);
    }

    /// <summary>Counts the hit callbacks that an arrow sends to its target.</summary>
    public class HitCounter : MonoBehaviour
    {
        public int hits;
        /// <summary>
        /// Each call counts one hit.
        /// </summary>
        public void OnHit() { hits++; }
    }
}
