/*
 * Drives the scene-0 menu and its selection page through their public handlers, OnGUI clicks, key
 * presses and touches. Each test checks the PlayerPrefs keys, the static counters and the
 * GameObject states that result. Most tests first call StartMenu, which adds the audio source, the
 * page animations and the ads object the handlers use, then steps one frame. Part of the menu's
 * state is held in statics such as LiveMenu.isLevelSelect, StatsControl counters and
 * SelectionMenuControl.count. A test that depends on stored keys therefore sets them before
 * StartMenu runs.
 */
using UnityEngine;
using Xunit;

/// <summary>The uGUI menu of scene 0: a button's click is a call of its public handler.</summary>
public class LiveMenuTests : SceneTest
{
    LiveMenu menu;

    /// <summary>
    /// Builds the menu and steps its first frame, so any PlayerPrefs a test seeds must already be
    /// set when this is called.
    /// </summary>
    void StartMenu()
    {
        menu = Make<LiveMenu>("LiveMenu");
        menu.gameObject.AddComponent<AudioSource>();
        // next() and previous() play 11Anim1 and 11Anim2 on these three pages, so each page gets
        // an Animation holding both clips for the story test's IsPlaying checks.
        foreach (GameObject page in new[] { menu.oneImg, menu.TwoImg, menu.ThreeImg })
        {
            Animation pages = page.AddComponent<Animation>();
            pages.AddClip(new AnimationClip { name = "11Anim1" });
            pages.AddClip(new AnimationClip { name = "11Anim2" });
        }
        // The selection image starts hidden, so play() switching it on shows up in the assertions.
        menu.selectionIMG.SetActive(false);
        // The Escape test looks for an "Ads:" line in EngineHost.Log after Escape asks this object
        // for an ad.
        new GameObject("Ads").AddComponent<AdsManager>();
        EngineHost.Step();
    }

