/*
 * Tests the level's trigger, pickup and ending scripts by building small scenes with the SceneTest
 * helpers and stepping EngineHost, whose physics sends the trigger messages. Trigger creates a
 * script with a trigger box at the origin and a named player 20 units away. Enter moves that
 * player onto the origin and steps once, so the overlap is seen in that frame. Because SceneTest
 * restores every static before each test, counters such as GameController.gemCounter start from
 * their first values, and assertions read activeSelf flags, statics and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

/// <summary>Level triggers, pickups and the ending; the trigger messages come from the stand-in's physics.</summary>
public class TriggerTests : SceneTest
{
    /// <summary>A trigger box with the script, wired, and a player of that name away from it.</summary>
    T Trigger<T>(string tag, out GameObject player, string playerName = "Player") where T : MonoBehaviour
    {
        // Tests pass "1" or "2" as the tag for the gem triggers and "Untagged" for the others; the
        // tag is set after Make has already wired the references.
        T script = Make<T>("Trigger");
        script.tag = tag;
        script.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        player = new GameObject(playerName);
        player.AddComponent<BoxCollider>();
        // Twenty units keeps the player's box clear of the trigger box at the origin, so the setup
        // step below runs without an enter.
        player.transform.position = new Vector3(0, 0, 20);
        // One frame runs the scripts' start-up, so a test can check the state before entry, such
        // as a pickup that is still hidden.
        EngineHost.Step();
        return script;
    }

    static void Enter(GameObject player)
    {
        // The origin is the trigger's own position, so the two boxes overlap and the next step
        // brings the enter.
        player.transform.position = Vector3.zero;
        EngineHost.Step();
    }

    /// <summary>
    /// One GemTrigger tagged "2" is taken through every stage: pickup shown, picked up, saved as
    /// "gem2", counted, then a later frame that reacts to saved keys.
    /// </summary>
    [Fact]
    public void GemTriggerShowsThePickupAndPickingUpSavesAndCountsTheGem()
    {
        GameObject player;
        GemTrigger gems = Trigger<GemTrigger>("2", out player);
        Assert.False(gems.pickup.activeSelf);
        Enter(player);
        Assert.True(gems.pickup.activeSelf);
        gems.pickupFunc();
        Assert.Equal("true", PlayerPrefs.GetString("gem2"));
        Assert.Equal(1, GameController.gemCounter);
        Assert.False(gems.Gem2.activeSelf);
        Assert.False(gems.pickup.activeSelf);
        // The object is switched off by hand so the step shows that the script turns it back on
        // from the saved "gem2".
        gems.triggerSceneChange2.SetActive(false);
        EngineHost.Step();
        Assert.True(gems.triggerSceneChange2.activeSelf);

        // A second pickup of the same gem leaves the count at 1.
        gems.pickupFunc();
        Assert.Equal(1, GameController.gemCounter);
        // Saving "gem1" directly, with no pickup, is enough for the next frame to turn on
        // triggerSceneChange1 and hide Gem1.
        PlayerPrefs.SetString("gem1", "true");
        gems.triggerSceneChange1.SetActive(false);
        gems.triggerSceneChange2.SetActive(false);
        EngineHost.Step();
        Assert.True(gems.triggerSceneChange1.activeSelf);
        Assert.True(gems.triggerSceneChange2.activeSelf);
        Assert.False(gems.Gem1.activeSelf);

        // With gem1 to gem4 all saved as "true", one frame sets missionComplete.
        PlayerPrefs.SetString("gem3", "true");
        PlayerPrefs.SetString("gem4", "true");
        EngineHost.Step();
        Assert.True(GameController.missionComplete);
    }

    [Fact]
    public void GemTriggerIgnoresAnotherVisitorAndAGemAlreadyTaken()
    {
        GameObject stranger;
        // The visitor is named "Stag", so its entry must not show the pickup.
        GemTrigger gems = Trigger<GemTrigger>("1", out stranger, "Stag");
        Enter(stranger);
        Assert.False(gems.pickup.activeSelf);
        gems.Gem1.SetActive(false);
        // A new object starts at the origin, so this "Player" overlaps at once, but Gem1 is
        // already inactive and the pickup stays hidden.
        GameObject player = new GameObject("Player");
        player.AddComponent<BoxCollider>();
        EngineHost.Step();
        Assert.False(gems.pickup.activeSelf);
    }

    [Fact]
    public void SingleGemTriggersSaveTheirGem()
    {
        GameObject player;
        GemTrigger1 first = Trigger<GemTrigger1>("1", out player);
        Enter(player);
        Assert.True(first.pickup.activeSelf);
        first.pickupFunc1();
        Assert.Equal("true", PlayerPrefs.GetString("gem1"));
        Assert.False(first.Gem1.activeSelf);
        first.triggerSceneChange1.SetActive(false);
        EngineHost.Step();
        Assert.True(first.triggerSceneChange1.activeSelf);

        // This trigger gets no collider and no Enter; pickupFunc2 is called directly, and the
        // count reaches 2 because the first gem in this test already counted 1.
        GemTrigger2 second = Make<GemTrigger2>("Trigger2");
        second.tag = "2";
        EngineHost.Step();
        second.pickupFunc2();
        Assert.Equal("true", PlayerPrefs.GetString("gem2"));
        Assert.Equal(2, GameController.gemCounter);

        GemTrigger3 third = Make<GemTrigger3>("Trigger3");
        GemTrigger4 fourth = Make<GemTrigger4>("Trigger4");
        // The AudioSource is added before the step so the pickup sound can be checked in
        // audio.played.
        fourth.gameObject.AddComponent<AudioSource>();
        EngineHost.Step();
        Assert.False(fourth.pickup.activeSelf);
        // The first player still stands at the origin, so adding a trigger box here brings an
        // enter on the next step and the pickup shows.
        fourth.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        EngineHost.Step();
        Assert.True(fourth.pickup.activeSelf);
        // After the third pickup alone, triggerSceneChange3 stays off. Only after the fourth do
        // both scripts turn it on, the count reaches 4 and the mission completes.
        third.pickupFunc3();
        third.triggerSceneChange3.SetActive(false);
        EngineHost.Step();
        Assert.False(third.triggerSceneChange3.activeSelf);
        fourth.pickupFunc4();
        Assert.Contains(fourth.pickBeep, fourth.audio.played);
        EngineHost.Step();
        Assert.True(third.triggerSceneChange3.activeSelf);
        Assert.True(fourth.triggerSceneChange3.activeSelf);
        Assert.Equal(4, GameController.gemCounter);
        Assert.True(GameController.missionComplete);
    }

    [Fact]
    public void MapPickupShowsOnceNearAndCompletesTheMission()
    {
        // The map is shown by distance, with no colliders: it is hidden at 5 units and shown at
        // 1.5.
        GameObject archer = new GameObject("ArcherPlayer");
        archer.transform.position = new Vector3(0, 0, 5);
        mapTrigger map = Make<mapTrigger>("Map");
        EngineHost.Step();
        Assert.False(map.pickup.activeSelf);
        archer.transform.position = new Vector3(0, 0, 1.5f);
        EngineHost.Step();
        Assert.True(map.pickup.activeSelf);
        // When hidden again while the archer is still near, it stays hidden, so it shows only
        // once.
        map.pickup.SetActive(false);
        EngineHost.Step();
        Assert.False(map.pickup.activeSelf);
        map.mapPickUp();
        Assert.False(map.maps.activeSelf);
        Assert.True(GameController.missionComplete);
    }

    [Fact]
    public void TempleTriggersWakeTheirArchers()
    {
        GameObject player;
        // The first temple reacts to a player named "ArcherPlayer".
        triggerTemple1 temple1 = Trigger<triggerTemple1>("Untagged", out player, "ArcherPlayer");
        temple1.Archer1.SetActive(false);
        Enter(player);
        Assert.True(temple1.Archer1.activeSelf);
        // Moving this player to 50 units keeps it out of the next trigger box at the origin.
        player.transform.position = new Vector3(0, 0, 50);

        GameObject archer = null;
        // The archer starts inactive with its AI disabled, so the assertions show the trigger
        // turns on both.
        EngineHost.Build(() =>
        {
            archer = new GameObject("EnemyArcher4");
            archer.AddComponent<ArcherEnemyAI>().enabled = false;
            archer.SetActive(false);
        });
        triggerTemple4 temple4 = Trigger<triggerTemple4>("Untagged", out player);
        // The archer built above replaces the wired Archer4.
        temple4.Archer4 = archer;
        Enter(player);
        Assert.True(archer.activeSelf);
        Assert.True(archer.GetComponent<ArcherEnemyAI>().enabled);
    }

    [Fact]
    public void TempleFiveEnablesTheAIOfBothArchers()
    {
        GameObject player;
        triggerTemple5 temple = Trigger<triggerTemple5>("Untagged", out player);
        foreach (GameObject archer in new[] { temple.Archer1, temple.Archer2 })
        {
            archer.AddComponent<ArcherEnemyAI>().enabled = false;
            archer.SetActive(false);
        }
        Enter(player);
        Assert.True(temple.Archer1.activeSelf);
        Assert.True(temple.Archer2.GetComponent<ArcherEnemyAI>().enabled);
    }

    [Fact]
    public void TempleTwoSwitchesAnArcherThatEntersFromPatrolToAttack()
    {
        GameObject enemy;
        // The object entering is named "EnemyArcher3"; only Archer1 switches from patrol to
        // attack, and Archer2 keeps patrolling.
        triggerTemple2 temple = Trigger<triggerTemple2>("Untagged", out enemy, "EnemyArcher3");
        foreach (GameObject archer in new[] { temple.Archer1, temple.Archer2 })
        {
            archer.AddComponent<PatrolToplayer>().enabled = true;
            archer.AddComponent<ArcherEnemyAI>().enabled = false;
            archer.SetActive(false);
        }
        Enter(enemy);
        Assert.False(temple.Archer1.GetComponent<PatrolToplayer>().enabled);
        Assert.True(temple.Archer1.GetComponent<ArcherEnemyAI>().enabled);
        Assert.True(temple.Archer2.GetComponent<PatrolToplayer>().enabled);
    }

    [Fact]
    public void BoatSwordsmanAndDeathCountTriggersDoTheirPart()
    {
        GameObject player;
        templeTriggerBoat boat = Trigger<templeTriggerBoat>("Untagged", out player, "ArcherPlayer");
        Enter(player);
        Assert.False(boat.Boat.activeSelf);

        triggerSwordMen swordMen = Trigger<triggerSwordMen>("Untagged", out player);
        swordMen.SwordMan.SetActive(false);
        Enter(player);
        Assert.True(swordMen.SwordMan.activeSelf);
        // The swordsman trigger also logs the mission flag, still False here.
        Assert.Contains("missionComplete is ......False", EngineHost.Log);

        // The static and the saved "deadCounts" both start at 3, so the test shows the trigger
        // sets both to 0.
        Handlerjs.deadCount = 3;
        PlayerPrefs.SetInt("deadCounts", 3);
        Trigger<TriggerToSetScripts>("Untagged", out player);
        Enter(player);
        Assert.Equal(0, Handlerjs.deadCount);
        Assert.Equal(0, PlayerPrefs.GetInt("deadCounts"));
    }

    [Fact]
    public void TreasureBoatAndSwitchesAppearOnceTheArchersAreGone()
    {
        // The enemy is known only by its tag "EnemyArcher1"; while it exists, the boat stays
        // hidden.
        GameObject archer = new GameObject("Archer") { tag = "EnemyArcher1" };
        FortreasureBoat treasure = Make<FortreasureBoat>("Treasure");
        treasure.boat.SetActive(false);
        treasure.pedestal.SetActive(false);
        SwitchLogic switches = Make<SwitchLogic>("Switches");
        switches.arrow1.SetActive(false);
        switches.switchTrigger3.SetActive(false);
        EngineHost.Step();
        Assert.False(treasure.boat.activeSelf);
        Object.Destroy(archer);
        // The checks come two frames after Destroy.
        EngineHost.Step(2);
        Assert.True(treasure.boat.activeSelf);
        Assert.True(treasure.pedestal.activeSelf);
        Assert.True(switches.arrow1.activeSelf);
        Assert.True(switches.switchTrigger3.activeSelf);
        // Objects hidden again after appearing stay hidden, so they are turned on once rather than
        // every frame.
        treasure.boat.SetActive(false);
        switches.arrow1.SetActive(false);
        EngineHost.Step();
        Assert.False(treasure.boat.activeSelf);
        Assert.False(switches.arrow1.activeSelf);
    }

    [Fact]
    public void TheEndingFadesThroughItsImagesAndLoadsTheMenu()
    {
        // Level 11 is loaded first so the last assertion can see the switch to level 0.
        EngineHost.LoadLevel(11);
        lastFight fight = Make<lastFight>("LastFight");
        fight.spiderHealthFront.SetActive(false);
        // Health is set to 1 before the first step, which resets it to 5 and shows the health bar.
        lastFight.SpiderHealth = 1;
        fadinManage ending = Make<fadinManage>("Ending");
        ending.fade = Make<FadeInOut>("Fade");
        ending.LastImg.SetActive(true);
        ending.SecondLastImg.SetActive(false);
        ending.moreBattle.SetActive(false);
        EngineHost.Step();
        Assert.Equal(5, lastFight.SpiderHealth);
        Assert.True(fight.spiderHealthFront.activeSelf);

        // Times add up: 3.5 s brings alpha to 0.5 (checked to one decimal place). At 6.5 s the GUI
        // is off and the second-last image is up. At 7.5 s alpha is 0, the last image returns at
        // 14.5 s, moreBattle shows at 21.5 s while level 11 stays, and by 27.5 s level 0 is
        // loaded.
        fadinManage.check = true;
        GameController.isGUI = true;
        EngineHost.Run(3.5f);
        Assert.Equal(0.5f, ending.fade.alpha, 1);
        EngineHost.Run(3);
        Assert.False(GameController.isGUI);
        Assert.True(ending.SecondLastImg.activeSelf);
        Assert.False(ending.LastImg.activeSelf);
        EngineHost.Run(1);
        Assert.Equal(0, ending.fade.alpha);
        EngineHost.Run(7);
        Assert.True(ending.LastImg.activeSelf);
        Assert.False(ending.SecondLastImg.activeSelf);
        EngineHost.Run(7);
        Assert.True(ending.moreBattle.activeSelf);
        Assert.False(ending.LastImg.activeSelf);
        Assert.Equal(11, Application.loadedLevel);
        EngineHost.Run(6);
        Assert.Equal(0, Application.loadedLevel);
    }
}
