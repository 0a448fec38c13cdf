/*
 * Tests GameController's level flow, the Store, StatsControl's HUD and the health-kit hint in
 * scenes built and stepped through EngineHost. StartLevel loads a scene index, adds an ads
 * manager, an animated player, a GameController with an AudioSource and a Store, links the Store
 * and controller both ways, and steps once so their startup code runs. Tests set static flags,
 * PlayerPrefs and Time.timeScale before or between calls and then assert which dialogs, cameras
 * and buttons are active, what gets saved and which level loads on the next step. Some tests call
 * StartLevel more than once to cover several scenes.
 */
using UnityEngine;
using Xunit;

/// <summary>GameController's level flow, the store, the HUD counters and the health-kit hint.</summary>
public class LevelFlowTests : SceneTest
{
    /// <summary>
    /// These are replaced on every StartLevel call, so they always refer to the current scene's
    /// objects.
    /// </summary>
    GameController game;
    Store store;

    /// <summary>
    /// The Store and controller get references to each other before the first step, because their
    /// startup runs during that step.
    /// </summary>
    void StartLevel(int level)
    {
        EngineHost.LoadLevel(level);
        new GameObject("Ads").AddComponent<AdsManager>();
        // The player gets the "swordStance" and "shoot" clips so animation checks, such as
        // IsPlaying("swordStance"), have clips to play.
        Animated("ArcherPlayer", "swordStance", "shoot");
        game = Make<GameController>("GameController");
        game.gameObject.AddComponent<AudioSource>();
        store = Make<Store>("Store");
        store.gameController = game;
        game.store = store;
        EngineHost.Step();
    }