    [Fact]
    public void StartNormalisesKeysAndReadsTheCounters()
    {
        PlayerPrefs.SetString("LEVEL4", "true");
        PlayerPrefs.SetString("MusicOn", "False");
        PlayerPrefs.SetInt("noOfArrowss", 5);
        PlayerPrefs.SetInt("totalCoins", 500);
        PlayerPrefs.SetInt("noOfHealthKit", 2);
        PlayerPrefs.SetString("gem2", "true");
        GameController.gemCounter = 3;
        // Start keeps the stored LEVEL4 but writes "false" into the unset LEVEL8 and "True" into
        // the unset SoundOn. It clears gem2 and gemCounter whatever they held.
        StartMenu();
        Assert.Equal("false", PlayerPrefs.GetString("LEVEL8"));
        Assert.Equal("true", PlayerPrefs.GetString("LEVEL4"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        // The arrow count ends at 24, both in the static and in the noOfArrowss key, although 5
        // was stored. Coins and health kits are taken unchanged from their keys.
        Assert.Equal(24, StatsControl.noOfArrows);
        Assert.Equal(24, PlayerPrefs.GetInt("noOfArrowss"));
        Assert.Equal(500, StatsControl.noOfCoins);
        Assert.Equal(2, StatsControl.noOfHealthkit);
        Assert.Equal("false", PlayerPrefs.GetString("gem2"));
        Assert.Equal(0, GameController.gemCounter);
        // MusicOn "False" shows the off state of SoundButton, and SoundOn "True" shows MusicButton
        // on, so each pair of buttons reads the other name's key.
        Assert.True(menu.SoundButtonoff.activeSelf);
        Assert.False(menu.SoundButton.activeSelf);
        Assert.True(menu.MusicButton.activeSelf);
    }

    [Fact]
    public void OnGUIShowsLevelsByTheirKeysAndItsStoreButtonOpensTheStore()
    {
        // With LEVEL2 open, level 2 loses its lock, level 1 shows as cleared, and level 3 stays
        // locked.
        PlayerPrefs.SetString("LEVEL2", "true");
        StartMenu();
        Assert.False(menu.level2lock.activeSelf);
        Assert.True(menu.level1clear.activeSelf);
        Assert.False(menu.level1.activeSelf);
        Assert.True(menu.level3lock.activeSelf);
        Assert.False(menu.level3.activeSelf);

        // The OnGUI store button covers 59–74% of the screen width and 62–72% of the height.
        // Clicking it hides the menu buttons, shows the store graphics and swaps the player camera
        // for the store camera.
        ClickOn(new Rect(Screen.width * 0.59f, Screen.height * 0.62f, Screen.width * 0.15f, Screen.height * 0.1f));
        Assert.False(menu.menuBtns.activeSelf);
        Assert.True(menu.storeGrafix.activeSelf);
        Assert.True(menu.storeCam.activeSelf);
        Assert.False(menu.playerCam.activeSelf);
    }

    [Fact]
    public void PlayBackAndStoreButtonsSwitchThePanelsAndSoundButtonsToggleTheKeys()
    {
        StartMenu();
        // play() and back() flip the static isLevelSelect together with the selection image.
        menu.play();
        Assert.True(LiveMenu.isLevelSelect);
        Assert.True(menu.selectionIMG.activeSelf);
        menu.back();
        Assert.False(LiveMenu.isLevelSelect);
        Assert.False(menu.selectionIMG.activeSelf);
        Assert.True(menu.menuBtns.activeSelf);
        // The store graphics are switched on by hand, so the test can see StoreBtnFunc turn them
        // off while it shows the selection image.
        menu.storeGrafix.SetActive(true);
        menu.StoreBtnFunc();
        Assert.True(menu.selectionIMG.activeSelf);
        Assert.False(menu.storeGrafix.activeSelf);

        // sound() flips MusicOn and music() flips SoundOn. Two music() calls take SoundOn to
        // "False" and back to "True", and each change swaps which of the on and off buttons is
        // shown.
        menu.sound();
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.True(menu.SoundButtonoff.activeSelf);
        Assert.False(menu.SoundButton.activeSelf);
        menu.music();
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.True(menu.MusicButtonoff.activeSelf);
        menu.music();
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.True(menu.MusicButton.activeSelf);
    }

    [Fact]
    public void EscapeAsksForAnAdAndBacksOutOrTogglesTheQuitDialog()
    {
        StartMenu();
        menu.play();
        // Escape on the level select asks for an ad and backs out to the menu without opening the
        // quit dialog.
        EngineHost.Press(KeyCode.Escape);
        EngineHost.Step();
        Assert.Contains(EngineHost.Log, l => l.StartsWith("Ads:"));
        Assert.False(LiveMenu.isLevelSelect);
        Assert.False(menu.quitDialog.activeSelf);

        // A second Escape, now on the main menu, opens the quit dialog and hides generalButton.
        EngineHost.Press(KeyCode.Escape);
        EngineHost.Step();
        Assert.True(menu.quitDialog.activeSelf);
        Assert.False(menu.generalButton.activeSelf);
        // no() closes the dialog and opens a details?id= page, and moregames() then opens a
        // developer?id= page. Application.openedURLs is read by index in the order the pages were
        // opened.
        menu.no();
        EngineHost.Step();
        Assert.False(menu.quitDialog.activeSelf);
        Assert.Contains("details?id=", Application.openedURLs[0]);
        menu.moregames();
        Assert.Contains("developer?id=", Application.openedURLs[1]);
        menu.yes();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void StoryShowsOnFirstPlayAndItsPagesTurn()
    {
        StartMenu();
        // pehliBar has not been set to "han" yet, so StoryFunc shows the first story page and the
        // next button.
        menu.StoryFunc();
        Assert.True(menu.oneImg.activeSelf);
        Assert.True(menu.nextbtn.activeSelf);
        // Each next() plays 11Anim2 on the page leaving and 11Anim1 on the page arriving. The
        // second next() reaches the last page, hides the next button and shows letsAttackAnim.
        menu.next();
        Assert.True(menu.oneImg.animation.IsPlaying("11Anim2"));
        Assert.True(menu.TwoImg.animation.IsPlaying("11Anim1"));
        Assert.True(menu.previousbtn.activeSelf);
        menu.next();
        Assert.False(menu.nextbtn.activeSelf);
        Assert.True(menu.letsAttackAnim.activeSelf);
        // previous() takes storyImgCount back to 1 and plays 11Anim1 on the third page at speed
        // -1, which runs that clip backwards.
        menu.previous();
        Assert.Equal(1, menu.storyImgCount);
        Assert.Equal(-1, menu.ThreeImg.animation["11Anim1"].speed);
        Assert.True(menu.ThreeImg.animation.IsPlaying("11Anim1"));
        Assert.False(menu.letsAttackAnim.activeSelf);

        // With pehliBar set to "han", StoryFunc skips the story and shows the loading image, and
        // scene 1 has loaded after 1.02 s.
        PlayerPrefs.SetString("pehliBar", "han");
        menu.StoryFunc();
        Assert.True(menu.loadingImg.activeSelf);
        EngineHost.Run(1.02f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LevelButtonsLoadTheirScenesWithTheLoadingBar()
    {
        StartMenu();
        // levelLoad3 sets Store.weaponCount to 0, so a nonzero value is planted first.
        Store.weaponCount = 3;
        menu.levelLoad3();
        Assert.True(menu.loadingImg.activeSelf);
        Assert.Equal(0, Store.weaponCount);
        EngineHost.Step(3);
        // The load's progress is read three frames in. After one more frame the bar's x scale is
        // expected to equal that progress times 1.02, within three decimals.
        float progress = menu.Loading.progress;
        EngineHost.Step();
        Assert.True(progress > 0);
        Assert.Equal(progress * 1.02f, menu.LoadingBarFG.transform.localScale.x, 3);
        // levelLoad3 loads scene 4, not scene 3. The load lands between 0.5 s and 1 s: at 0.5 s
        // the loaded level is still 0.
        EngineHost.Run(0.5f);
        Assert.Equal(0, Application.loadedLevel);
        EngineHost.Run(0.5f);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void LevelOneRemembersTheStoryAndPracticeLoadsSceneNine()
    {
        StartMenu();
        // levelLoad1 writes "han" into pehliBar, the value that makes a later StoryFunc skip the
        // story.
        menu.levelLoad1();
        Assert.Equal("han", PlayerPrefs.GetString("pehliBar"));
        // goToPractice loads scene 9 within one frame.
        menu.goToPractice();
        EngineHost.Step();
        Assert.Equal(9, Application.loadedLevel);
    }

    [Fact]
    public void PracticeAndNextLevelButtonsPulse()
    {
        StartMenu();
        // The practice button and its hover copy take turns being shown: the hover copy by 0.42 s,
        // the plain button again by 0.82 s.
        Assert.True(menu.practice.activeSelf);
        Assert.False(menu.practiceHover.activeSelf);
        EngineHost.Run(0.42f);
        Assert.True(menu.practiceHover.activeSelf);
        Assert.False(menu.practice.activeSelf);
        EngineHost.Run(0.4f);
        Assert.True(menu.practice.activeSelf);
    }

    [Fact]
    public void TheNextOpenLevelPulses()
    {
        PlayerPrefs.SetString("LEVEL2", "true");
        StartMenu();
        // The lowest open level that is not yet played, level 2 here, pulses the same way: its
        // hover copy by 0.32 s and the plain button again by 0.62 s.
        Assert.True(menu.level2.activeSelf);
        Assert.False(menu.level2hover.activeSelf);
        EngineHost.Run(0.32f);
        Assert.True(menu.level2hover.activeSelf);
        Assert.False(menu.level2.activeSelf);
        EngineHost.Run(0.3f);
        Assert.True(menu.level2.activeSelf);
    }

    [Fact]
    public void HorizontalSwipeTurnsThePagesAndTwoReleasesMakeADoubleTap()
    {
        StartMenu();
        // Control turns the story pages through the menu it is given in livemenu.
        Control control = new GameObject("Control").AddComponent<Control>();
        control.livemenu = menu;
        EngineHost.Step();
        // A 200-pixel drag to the left with 10 pixels of vertical drift counts as a horizontal
        // swipe and leaves storyImgCount at 1.
        EngineHost.Touch(new Vector2(300, 100), TouchPhase.Began);
        EngineHost.Step();
        EngineHost.Touch(new Vector2(100, 110), TouchPhase.Moved);
        EngineHost.Step();
        EngineHost.Touch(new Vector2(100, 110), TouchPhase.Ended);
        EngineHost.Step();
        Assert.Equal(1, menu.storyImgCount);
        Assert.False(Control.DoubleTap);
        // A second Ended touch, with no Began between the two, sets the static DoubleTap and turns
        // no further page.
        EngineHost.Touch(new Vector2(100, 110), TouchPhase.Ended);
        EngineHost.Step();
        Assert.True(Control.DoubleTap);
        Assert.Equal(1, menu.storyImgCount);
    }

    [Fact]
    public void SelectionPagesPlayOnlyWhereUnlocked()
    {
        // LEVEL2 "false" keeps page 2 locked, and MusicOn "False" pauses the AudioListener when
        // the selection page starts.
        PlayerPrefs.SetString("LEVEL2", "false");
        PlayerPrefs.SetString("MusicOn", "False");
        SelectionMenuControl selection = Make<SelectionMenuControl>("Selection");
        selection.gameObject.AddComponent<AudioSource>();
        EngineHost.Step();
        Assert.True(AudioListener.pause);
        // The play, next and back buttons of the selection page, given as fractions of the screen.
        Rect play = new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.15f, Screen.height * 0.25f);
        Rect next = new Rect(Screen.width * 0.83f, Screen.height * 0.45f, Screen.width * 0.1f, Screen.height * 0.15f);
        Rect back = new Rect(Screen.width * 0.05f, Screen.height * 0.45f, Screen.width * 0.1f, Screen.height * 0.15f);
        // next() moves the static count to 2. Play on that locked page loads nothing, while back
        // to page 1 followed by play loads scene 2.
        ClickOn(next);
        Assert.Equal(2, SelectionMenuControl.count);
        ClickOn(play);
        Assert.Equal(0, Application.loadedLevel);
        ClickOn(back);
        Assert.Equal(1, SelectionMenuControl.count);
        ClickOn(play);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void BackOnTheFirstPageLoadsTheMenu()
    {
        // The loaded level is set to 8 first, so the load of scene 0 by back on page 1 can be
        // seen. With MusicOn unset, the listener is not paused.
        Application.loadedLevel = 8;
        SelectionMenuControl selection = Make<SelectionMenuControl>("Selection");
        selection.gameObject.AddComponent<AudioSource>();
        EngineHost.Step();
        Assert.False(AudioListener.pause);
        ClickOn(new Rect(Screen.width * 0.05f, Screen.height * 0.45f, Screen.width * 0.1f, Screen.height * 0.15f));
        Assert.Equal(0, Application.loadedLevel);
    }
}
