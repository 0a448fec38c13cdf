/*
 * Drives the OnGUI main menu by clicking the rects it exposes, as a player would. Each test checks
 * the PlayerPrefs keys, scene loads, time scale and static flags that follow. StartMenu adds the
 * menu's audio source and a separate GameMusic source, then steps a frame. Tests that need stored
 * keys set them before StartMenu. The menu moves between its main row, the practice panel, the
 * level map and the quit dialog through statics such as otherbuttons and Levels. Time stops while
 * the practice panel or the map covers the main row.
 */
using UnityEngine;
using Xunit;

/// <summary>The OnGUI menu: its buttons are clicked through the GUI as a player would.</summary>
public class MainMenuTests : SceneTest
{
    MainMenu menu;

    void StartMenu()
    {
        menu = Make<MainMenu>("Menu");
        menu.gameObject.AddComponent<AudioSource>();
        // A second audio source, named GameMusic, is created beside the menu's own.
        new GameObject("GameMusic").AddComponent<AudioSource>();
        EngineHost.Step();
    }

    [Fact]
    public void StartNormalisesTheKeys()
    {
        PlayerPrefs.SetString("LEVEL3", "true");
        PlayerPrefs.SetString("50m", "yes");
        PlayerPrefs.SetString("MusicOn", "False");
        PlayerPrefs.SetString("SoundOn", "off");
        Time.timeScale = 0.2f;
        StartMenu();
        // Start keeps the stored LEVEL3 and fills the unset LEVEL2 and move keys with "false". It
        // also writes "false" over the "yes" in 50m and "True" over the "off" in SoundOn, while
        // MusicOn "False" survives. count becomes 1 and a time scale of 0.2 is reset to 1.
        Assert.Equal("true", PlayerPrefs.GetString("LEVEL3"));
        Assert.Equal("false", PlayerPrefs.GetString("LEVEL2"));
        Assert.Equal("false", PlayerPrefs.GetString("50m"));
        Assert.Equal("false", PlayerPrefs.GetString("move"));
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(1, MainMenu.count);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MainRowOpensTheMapAndThePracticePanelAndTogglesTheSound()
    {
        StartMenu();
        // The sound button flips MusicOn and the music button flips SoundOn. The first click plays
        // one clip, and the music click, made with MusicOn now "False", adds no second clip.
        ClickOn(menu.rectSoundNormal);
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Single(menu.audio.played);
        ClickOn(menu.rectMusicNormal);
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Single(menu.audio.played);
        ClickOn(menu.rectSoundNormal);
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));

        // Practice hides the main row through otherbuttons and stops time, and the panel's back
        // button restores both.
        ClickOn(menu.rectPracticeNormal);
        Assert.False(MainMenu.otherbuttons);
        Assert.Equal(0, Time.timeScale);
        ClickOn(menu.rectBackPNormal);
        Assert.True(MainMenu.otherbuttons);
        Assert.Equal(1, Time.timeScale);

        ClickOn(menu.rectPlayNormal);
        Assert.True(MainMenu.Levels);
    }

    [Fact]
    public void PracticeDistancesLoadSceneTwoOnlyWhenUnlocked()
    {
        StartMenu();
        ClickOn(menu.rectPracticeNormal);
        // Start overwrote 50m with "false", so the 50 m button loads nothing and the practice
        // panel stays open.
        ClickOn(menu.rect50Normal);
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(MainMenu.otherbuttons);

        // 30 m needs no key. It loads scene 2, writes "yes" to thirty and "no" to fifty, and sets
        // the matching static flags.
        ClickOn(menu.rect30Normal);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("yes", PlayerPrefs.GetString("thirty"));
        Assert.Equal("no", PlayerPrefs.GetString("fifty"));
        Assert.True(MainMenu.isThirty);
        Assert.False(MainMenu.isFifty);
    }

    [Fact]
    public void AnUnlockedDistanceLoadsWithItsKey()
    {
        // A stored "true" in 100m survives Start, unlike the "yes" in 50m in the test above, so
        // the 100 m button loads scene 2 and marks hundred.
        PlayerPrefs.SetString("100m", "true");
        StartMenu();
        ClickOn(menu.rectPracticeNormal);
        ClickOn(menu.rect100Normal);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("yes", PlayerPrefs.GetString("hundred"));
        Assert.Equal("no", PlayerPrefs.GetString("thirty"));
        Assert.True(MainMenu.isHundred);
    }

    [Fact]
    public void LevelMapLoadsOpenLevels()
    {
        PlayerPrefs.SetString("LEVEL6", "true");
        StartMenu();
        ClickOn(menu.rectPlayNormal);
        // LEVEL2 was filled with "false", so level two loads nothing. LEVEL6 opens level six,
        // which loads scene 3.
        ClickOn(menu.rectTwoNormal);
        Assert.Equal(0, Application.loadedLevel);
        ClickOn(menu.rectSixNormal);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void LevelOneLoadsSceneOneAndBackClosesTheMap()
    {
        StartMenu();
        ClickOn(menu.rectPlayNormal);
        // The map stops time once a frame has passed. Its back button closes the map and restores
        // a time scale of 1, and level one loads scene 1 without any key.
        EngineHost.Step();
        Assert.Equal(0, Time.timeScale);
        ClickOn(menu.rectBackNormal);
        Assert.False(MainMenu.Levels);
        Assert.Equal(1, Time.timeScale);
        ClickOn(menu.rectPlayNormal);
        ClickOn(menu.rectOneNormal);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void EscapeClosesTheMapThenTogglesTheQuitDialog()
    {
        StartMenu();
        ClickOn(menu.rectPlayNormal);
        // The first Escape closes the map and the next one opens the quit dialog. No declines the
        // quit, and a further Escape reopens the dialog so Yes can be clicked.
        EngineHost.Press(KeyCode.Escape);
        EngineHost.Step();
        Assert.False(MainMenu.Levels);
        EngineHost.Press(KeyCode.Escape);
        EngineHost.Step();
        ClickOn(menu.rectNoNormal);
        Assert.False(Application.quitRequested);
        EngineHost.Press(KeyCode.Escape);
        EngineHost.Step();
        ClickOn(menu.rectYesNormal);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void HeldTouchEnlargesAButtonAndThePracticeButtonPulses()
    {
        StartMenu();
        // The touch uses the rect's centre in GUI coordinates, and the mouse uses screen
        // coordinates with y flipped, so both point at the Play button.
        Vector2 play = menu.rectPlayNormal.center;
        EngineHost.Mouse(new Vector2(play.x, Screen.height - play.y), false);
        // A Stationary touch over Play swaps in the hover rect for that frame, and on the
        // following frame the rect is back to normal.
        EngineHost.Touch(play, TouchPhase.Stationary);
        EngineHost.Step();
        Assert.Equal(menu.rectPlayHover, menu.rectPlay);
        EngineHost.Step();
        Assert.Equal(menu.rectPlayNormal, menu.rectPlay);

        // The practice button alternates about every 0.8 s: normal at 0.6 s, hover at 1.4 s and
        // normal again at 2.2 s, all counted from the start.
        EngineHost.Run(0.6f);
        Assert.Equal(menu.rectPracticeNormal, menu.rectPractice);
        EngineHost.Run(0.8f);
        Assert.Equal(menu.rectPracticeHover, menu.rectPractice);
        EngineHost.Run(0.8f);
        Assert.Equal(menu.rectPracticeNormal, menu.rectPractice);
    }
}
