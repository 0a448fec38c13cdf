/*
 * Runs the game's title screen as an immediate-mode GUI that Unity rebuilds in OnGUI. It switches
 * between four views by flags: the main buttons, a practice panel (otherbuttons false), a level
 * map (Levels true) and a quit dialog (isQuit true). Start lays out every button as a Normal and a
 * Hover rectangle scaled from the screen size, and fills in PlayerPrefs defaults. RectHover then
 * picks one rectangle of each pair on every GUI pass, before the buttons are drawn. Unlock state,
 * sound settings and the chosen practice distance are kept as PlayerPrefs strings that the buttons
 * re-read on each pass. An endless 0.8 second Invoke chain flips ishunt so that Update can pulse
 * the practice button.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class MainMenu : MonoBehaviour
{
	[NonSerialized]
	public static bool isPractice, Levels, ishunt, otherbuttons;
	float x, y, w, h;
	public GameObject mainObjects;
	public Texture  CongratsText;
	public Texture  practiceFailText,practiceCompleteText,moreLevelComingText,playNext50Text,playNext100Text,playNextMVText;
	public GameObject title;
	public Texture myImage,myImage2,myImag3,myImag4,myImag5,myImag6,leftArrow,rightArrow;
	public float vertical1;
	public float vertical2;
	public float vertical3;
	public float vertical4;
	public float vertical5;
	public float vertical6;
	[NonSerialized]
	public static int count;
	public float comfortZone = 70.0f;
	public float minSwipeDist = 14.0f;
	public float maxSwipeTime = 0.5f;
	float startTime;
	Vector2 startPos;
	bool couldBeSwipe;
	public SwipeDirection lastSwipe = SwipeDirection.None;
	public float lastSwipeTime;
	Texture playBtn;
	public Texture Enterbtn;
	public Texture soundOn, soundOff;
	public Texture levelwindow;
	public Texture musicOnText, musicOffText;
	public Texture texShare, texApp, texSoundOn, texSoundOff, texTitle, texQuit, quitText, DoyouText, texDialogue, practiceText, texCancel, texHelp;
	public Texture menu_bg, Slogon, BG;
	/// <summary>
	/// Every button is drawn with empty text and takes its whole look from mySkin.customStyles by
	/// index, so reordering that array in the skin changes which image each button shows.
	/// </summary>
	public GUISkin mySkin;
	/// <summary>
	/// Captured once when the component is constructed, so these keep the screen size from that
	/// moment; the layout in Start reads Screen directly instead.
	/// </summary>
	float SW = Screen.width;
	float SH = Screen.height;
	[NonSerialized]
	public static bool isMenuAds = true;
	[NonSerialized]
	public static bool showinterstial = true;
	bool isQuit;
	/// <summary>
	/// Only Escape in Update reads and clears isSetting here; while it is true and no other view is
	/// open, the main screen draws nothing.
	/// </summary>
	public bool isSetting, isHelp;
	[NonSerialized]
	public static bool isThirty = true, isFifty = true, isHundred = true, isMovingTarget = true;
	public AudioClip buttonClick;
	/// <summary>
	/// Each button has three rectangles. Normal and Hover are built in Start, and the plain one is
	/// what is actually drawn. That plain one is reassigned from the other two on every pass, by
	/// RectHover for most buttons and by Update for rectPractice.
	/// </summary>
	public Rect rectPractice, rectPracticeNormal, rectPracticeHover;
	public Rect rectPlay, rectPlayNormal, rectPlayHover;
	public Rect rectMG, rectMGNormal, rectMGHover;
	public Rect rectShare, rectShareNormal, rectShareHover;
	public Rect rectSound, rectSoundNormal, rectSoundHover;
	public Rect rectMusic, rectMusicNormal, rectMusicHover;
	public Rect rectYes, rectYesNormal, rectYesHover;
	public Rect rectNo, rectNoNormal, rectNoHover;
	public Rect rectBack, rectBackNormal, rectBackHover; 
	public Rect rectOne,rectOneNormal,rectOneHover;
	public Rect rectTwo, rectTwoNormal, rectTwoHover;
	public Rect rectThree, rectThreeNormal, rectThreeHover;
	public Rect rectFour, rectFourNormal, rectFourHover;
	public Rect rectFive, rectFiveNormal, rectFiveHover;
	public Rect rectSix, rectSixNormal, rectSixHover;
	public Rect rectSeven,rectSevenNormal, rectSevenHover;
	public Rect rect30,rect30Normal, rect30Hover;
	public Rect rect50,rect50Normal, rect50Hover;
	public Rect rect100, rect100Normal, rect100Hover;
	public Rect rectMV,rectMVNormal, rectMVHover;
	public Rect rectBackP, rectBackPNormal, rectBackPHover;
	/// <summary>
	/// A square whose side is 25.6% of the screen height, flush with the bottom-left corner; for
	/// example, at 1080 pixels high its side is about 276.5 and its top edge sits at y ≈ 803.5.
	/// </summary>
	Rect rectTryMe = new Rect (0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
	/// <summary>
	/// Runs once when the menu scene starts. It schedules the interstitial flag reset and the pulse
	/// chain, resets view state and time scale, and builds every button rectangle. It then
	/// normalizes the stored preferences so that later string comparisons only ever see known
	/// values.
	/// </summary>
	void Start(){
	
		Invoke ("adsCalling", 2.0f);
		isPractice = false;
		// Positions use fractions of width and height, but sizes use fractions of width only, so
		// buttons keep their aspect ratio on any screen. For example, at 1920×1080 rectPlayNormal
		// is at x 1440, y 864, and is 441.6 wide by 153.6 tall. Its Hover twin is 518.4 by 230.4
		// and is shifted up and left, so it swells around roughly the same spot.
		rectPracticeNormal = new Rect (Screen.width*0.03f, Screen.height*0.8f, Screen.width*0.23f, Screen.width*0.08f);
		rectPracticeHover = new Rect (Screen.width*0.01f, Screen.height*0.78f, Screen.width*0.255f, Screen.width*0.105f);
		rectPlayNormal = new Rect (Screen.width*0.75f, Screen.height*0.8f, Screen.width*0.23f, Screen.width*0.08f);
		rectPlayHover = new Rect (Screen.width*0.73f, Screen.height*0.77f, Screen.width*0.27f, Screen.width*0.12f);
		rectMGNormal = new Rect (Screen.width*0.03f, Screen.height*0.8f, Screen.width*0.23f, Screen.width*0.08f);
		rectMGHover = new Rect (Screen.width*0.01f, Screen.height*0.78f, Screen.width*0.27f, Screen.width*0.12f);
		rectShareNormal = new Rect (Screen.width*0.275f, Screen.height*0.8f, Screen.width*0.23f, Screen.width*0.08f);
		rectShareHover = new Rect (Screen.width*0.255f, Screen.height*0.78f, Screen.width*0.27f, Screen.width*0.12f);
		rectSoundNormal = new Rect (Screen.width*0.93f, Screen.height*0.015f, Screen.width*0.06f, Screen.width*0.04f);
		rectSoundHover = new Rect (Screen.width*0.91f, Screen.height*0.025f, Screen.width*0.08f, Screen.width*0.06f);
		rectMusicNormal = new Rect (Screen.width*0.515f, Screen.height*0.8f, Screen.width*0.23f, Screen.width*0.08f);
		rectMusicHover = new Rect (Screen.width*0.495f, Screen.height*0.78f, Screen.width*0.27f, Screen.width*0.12f);
		rectYesNormal = new Rect (Screen.width*0.34f, Screen.height*0.65f, Screen.width*0.1f, Screen.width*0.05f);
		rectYesHover = new Rect (Screen.width*0.32f, Screen.height*0.63f, Screen.width*0.15f, Screen.width*0.1f);
		rectNoNormal = new Rect (Screen.width*0.59f, Screen.height*0.65f, Screen.width*0.1f, Screen.width*0.05f);
		rectNoHover = new Rect (Screen.width*0.57f, Screen.height*0.63f, Screen.width*0.15f, Screen.width*0.1f);
		rectBackNormal = new Rect (Screen.width*0.05f, Screen.height*0.85f, Screen.width*0.14f, Screen.width*0.048f);
		rectBackHover = new Rect (Screen.width*0.03f, Screen.height*0.83f, Screen.width*0.16f, Screen.width*0.065f);
		rectOneNormal = new Rect (Screen.width*0.85f, Screen.height*0.28f, Screen.width*0.05f, Screen.width*0.05f);
		rectOneHover = new Rect (Screen.width*0.84f, Screen.height*0.27f, Screen.width*0.07f, Screen.width*0.07f);
		rectTwoNormal = new Rect (Screen.width*0.612f, Screen.height*0.06f, Screen.width*0.05f, Screen.width*0.05f);
		rectTwoHover = new Rect (Screen.width*0.602f, Screen.height*0.05f, Screen.width*0.07f, Screen.width*0.07f);
		rectThreeNormal = new Rect (Screen.width*0.76f, Screen.height*0.655f, Screen.width*0.05f, Screen.width*0.05f);
		rectThreeHover = new Rect (Screen.width*0.75f, Screen.height*0.645f, Screen.width*0.07f, Screen.width*0.07f);
		rectFourNormal = new Rect (Screen.width*0.533f, Screen.height*0.335f, Screen.width*0.05f, Screen.width*0.05f);
		rectFourHover = new Rect (Screen.width*0.523f, Screen.height*0.325f, Screen.width*0.07f, Screen.width*0.07f);
		rectFiveNormal = new Rect (Screen.width*0.438f, Screen.height*0.7f, Screen.width*0.05f, Screen.width*0.05f);
		rectFiveHover = new Rect (Screen.width*0.428f, Screen.height*0.69f, Screen.width*0.07f, Screen.width*0.07f);
		rectSixNormal = new Rect (Screen.width*0.2f, Screen.height*0.2f, Screen.width*0.05f, Screen.width*0.05f);
		rectSixHover = new Rect (Screen.width*0.19f, Screen.height*0.19f, Screen.width*0.07f, Screen.width*0.07f);
		rectSevenNormal = new Rect (Screen.width*0.12f, Screen.height*0.5f, Screen.width*0.05f, Screen.width*0.05f);
		rectSevenHover = new Rect (Screen.width*0.11f, Screen.height*0.49f, Screen.width*0.07f, Screen.width*0.07f);
		rect30Normal = new Rect (Screen.width*0.35f, Screen.height*0.4f, Screen.width*0.1f, Screen.width*0.05f);
		rect30Hover = new Rect (Screen.width*0.34f, Screen.height*0.39f, Screen.width*0.12f, Screen.width*0.07f);
		rect50Normal = new Rect (Screen.width*0.58f, Screen.height*0.4f, Screen.width*0.1f, Screen.width*0.05f);
		rect50Hover = new Rect (Screen.width*0.57f, Screen.height*0.39f, Screen.width*0.12f, Screen.width*0.07f);
		rect100Normal = new Rect (Screen.width*0.35f, Screen.height*0.6f, Screen.width*0.1f, Screen.width*0.05f);
		rect100Hover = new Rect (Screen.width*0.34f, Screen.height*0.59f, Screen.width*0.12f, Screen.width*0.07f);
		rectMVNormal = new Rect (Screen.width*0.57f, Screen.height*0.6f, Screen.width*0.115f, Screen.width*0.05f);
		rectMVHover = new Rect (Screen.width*0.56f, Screen.height*0.59f, Screen.width*0.135f, Screen.width*0.07f);
		rectBackPNormal = new Rect (Screen.width*0.07f, Screen.height*0.83f, Screen.width*0.14f, Screen.width*0.048f);
		rectBackPHover = new Rect (Screen.width*0.06f, Screen.height*0.82f, Screen.width*0.16f, Screen.width*0.065f);
		count = 1;
		// Starts the pulse half a second in; hunttrue and huntfalse then keep scheduling each
		// other, flipping ishunt every 0.8 seconds.
		Invoke ("hunttrue", 0.5f);
		ishunt = true;
		otherbuttons = true;
		// Restores full volume and normal time so the menu starts unpaused; the practice panel and
		// level map set timeScale to 0 when opened, and their back buttons set it back to 1.
		AudioListener.volume = 1;
		Time.timeScale = 1;
		if (isMenuAds)
			isMenuAds = false;
		// Each unlock key is rewritten as exactly "true" or "false". Any other stored text,
		// including a key that was never set, becomes "false", so a first run starts with levels 2
		// to 7 and the 50m, 100m and move practice modes locked.
		if (PlayerPrefs.GetString ("LEVEL2") == "true")
			PlayerPrefs.SetString ("LEVEL2", "true");
		else
			PlayerPrefs.SetString ("LEVEL2", "false");
		if (PlayerPrefs.GetString ("LEVEL3") == "true")
			PlayerPrefs.SetString ("LEVEL3", "true");
		else
			PlayerPrefs.SetString ("LEVEL3", "false");
		if (PlayerPrefs.GetString ("LEVEL4") == "true")
			PlayerPrefs.SetString ("LEVEL4", "true");
		else
			PlayerPrefs.SetString ("LEVEL4", "false");
		if (PlayerPrefs.GetString ("LEVEL5") == "true")
			PlayerPrefs.SetString ("LEVEL5", "true");
		else
			PlayerPrefs.SetString ("LEVEL5", "false");
		if (PlayerPrefs.GetString ("LEVEL6") == "true")
			PlayerPrefs.SetString ("LEVEL6", "true");
		else
			PlayerPrefs.SetString ("LEVEL6", "false");
		if (PlayerPrefs.GetString ("LEVEL7") == "true")
			PlayerPrefs.SetString ("LEVEL7", "true");
		else
			PlayerPrefs.SetString ("LEVEL7", "false");
		if (PlayerPrefs.GetString ("50m") == "true")
			PlayerPrefs.SetString ("50m", "true");
		else
			PlayerPrefs.SetString ("50m", "false");
		if (PlayerPrefs.GetString ("100m") == "true")
			PlayerPrefs.SetString ("100m", "true");
		else
			PlayerPrefs.SetString ("100m", "false");
		if (PlayerPrefs.GetString ("move") == "true")
			PlayerPrefs.SetString ("move", "true");
		else
			PlayerPrefs.SetString ("move", "false");

		// One save after all nine unlock keys are written.
		PlayerPrefs.Save ();
		// The sound keys default the other way: only an exact "False" is kept, and anything else,
		// including an unset key, becomes "True", so sound starts on.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save ();
			
		} else {
			PlayerPrefs.SetString ("MusicOn", "True");
			PlayerPrefs.Save ();
		}
		// Same normalization for SoundOn, which OnGUI flips through the rectMusic button.
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save ();
			
		} else {
			PlayerPrefs.SetString ("SoundOn", "True");
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Called once by Invoke two seconds after Start; it only clears the static interstitial flag,
	/// which then stays false for the rest of the run.
	/// </summary>
	void adsCalling(){
		if (showinterstial)
			showinterstial = false;
	}
	/// <summary>
	/// Runs every frame before the GUI passes: it logs both sound preferences, applies the
	/// practice-button pulse and handles the back key.
	/// </summary>
	void Update(){
		print ("SoundOn...." + PlayerPrefs.GetString("SoundOn"));
		print ("MusicOn...." + PlayerPrefs.GetString("MusicOn"));
		// On the main screen, with both the practice panel and level map closed, the practice
		// button follows the pulse: Normal while ishunt is true and Hover while it is false.
		// RectHover never touches rectPractice, so this is its only size source.
		if (otherbuttons && !Levels) {
			if (ishunt)
				rectPractice = rectPracticeNormal;
			else
				rectPractice = rectPracticeHover;
		}
		// Escape, which is also the Android back key, unwinds one layer: it closes settings if
		// open, otherwise leaves the level map and unpauses, otherwise toggles the quit dialog.
		// The practice panel has no case of its own, so Escape there opens the quit dialog on top.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (isSetting)
				isSetting = false;
			else {
				if (!Levels)
					isQuit = !isQuit;
				else {
					Levels=false;
					Time.timeScale=1;
				}
			}
		}
	}
	/// <summary>
	/// Unity may call this several times per frame for layout and repaint, so every button is
	/// redrawn and its click checked on each call. The nesting of isQuit, then Levels, then
	/// isSetting and otherbuttons decides which view is built.
	/// </summary>
	void OnGUI(){
		GUI.skin = mySkin;
		// Runs before any button is drawn, so each rectangle already reflects the current touch.
		RectHover ();
		if (!isQuit){
			if (!Levels) {
				if (!isSetting) {
					// Practice panel, reached from the practice button, which also paused time.
					// The 30 m mode is always open; the other three re-read their unlock key on
					// each pass.
					if(!otherbuttons){
						GUI.DrawTexture (new Rect (Screen.width * 0.24f, Screen.height * 0.19f, Screen.width * 0.55f, Screen.height * 0.61f), Slogon);
						GUI.DrawTexture (new Rect (Screen.width * 0.36f, Screen.height * 0.23f, Screen.width * 0.3f, Screen.width * 0.04f), practiceText);
						// Returns to the main buttons and unpauses.
						if (GUI.Button (rectBackP, string.Empty, mySkin.customStyles [12])) {
							if (PlayerPrefs.GetString ("MusicOn") == "True")
								audio.PlayOneShot (buttonClick, 2.0f);
							otherbuttons=true;
							Time.timeScale = 1;
						}
						// Each distance button restores normal time, starts the loading spinner
						// and requests scene index 2. It records the choice twice: as four yes/no
						// PlayerPrefs strings with exactly one "yes", and as the matching static
						// flags.
						if (GUI.Button (rect30, string.Empty, mySkin.customStyles [16])) {
							if (PlayerPrefs.GetString ("MusicOn") == "True")
								audio.PlayOneShot (buttonClick, 2.0f);
							Time.timeScale = 1;
							StartCoroutine (Load ());
							Application.LoadLevel (2);
							PlayerPrefs.SetString ("thirty", "yes");
							PlayerPrefs.SetString ("hundred", "no");
							PlayerPrefs.SetString ("fifty", "no");
							PlayerPrefs.SetString ("mov", "no");
							PlayerPrefs.Save ();
							isThirty = true;
							isFifty = false;
							isHundred = false;
							isMovingTarget = false;
						}
						// Unlock checks compare against the exact lowercase "true" that Start
						// writes, while the sound keys use capitalized "True" and "False".
						if (PlayerPrefs.GetString ("50m") == "true") {
							if (GUI.Button (rect50, string.Empty, mySkin.customStyles [13])) {
								if (PlayerPrefs.GetString ("MusicOn") == "True")
									audio.PlayOneShot (buttonClick, 2.0f);
								Time.timeScale = 1;
								StartCoroutine (Load ());
								Application.LoadLevel (2);
								PlayerPrefs.SetString ("thirty", "no");
								PlayerPrefs.SetString ("hundred", "no");
								PlayerPrefs.SetString ("fifty", "yes");
								PlayerPrefs.SetString ("mov", "no");
								PlayerPrefs.Save ();
								isThirty = false;
								isFifty = true;
								isHundred = false;
								isMovingTarget = false;
							}
						} else {
							// While locked, the mode is still drawn in its normal style but its
							// click result is ignored. A second button in style 18 is drawn over
							// it at a fixed offset, and neither click does anything.
							GUI.Button (rect50, string.Empty, mySkin.customStyles [13]);
							GUI.Button (new Rect (Screen.width * 0.615f, Screen.height * 0.45f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);		
						}
			
						if (PlayerPrefs.GetString ("100m") == "true") {
							if (GUI.Button (rect100, string.Empty, mySkin.customStyles [14])) {
								if (PlayerPrefs.GetString ("MusicOn") == "True")
									audio.PlayOneShot (buttonClick, 2.0f);
								Time.timeScale = 1;
								StartCoroutine (Load ());
								Application.LoadLevel (2);
								PlayerPrefs.SetString ("thirty", "no");
								PlayerPrefs.SetString ("hundred", "yes");
								PlayerPrefs.SetString ("fifty", "no");
								PlayerPrefs.SetString ("mov", "no");
								PlayerPrefs.Save ();
								isThirty = false;
								isFifty = false;
								isHundred = true;
								isMovingTarget = false;
							}
						} else {
							GUI.Button (rect100, string.Empty, mySkin.customStyles [14]);
							GUI.Button (new Rect (Screen.width * 0.385f, Screen.height * 0.65f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);		
						}
			
						if (PlayerPrefs.GetString ("move") == "true") {
							if (GUI.Button (rectMV, string.Empty, mySkin.customStyles [15])) {
								if (PlayerPrefs.GetString ("MusicOn") == "True")
									audio.PlayOneShot (buttonClick, 2.0f);
								Time.timeScale = 1;
								StartCoroutine (Load ());
								Application.LoadLevel (2);
								PlayerPrefs.SetString ("thirty", "no");
								PlayerPrefs.SetString ("hundred", "no");
								PlayerPrefs.SetString ("fifty", "no");
								PlayerPrefs.SetString ("mov", "yes");
								PlayerPrefs.Save ();
								isThirty = false;
								isFifty = false;
								isHundred = false;
								isMovingTarget = true;
							}
						} else {
							GUI.Button (rectMV, string.Empty, mySkin.customStyles [15]);
							GUI.Button (new Rect (Screen.width * 0.615f, Screen.height * 0.65f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);		
						}
					}
				// Main buttons, hidden while the practice panel is open.
				if (otherbuttons) {
					if (GUI.Button (rectPractice, string.Empty, mySkin.customStyles[26])){
						if (PlayerPrefs.GetString ("MusicOn") == "True")audio.PlayOneShot (buttonClick,2.0f);
						isPractice=true;
						otherbuttons=false;
						// Opening practice pauses time; only the panel's back or distance buttons
						// set it back to 1.
						Time.timeScale=0;
						
					}
					if (GUI.Button (rectPlay, string.Empty, mySkin.customStyles [5])) {
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							audio.PlayOneShot (buttonClick, 2.0f);
						isPractice=false;
						// Play only opens the level map; the map branch pauses time on its first
						// pass.
						Levels = true;
					}
					if (GUI.Button (rectShare, string.Empty, mySkin.customStyles [10])) {
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							audio.PlayOneShot (buttonClick, 2.0f);
					}
				}
					if (otherbuttons) {
						// The rectSound button shows and flips MusicOn, the same key every click
						// sound here checks, so turning it off also silences button clicks. Style
						// 3 is drawn while MusicOn is "True" and style 4 otherwise. Tapping it
						// while off plays no click, because the check runs before the key is set
						// to "True".
						if (PlayerPrefs.GetString ("MusicOn") == "True") {
							if (GUI.Button (rectSound, string.Empty, mySkin.customStyles [3])) {
								if (PlayerPrefs.GetString ("MusicOn") == "True")
									audio.PlayOneShot (buttonClick, 2.0f);
								PlayerPrefs.SetString ("MusicOn", "False");
								PlayerPrefs.Save ();
							}
						} else {
							if (GUI.Button (rectSound, string.Empty, mySkin.customStyles [4])) {
								if (PlayerPrefs.GetString ("MusicOn") == "True")
									audio.PlayOneShot (buttonClick, 2.0f);
								PlayerPrefs.SetString ("MusicOn", "True");
								PlayerPrefs.Save ();
							}
						}
			
						// The rectMusic button flips SoundOn instead, with style 6 while on and
						// style 7 while off; its own click sound still depends on MusicOn.
						if (PlayerPrefs.GetString ("SoundOn") == "True") {
							if (GUI.Button (rectMusic, string.Empty, mySkin.customStyles [6])) {
								if (PlayerPrefs.GetString ("MusicOn") == "True")
									audio.PlayOneShot (buttonClick, 2.0f);
								PlayerPrefs.SetString ("SoundOn", "False");
								PlayerPrefs.Save ();
				
							}
						} else {
							if (GUI.Button (rectMusic, string.Empty, mySkin.customStyles [7])) {
								if (PlayerPrefs.GetString ("MusicOn") == "True")
									audio.PlayOneShot (buttonClick, 2.0f);
								PlayerPrefs.SetString ("SoundOn", "True");
								PlayerPrefs.Save ();
				
							}
						}
					}
				}
			} else {
			// Set on every pass while the map is shown, so the game stays paused however the map
			// was opened; only its back button or Escape sets time back to 1.
			Time.timeScale=0;	
				// Full-screen backdrop for the map; the level buttons sit on it at fixed screen
				// fractions.
				GUI.DrawTexture(new Rect(Screen.width*0	,Screen.height*0	,Screen.width*1,Screen.height*1),levelwindow);
				// Closes the map and unpauses, returning to the main buttons.
				if (GUI.Button (rectBack, string.Empty, mySkin.customStyles [12])) {
					if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 2.0f);
					Levels = false;
					Time.timeScale = 1;
				}

				
				// Level 1 is always playable. Before loading scene 1, it turns the AudioSource on
				// the GameMusic object down to a quarter of full volume; the other level buttons
				// leave the music volume as it is.
				if (GUI.Button (rectOne, string.Empty, mySkin.customStyles [19])) {
					GameObject.Find ("GameMusic").GetComponent<AudioSource>().audio.volume = 0.25f;
					if (PlayerPrefs.GetString ("MusicOn") == "True")
						audio.PlayOneShot (buttonClick, 2.0f);
					StartCoroutine (Load ());
					Application.LoadLevel (1);
				}
				// When their key is "true", levels 2 to 5 load scene 1, and levels 6 and 7 load
				// scene 3. Start limits each key to "true" or "false", so the last else runs only
				// if some other value has been stored. For levels 2 to 5, that branch puts the
				// style 18 overlay at a different spot from the "false" branch.
				if (PlayerPrefs.GetString ("LEVEL2") == "false") {
					GUI.Button (rectTwo, string.Empty, mySkin.customStyles [20]);
					GUI.Button (new Rect (Screen.width * 0.62f, Screen.height * 0.12f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				} else if (PlayerPrefs.GetString ("LEVEL2") == "true") {				
					if (GUI.Button (rectTwo, string.Empty, mySkin.customStyles [20])) {
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							audio.PlayOneShot (buttonClick, 2.0f);
						StartCoroutine (Load ());
						Application.LoadLevel (1);
					}
				} else {
					GUI.Button (rectTwo, string.Empty, mySkin.customStyles [20]);
					GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.14f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				}
			
				if (PlayerPrefs.GetString ("LEVEL3") == "false") {
					GUI.Button (rectThree, string.Empty, mySkin.customStyles [21]);
					GUI.Button (new Rect (Screen.width * 0.765f, Screen.height * 0.715f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				} else if (PlayerPrefs.GetString ("LEVEL3") == "true") {				
					if (GUI.Button (rectThree, string.Empty, mySkin.customStyles [21])) {
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							audio.PlayOneShot (buttonClick, 2.0f);
						StartCoroutine (Load ());
						Application.LoadLevel (1);
					}
				} else {
					GUI.Button (rectThree, string.Empty, mySkin.customStyles [21]);
					GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.625f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				}
			
				if (PlayerPrefs.GetString ("LEVEL4") == "false") {
					GUI.Button (rectFour, string.Empty, mySkin.customStyles [22]);
					GUI.Button (new Rect (Screen.width * 0.535f, Screen.height * 0.403f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				} else if (PlayerPrefs.GetString ("LEVEL4") == "true") {				
					if (GUI.Button (rectFour, string.Empty, mySkin.customStyles [22])) {
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							audio.PlayOneShot (buttonClick, 2.0f);
						StartCoroutine (Load ());
						Application.LoadLevel (1);
					}
				} else {
					GUI.Button (rectFour, string.Empty, mySkin.customStyles [22]);
					GUI.Button (new Rect (Screen.width * 0.42f, Screen.height * 0.89f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				}
				if (PlayerPrefs.GetString ("LEVEL5") == "false") {
					GUI.Button (rectFive, string.Empty, mySkin.customStyles [23]);
					GUI.Button (new Rect (Screen.width * 0.44f, Screen.height * 0.758f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				} else if (PlayerPrefs.GetString ("LEVEL5") == "true") {				
					if (GUI.Button (rectFive, string.Empty, mySkin.customStyles [23])) {
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							audio.PlayOneShot (buttonClick, 2.0f);
						StartCoroutine (Load ());
						Application.LoadLevel (1);
					}
				} else {
					GUI.Button (rectFive, string.Empty, mySkin.customStyles [23]);
					GUI.Button (new Rect (Screen.width * 0.12f, Screen.height * 0.38f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				}

				if (PlayerPrefs.GetString ("LEVEL6") == "false") {
					GUI.Button (rectSix, string.Empty, mySkin.customStyles [24]);
					GUI.Button (new Rect (Screen.width * 0.205f, Screen.height * 0.27f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				} else if (PlayerPrefs.GetString ("LEVEL6") == "true") {				
					if (GUI.Button (rectSix, string.Empty, mySkin.customStyles [24])) {
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							audio.PlayOneShot (buttonClick, 2.0f);
						StartCoroutine (Load ());
						Application.LoadLevel (3);
					}
				} else {
					GUI.Button (rectSeven, string.Empty, mySkin.customStyles [24]);
					GUI.Button (new Rect (Screen.width * 0.205f, Screen.height * 0.27f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				}

				if (PlayerPrefs.GetString ("LEVEL7") == "false") {
					GUI.Button (rectSeven, string.Empty, mySkin.customStyles [25]);
					GUI.Button (new Rect (Screen.width * 0.125f, Screen.height * 0.57f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				} else if (PlayerPrefs.GetString ("LEVEL7") == "true") {				
					if (GUI.Button (rectSeven, string.Empty, mySkin.customStyles [25])) {
						if (PlayerPrefs.GetString ("MusicOn") == "True")
							audio.PlayOneShot (buttonClick, 2.0f);
						StartCoroutine (Load ());
						Application.LoadLevel (3);
					}
				} else {
					GUI.Button (rectSeven, string.Empty, mySkin.customStyles [25]);
					GUI.Button (new Rect (Screen.width * 0.125f, Screen.height * 0.57f, Screen.width * 0.04f, Screen.width * 0.05f), string.Empty, mySkin.customStyles [18]);
				}
			}
		} else {
			// Quit dialog, drawn in place of every other view while isQuit is set; No or Escape
			// closes it.
			GUI.DrawTexture (new Rect (Screen.width * 0.24f, Screen.height * 0.19f, Screen.width * 0.55f, Screen.height * 0.61f), texQuit);
			GUI.DrawTexture (new Rect (Screen.width * 0.43f, Screen.height * 0.23f, Screen.width * 0.16f, Screen.width * 0.045f), quitText);
			GUI.DrawTexture (new Rect (Screen.width * 0.28f, Screen.height * 0.44f, Screen.width * 0.48f, Screen.width * 0.045f), DoyouText);
			if (GUI.Button (rectYes, string.Empty, mySkin.customStyles [8])) {
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (buttonClick, 2.0f);
				// Application.Quit ends the player on device builds and has no effect in the
				// editor.
				Application.Quit ();
			}
			if (GUI.Button (rectNo, string.Empty, mySkin.customStyles [9])) {
				if (PlayerPrefs.GetString ("MusicOn") == "True")
					audio.PlayOneShot (buttonClick, 2.0f);
				isQuit = false;
			}
		}
	}
	/// <summary>
	/// Swaps each button between its Normal and Hover rectangle. Hover is used only while at least
	/// one finger touches the screen and the pointer lies inside the rectangle as last drawn.
	/// Because the test uses last pass's rectangle, a finger in the larger Hover area keeps the
	/// button enlarged. With no active touch, such as with a mouse alone, every rectangle stays
	/// Normal.
	/// </summary>
	public void RectHover ()
	{
		// Input.mousePosition counts y up from the bottom, but GUI rectangles count down from the
		// top, so y is flipped; for example, at 1080 pixels high a touch at y 100 becomes GUI y
		// 980.
		Vector2 clickPoint = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (rectBack.Contains (clickPoint) && Input.touchCount > 0) {
			rectBack = rectBackHover;
		} else {
			rectBack = rectBackNormal;
		}
		if (rectPlay.Contains (clickPoint) && Input.touchCount > 0) {
			rectPlay = rectPlayHover;
		} else {
			rectPlay = rectPlayNormal;
		}	
		if (rectMG.Contains (clickPoint) && Input.touchCount > 0) {
			rectMG = rectMGHover;
		} else {
			rectMG = rectMGNormal;
		}
		if (rectShare.Contains (clickPoint) && Input.touchCount > 0) {
			rectShare = rectShareHover;
		} else {
			rectShare = rectShareNormal;
		}	
		
		if (rectSound.Contains (clickPoint) && Input.touchCount > 0) {
			rectSound = rectSoundHover;
		} else {
			rectSound = rectSoundNormal;
		}
		if (rectMusic.Contains (clickPoint) && Input.touchCount > 0) {
			rectMusic = rectMusicHover;
		} else {
			rectMusic = rectMusicNormal;
		}
		if (rectYes.Contains (clickPoint) && Input.touchCount > 0) {
			rectYes = rectYesHover;
		} else {
			rectYes = rectYesNormal;
		}
		if (rectNo.Contains (clickPoint) && Input.touchCount > 0) {
			rectNo = rectNoHover;
		} else {
			rectNo = rectNoNormal;
		}
		if (rectOne.Contains(clickPoint) && Input.touchCount > 0) {
			rectOne = rectOneHover;
		} else {
			rectOne = rectOneNormal;
		}
		if (rectTwo.Contains(clickPoint) && Input.touchCount > 0) {
			rectTwo = rectTwoHover;
		} else {
			rectTwo = rectTwoNormal;
		}
		if (rectThree.Contains(clickPoint) && Input.touchCount > 0) {
			rectThree = rectThreeHover;
		} else {
			rectThree = rectThreeNormal;
		}
		if (rectFour.Contains(clickPoint) && Input.touchCount > 0) {
			rectFour = rectFourHover;
		} else {
			rectFour = rectFourNormal;
		}
		if (rectFive.Contains(clickPoint) && Input.touchCount > 0) {
			rectFive = rectFiveHover;
		} else {
			rectFive = rectFiveNormal;
		}
		if (rectSix.Contains(clickPoint) && Input.touchCount > 0) {
			rectSix = rectSixHover;
		} else {
			rectSix = rectSixNormal;
		}
		if (rectSeven.Contains(clickPoint) && Input.touchCount > 0) {
			rectSeven = rectSevenHover;
		} else {
			rectSeven = rectSevenNormal;
		}
		if (rect30.Contains(clickPoint) && Input.touchCount > 0) {
			rect30 = rect30Hover;
		} else {
			rect30 = rect30Normal;
		}
		if (rect50.Contains(clickPoint) && Input.touchCount > 0) {
			rect50 = rect50Hover;
		} else {
			rect50 = rect50Normal;
		}
		if (rect100.Contains(clickPoint) && Input.touchCount > 0) {
			rect100 = rect100Hover;
		} else {
			rect100 = rect100Normal;
		}
		if (rectMV.Contains(clickPoint) && Input.touchCount > 0) {
			rectMV = rectMVHover;
		} else {
			rectMV = rectMVNormal;
		}
		if (rectBackP.Contains(clickPoint) && Input.touchCount > 0) {
			rectBackP = rectBackPHover;
		} else {
			rectBackP = rectBackPNormal;
		}
	}
	/// <summary>
	/// Together with huntfalse, forms an endless timer: each sets ishunt and schedules the other
	/// after 0.8 seconds, giving a 1.6 second cycle; nothing here cancels it.
	/// </summary>
	public void hunttrue(){
		ishunt = true;
		Invoke ("huntfalse", 0.8f);
	}
	public void huntfalse(){
		ishunt = false;
		Invoke ("hunttrue", 0.8f);
	}
	/// <summary>
	/// Fills texture fields by asset name from a Resources folder, replacing any values set in the
	/// Inspector; Resources.Load returns null when no asset has that name, leaving the field null.
	/// </summary>
	void LoadMyResources(){
		
		playBtn = (Texture)Resources.Load("Play",typeof(Texture));
		musicOnText = (Texture)Resources.Load("Music_On_Btn",typeof(Texture));
		musicOffText = (Texture)Resources.Load("Music_Off_Btn",typeof(Texture));
		texShare =(Texture)Resources.Load("Share_Btn",typeof(Texture));
		texApp = (Texture)Resources.Load("more_apps_btn", typeof(Texture));
		texSoundOn = (Texture)Resources.Load("Sound_On_Btn", typeof(Texture));
		texSoundOff = (Texture)Resources.Load("Sound_Off_Btn",typeof(Texture));
		
		texDialogue = (Texture)Resources.Load("Dialogue",typeof(Texture));
		texCancel =(Texture)Resources.Load("cancel",typeof(Texture));	
		texHelp = (Texture)Resources.Load("texHelp",typeof(Texture));
	}
	/// <summary>
	/// Started just before each Application.LoadLevel call so the device's activity spinner shows
	/// while the next scene loads. It sets the large Android style, starts the indicator and waits
	/// one frame before finishing.
	/// </summary>
	public IEnumerator Load(){
			
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			yield return new WaitForSeconds(0);
			
			
		}
	
}