    [Fact]
    public void StartResetsTheLevelAndColliderSetRaisesTheCapsuleOnHorseback()
    {
        // Static state is made stale on purpose, so the asserts below show that GameController's
        // startup resets it.
        GameController.levelFailed = true;
        GameController.MAX_HEALTH = 3;
        Time.timeScale = 0.08f;
        AudioListener.volume = 0;
        FireButton.enableHorse = true;
        GameController.isSnipper = true;
        StartLevel(7);
        Assert.False(GameController.levelFailed);
        Assert.False(GameController.isSnipper);
        Assert.Equal(1000, GameController.MAX_HEALTH);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("selectlevel"));
        Assert.True(GameController.isGUI);
        // The normal fire rectangle is placed at 84.5% and 74.7% of the screen. Its width and
        // height are both 14% of the screen width, so it is square.
        Assert.Equal(new Rect(Screen.width * 0.845f, Screen.height * 0.747f, Screen.width * 0.14f, Screen.width * 0.14f), game.rectFireNormal);
        Assert.True(game.zoombtn.activeSelf);
        Assert.False(game.pauseDialog.activeSelf);
        // With enableHorse set, the capsule centre is 0 at first and rises to 1.59 within half a
        // second. The weapon button is hidden while the player is on horseback.
        Assert.Equal(0, game.playerCapsule.center.y);
        EngineHost.Run(0.5f);
        Assert.Equal(1.59f, game.playerCapsule.center.y);
        Assert.False(game.weaponbtn.activeSelf);
    }

    [Fact]
    public void IsGUIStartsFalseOutsideScenesSevenAndNine()
    {
        // isGUI starts out true here, so the assert shows that level 2 clears it.
        GameController.isGUI = true;
        StartLevel(2);
        Assert.False(GameController.isGUI);
        EngineHost.Run(0.5f);
        Assert.True(game.weaponbtn.activeSelf);
    }

    [Fact]
    public void PauseStopsAndHidesEverythingAndResumeBringsItBack()
    {
        StartLevel(2);
        // Pausing sets timeScale and the audio volume to 0 and hides the HUD controls.
        game.pauseButton();
        Assert.True(GameController.isPause);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(game.pauseDialog.activeSelf);
        Assert.False(game.fireButton.activeSelf);
        Assert.False(game.joystick.enabled);
        Assert.False(game.TopBar.activeSelf);
        // enableHorse is set before resume, so the weapon button is expected to stay hidden after
        // resuming.
        FireButton.enableHorse = true;
        game.resume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(game.fireButton.activeSelf);
        Assert.True(game.joystick.enabled);
        Assert.False(game.pauseDialog.activeSelf);
        Assert.False(game.weaponbtn.activeSelf);
    }

    [Fact]
    public void StoreAndWeaponButtonsSwitchToTheStoreCamera()
    {
        StartLevel(2);
        game.DeathDialogueBox();
        EngineHost.Step();
        Assert.True(game.levelFailDialog.activeSelf);
        game.StoreBtnFunc();
        EngineHost.Step();
        Assert.False(game.levelFailDialog.activeSelf);
        Assert.True(game.storeGrafix.activeSelf);
        Assert.True(game.storeCam.activeSelf);
        Assert.False(game.playerCam.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The store graphics and the time scale are reset, so WeaponBtnFunc's own effects are
        // checked apart from StoreBtnFunc's.
        game.storeGrafix.SetActive(false);
        Time.timeScale = 1;
        game.WeaponBtnFunc();
        Assert.True(game.weaponGrafix.activeSelf);
        Assert.False(game.TopBar.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void WeaponChangeStepsThroughUnlockedWeaponsAndBackToTheBow()
    {
        // With axe and sword unlocked, each weaponChange steps katana → axe → sword → bow. At the
        // sword, Store.weaponCount is 0, and returning to the bow brings back the zoom button.
        PlayerPrefs.SetString("axe", "true");
        PlayerPrefs.SetString("sword", "true");
        StartLevel(2);
        game.weaponChange();
        Assert.True(FireButton.swordSelected);
        Assert.True(game.katana.activeSelf);
        Assert.False(game.zoombtn.activeSelf);
        Assert.True(GameObject.Find("ArcherPlayer").animation.IsPlaying("swordStance"));
        game.weaponChange();
        Assert.True(game.axe.activeSelf);
        Assert.False(game.katana.activeSelf);
        game.weaponChange();
        Assert.True(game.sword.activeSelf);
        Assert.Equal(0, Store.weaponCount);
        game.weaponChange();
        Assert.True(FireButton.bowSelected);
        Assert.False(game.sword.activeSelf);
        Assert.True(game.zoombtn.activeSelf);
    }

    [Fact]
    public void ZoomToggles()
    {
        StartLevel(2);
        game.Zoom();
        Assert.True(GameController.isSnipper);
        game.Zoom();
        Assert.False(GameController.isSnipper);
    }

    [Fact]
    public void NextLoadsTheFollowingSceneWithCoinsAndArrows()
    {
        StartLevel(3);
        // Two arrows is less than 24, so next raises the count to 24. It also sets the coins to
        // 1000 and saves both values. The new scene index, one more than the current one, shows up
        // after a step.
        StatsControl.noOfArrows = 2;
        game.next();
        Assert.Contains("Ads: interstitial requested, none shown", EngineHost.Log);
        Assert.Equal(1000, StatsControl.noOfCoins);
        Assert.Equal(1000, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(24, StatsControl.noOfArrows);
        Assert.Equal(24, PlayerPrefs.GetInt("noOfArrowss"));
        EngineHost.Step();
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void NextKeepsALargerSavedArrowCountAndLoadsNothingFromALastScene()
    {
        StartLevel(11);
        // A saved count of 40, above 24, is kept. From scene 11 no coins are given and no other
        // level loads.
        PlayerPrefs.SetInt("noOfArrowss", 40);
        game.next();
        Assert.Equal(40, StatsControl.noOfArrows);
        Assert.Equal(0, StatsControl.noOfCoins);
        EngineHost.Step();
        Assert.Equal(11, Application.loadedLevel);
    }

    [Fact]
    public void RestartReloadsAndMenuLoadsSceneZero()
    {
        StartLevel(6);
        game.levelFailDialog.SetActive(true);
        game.restart();
        // Restart requests an ad, closes the fail dialog and sets FireButton.control before the
        // reload.
        Assert.Contains("Ads: ad requested, none shown", EngineHost.Log);
        Assert.False(game.levelFailDialog.activeSelf);
        Assert.True(FireButton.control);
        EngineHost.Step();
        Assert.Equal(5, Application.loadedLevel);

        StartLevel(4);
        game.restart();
        EngineHost.Step();
        Assert.Equal(4, Application.loadedLevel);

        StartLevel(4);
        // menu clears missionComplete and loads scene 0.
        GameController.missionComplete = true;
        game.menu();
        Assert.False(GameController.missionComplete);
        EngineHost.Step();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LevelFailsOutsidePracticeAndInPracticeOnlyWithoutArrows()
    {
        StartLevel(9);
        // In practice (scene 9), failing needs zero arrows. In scene 2 it fails even with arrows
        // left.
        StatsControl.noOfArrows = 3;
        game.levelfailfunc();
        Assert.False(GameController.levelFailed);
        StatsControl.noOfArrows = 0;
        game.levelfailfunc();
        Assert.True(GameController.levelFailed);

        StartLevel(2);
        StatsControl.noOfArrows = 3;
        game.levelfailfunc();
        Assert.True(GameController.levelFailed);
        game.DeathDialogueBox();
        Assert.True(GameController.onDeath);
        // okbuttonfunc marks the mission complete, and practice then loads scene 9.
        game.okbuttonfunc();
        Assert.True(GameController.missionComplete);
        game.practice();
        EngineHost.Step();
        Assert.Equal(9, Application.loadedLevel);
    }

    [Fact]
    public void AFailedLevelShowsTheFailDialogAndTheLastWaveClearedTheClearDialogWhoseNextLoadsOn()
    {
        StartLevel(4);
        game.levelfailfunc();
        EngineHost.Step();
        Assert.True(game.levelFailDialog.activeSelf);
        Assert.False(game.levelClearDialog.activeSelf);

        StartLevel(4);
        EnemyWaypointsActivation waves = new GameObject("Waves").AddComponent<EnemyWaypointsActivation>();
        // Four waves with the active index at 3, the last one, bring up the clear dialog within
        // three steps. next closes that dialog and loads scene 5.
        waves.EnemyCollection = new[] { new GameObject("Wave0"), new GameObject("Wave1"), new GameObject("Wave2"), new GameObject("Wave3") };
        waves.EnemyCollectionActive = 3;
        EngineHost.Step(3);
        Assert.True(game.levelClearDialog.activeSelf);
        Assert.False(game.levelFailDialog.activeSelf);
        game.next();
        Assert.False(game.levelClearDialog.activeSelf);
        EngineHost.Step();
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void HoverControlEnlargesTheTouchedButton()
    {
        StartLevel(2);
        Vector2 fire = game.rectFireNormal.center;
        game.rectFire = game.rectFireNormal;
        // The mouse position counts y from the bottom of the screen while GUI rectangles count it
        // from the top. The y value is therefore flipped for the mouse but not for the touch.
        EngineHost.Mouse(new Vector2(fire.x, Screen.height - fire.y), false);
        EngineHost.Touch(fire, TouchPhase.Stationary);
        EngineHost.Step();
        game.HoverControl();
        Assert.Equal(game.rectFireHover, game.rectFire);
        Assert.Equal(game.rectPauseNormal, game.rectPause);
    }

    [Fact]
    public void StoreChoosesItemsWithWrapAroundAndShowsTheChosenOne()
    {
        StartLevel(2);
        // From the health item (index 0), Left wraps around to 6 and Right wraps from 6 back to 0,
        // which gives seven items. After a step, health shows at "$ 1000".
        Assert.Equal("$ 8000", store.priceText.text);
        store.healtFunc();
        store.LeftBtnFunc();
        Assert.Equal(6, Store.x);
        store.RightBtnFunc();
        Assert.Equal(0, Store.x);
        EngineHost.Step();
        Assert.True(store.health.activeSelf);
        Assert.Equal("$ 1000", store.priceText.text);

        PlayerPrefs.SetString("axe", "true");
        // The axe is unlocked and Store.weaponCount is 2, so the axe shows as equipped with no buy
        // button. Skull is not owned, so it shows the buy button.
        Store.weaponCount = 2;
        store.axeFunc();
        EngineHost.Step();
        Assert.True(store.axe.activeSelf);
        Assert.False(store.health.activeSelf);
        Assert.Equal("$ 3000", store.priceText.text);
        Assert.True(store.equippedBtn.activeSelf);
        Assert.False(store.buyBtn.activeSelf);
        Assert.True(store.equipped.activeSelf);
        store.skullFunc();
        EngineHost.Step();
        Assert.Equal("$ 30000", store.priceText.text);
        Assert.True(store.buyBtn.activeSelf);
        Assert.False(store.equipped.activeSelf);
    }

    [Fact]
    public void BuySpendsCoinsOrShowsTheNotEnoughCoinsDialog()
    {
        StartLevel(2);
        // Coins go 4000 − 600 (quiver, +12 arrows to 36) − 3000 (axe) = 400. The 1000 health kit
        // then cannot be afforded, so the not-enough-coins dialog replaces the store.
        StatsControl.noOfCoins = 4000;
        store.quiverFunc();
        store.Buy();
        Assert.Equal(24 + 12, StatsControl.noOfArrows);
        Assert.Equal(36, PlayerPrefs.GetInt("noOfArrowss"));
        store.axeFunc();
        store.Buy();
        Assert.Equal("true", PlayerPrefs.GetString("axe"));
        Assert.Equal(1, StatsControl.noOfSwords);
        Assert.Equal(400, StatsControl.noOfCoins);
        Assert.Equal(400, PlayerPrefs.GetInt("totalCoins"));

        store.healtFunc();
        store.Buy();
        Assert.Equal(0, StatsControl.noOfHealthkit);
        EngineHost.Step();
        Assert.True(store.noEnghCoins.activeSelf);
        Assert.False(store.storeGrafix.activeSelf);
        store.ok();
        // With 5000 coins, buying the axe again leaves the coins at 5000 and brings the dialog
        // back.
        StatsControl.noOfCoins = 5000;
        store.axeFunc();
        store.Buy();
        Assert.Equal(5000, StatsControl.noOfCoins);
        EngineHost.Step();
        Assert.True(store.noEnghCoins.activeSelf);
    }

    [Fact]
    public void EquipAndBundlesGrantTheirWeaponsOnce()
    {
        StartLevel(2);
        store.maceFunc();
        // Equipping the mace sets Store.weaponCount to 5. bundle2 unlocks mace and skull, marks
        // pkg2 purchased, and sets the coins to 7000 and the swords to 2 over two steps.
        store.equipedGet();
        Assert.Equal(5, Store.weaponCount);
        store.bundle2();
        EngineHost.Step();
        EngineHost.Step();
        Assert.Equal("true", PlayerPrefs.GetString("mace"));
        Assert.Equal("true", PlayerPrefs.GetString("skull"));
        Assert.Equal("purchased", PlayerPrefs.GetString("pkg2"));
        Assert.Equal(7000, StatsControl.noOfCoins);
        Assert.Equal(2, StatsControl.noOfSwords);

        StartLevel(4);
        // In scene 4 the same equip leaves the count at 0.
        Store.weaponCount = 0;
        store.maceFunc();
        store.equipedGet();
        Assert.Equal(0, Store.weaponCount);
    }

    [Fact]
    public void AWatchedVideoGrantsTheItemAndDialogHandlersSwitchDialogs()
    {
        StartLevel(2);
        store.HammerFunc();
        // An unfinished video grants nothing. A finished one unlocks the hammer, adds a sword and
        // switches from the getFree dialog back to the store.
        store.onMediaFinished(false);
        Assert.Equal("", PlayerPrefs.GetString("hammer"));
        store.getItFree();
        Assert.True(store.getFree.activeSelf);
        Assert.False(store.storeGrafix.activeSelf);
        store.onMediaFinished(true);
        Assert.Equal("true", PlayerPrefs.GetString("hammer"));
        Assert.Equal(1, StatsControl.noOfSwords);
        Assert.False(store.getFree.activeSelf);
        Assert.True(store.storeGrafix.activeSelf);

        // Each dialog handler hides one panel and shows another. Revive closes the revive dialog.
        store.notEnoughCoins();
        Assert.True(store.noEnghCoins.activeSelf);
        store.watchVideoFromBuy();
        Assert.False(store.noEnghCoins.activeSelf);
        Assert.True(store.storeGrafix.activeSelf);
        store.bundlePkg();
        Assert.False(store.storeGrafix.activeSelf);
        store.backForBundle();
        Assert.True(store.storeGrafix.activeSelf);
        store.ReviveDialog.SetActive(true);
        store.Revive();
        Assert.False(store.ReviveDialog.activeSelf);
    }

    [Fact]
    public void LeavingTheStoreReturnsToTheGameWithTheEquippedWeapon()
    {
        StartLevel(2);
        game.StoreBtnFunc();
        // A weaponCount of 3 means leaving the store selects the sword, switches back to the
        // player camera and restores timeScale to 1.
        Store.weaponCount = 3;
        store.backFunc();
        Assert.True(FireButton.swordSelected);
        Assert.True(game.sword.activeSelf);
        Assert.False(store.storeGrafix.activeSelf);
        Assert.True(store.playerCam.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LeavingTheStoreInTheMenuShowsItsSettingsAndInPracticeTheControls()
    {
        // Leaving the store in scene 0 shows the settings. In practice it restores the fire and
        // pause buttons and isGUI.
        StartLevel(0);
        store.backFunc();
        Assert.True(store.settings.activeSelf);

        StartLevel(9);
        game.pauseButton();
        store.backFunc();
        Assert.True(game.fireButton.activeSelf);
        Assert.True(game.pausebtn.activeSelf);
        Assert.True(GameController.isGUI);
    }

    [Fact]
    public void EscapeOverTheDialogsLeavesTheStore()
    {
        StartLevel(0);
        store.settings.SetActive(false);
        // Escape is pressed with three dialogs open and the settings hidden. It still ends on the
        // settings with the store hidden.
        store.noEnghCoins.SetActive(true);
        store.getFree.SetActive(true);
        store.ReviveDialog.SetActive(true);
        EngineHost.Press(KeyCode.Escape);
        EngineHost.Step();
        Assert.True(store.settings.activeSelf);
        Assert.False(store.storeGrafix.activeSelf);
    }

    [Fact]
    public void StatsSetTheKillTotalByTheSceneAndFillTheHUD()
    {
        // In scene 5 the kill total is 12. The first step sets it up, and the second shows the
        // changed enemy count as "3/12", the coins in both coin texts, 24 arrows and 0 health
        // kits.
        Application.loadedLevel = 5;
        StatsControl.noOfEnemies = 4;
        StatsControl stats = Make<StatsControl>("Stats");
        EngineHost.Step();
        StatsControl.noOfEnemies = 3;
        StatsControl.noOfCoins = 250;
        EngineHost.Step();
        Assert.Equal("3/12", stats.noOfEnemiesText.text);
        Assert.Equal("250", stats.coinsText.text);
        Assert.Equal("250", stats.coinsTextForStore.text);
        Assert.Equal("24", stats.arrowsText.text);
        Assert.Equal("0", stats.healtKitText.text);
    }

    [Fact]
    public void SceneOneKeepsTheKillCountWhileGemsAreHeld()
    {
        Application.loadedLevel = 1;
        StatsControl.noOfEnemies = 4;
        // In scene 1, while a gem is held, the enemy count stays at 4 and the total becomes 15.
        GameController.gemCounter = 1;
        Make<StatsControl>("Stats");
        EngineHost.Step();
        Assert.Equal(4, StatsControl.noOfEnemies);
        Assert.Equal(15, StatsControl.noOfEnemiesTotal);
    }

    [Fact]
    public void HealthKitHintBlinksFiveTimes()
    {
        shop hint = Make<shop>("HealthKitHint");
        hint.showHK();
        // Ten seconds is enough for the hint to blink five times. No showHK or hideHK invocation
        // is still pending afterwards.
        EngineHost.Run(10);
        Assert.Equal(5, shop.blinkCount);
        Assert.False(hint.IsInvoking("hideHK"));
        Assert.False(hint.IsInvoking("showHK"));
    }
}
