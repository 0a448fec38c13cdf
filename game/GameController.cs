/*
 * Runs one level's session: it resets the shared static flags at scene start, shows the fail or
 * clear dialog while those flags are set, and handles the pause, store, weapon, zoom and
 * navigation buttons. Other scripts communicate with it through static fields such as
 * missionComplete, isGUI and onDeath. The pause and store handlers freeze play by setting
 * Time.timeScale to 0. The resume, next, restart and menu handlers set it back to 1 and restore
 * the controls that were hidden. Several methods read or write the static fields of FireButton,
 * Store and StatsControl to track the selected weapon and the arrow and coin counts.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
	/// <summary>
	/// Crosshair rectangles sized at half the targetPointer texture; crossRectH is placed higher on
	/// screen, centred on 79.5% of the height instead of the full height.
	/// </summary>
	Rect crossRect;
	Rect crossRectH;
	public Texture2D targetPointer;
	
	public GUISkin guiSkin;
	public Texture texPause;
	public Texture texBG,texSnipper;
	public Texture FireTexture,FireTextureHover;
	public Texture CoinsTexture;
	public GUITexture joystick;
	public GameObject touchpad;
	public GUITexture roundTex;
	public GameObject fireButton;
	public GameObject level;
	public GameObject playerRagdoll;


	/// <summary>
	/// These statics are shared between scripts and keep their values across scene loads, so Start
	/// resets each one when a level begins.
	/// </summary>
	public static bool isGUI = false;
	public static bool levelFailed;
	public static bool isPause;
	public static bool getHit = false;
	public static bool isSnipper;
	public static bool  playerDeath;
	public static bool  onDeath;
	public static bool  missionComplete;
	public static int gemCounter=0,score,totalArrows;
	public static float MAX_HEALTH;
	public static int coinsTotal,XpTotal;
	private int bestScore;
	public int timeReload;
	public bool Once;
	public bool levelComplete,levelFailAds,isDeathAds,LevelClearAds,isPauseAds=true;
    public GameObject tip1, tip2, tip3, tip4;
    public GameObject hoseTrigger;
	public GameObject katana, axe, sword, hammer, mace, skull;
	public GameObject pauseDialog, levelFailDialog,levelClearDialog;
    public Store store;
	public GameObject healthBar;
	public GameObject pausebtn, storebtn, zoombtn, weaponbtn;
	public CapsuleCollider playerCapsule;
	public AnimationClip dieAnim;
	public GameObject storeGrafix,weaponGrafix;
	public GameObject TopBar;
	public GameObject ReviveNow;
	public bool isRevive;
	public GameObject playerCam, storeCam;


	public AudioClip buttonClick;
	public AudioClip playerRunSound;
	public AudioClip HorseRunSound;
	public bool isRun;	
	
	private string textTime;
	private int minutes, seconds, fraction;
	public GUIStyle timerStyle;
	public static int myTimer;
	private int currentTime;
	
	/// <summary>
	/// Screen-relative button rectangles; HoverControl copies either the Normal or the Hover
	/// variant into rectPause, rectFire and rectSniper.
	/// </summary>
	public Rect rectPause,rectPauseNormal,rectPauseHover,rectFire,rectFireNormal,rectFireHover,rectSniper,rectSniperNormal,rectSniperHover;
	
	/// <summary>
	/// Puts every flag, counter, dialog and control back to its starting state, so nothing carries
	/// over from the previous scene through the statics.
	/// </summary>
	public virtual void Start()
	{
		myTimer = 0;
		isRun = true;
		isRevive = false;
		pauseDialog.SetActive(false);		
		levelFailDialog.SetActive(false);
		levelClearDialog.SetActive(false);
		crossRect = new Rect((Screen.width *1.002f- targetPointer.width / 2) / 2, (Screen.height- targetPointer.height / 2) / 2, targetPointer.width / 2, targetPointer.height / 2);
		crossRectH = new Rect((Screen.width * .995f - targetPointer.width / 2) / 2, (Screen.height * .795f - targetPointer.height / 2) / 2, targetPointer.width / 2, targetPointer.height / 2);
		totalArrows = 10;
		// Example on a 1920x1080 screen: the pause button sits at x 1699.2 and y 37.8 and is 108
		// by 108; its size comes from the screen height, so it stays square.
		rectPauseNormal =new Rect(Screen.width * 0.885f, Screen.height * 0.035f, Screen.height * 0.1f, Screen.height * 0.1f );
		rectPauseHover =new Rect(Screen.width * 0.87f, Screen.height * 0.025f, Screen.height * 0.14f, Screen.height * 0.14f );
		rectFireNormal =new Rect(Screen.width * 0.845f, Screen.height * 0.747f, Screen.width * 0.14f, Screen.width * 0.14f );
		rectFireHover =new Rect(Screen.width * 0.83f, Screen.height * 0.72f, Screen.width * 0.18f, Screen.width * 0.17f );		
		rectSniperNormal =new Rect(Screen.width * 0.8f, Screen.height * 0.45f, Screen.height * 0.18f, Screen.height * 0.18f );
		rectSniperHover =new Rect(Screen.width * 0.79f, Screen.height * 0.43f, Screen.height * 0.22f, Screen.height * 0.22f );
		levelComplete = true;
		levelFailAds = true;
		Once = true;
		// The GUI flag starts on only in scenes 7 and 9 and off in every other scene.
		if (Application.loadedLevel != 7 && Application.loadedLevel != 9)
            isGUI = false;
		else
			isGUI = true;
		LevelClearAds = true;
		isDeathAds = true;
		AudioListener.volume = 1;
		PlayerPrefs.SetInt ("selectlevel", 1);
		PlayerPrefs.Save ();
		isPauseAds = true;
		levelFailed = false;		
		Time.timeScale = 1;
		coinsTotal = 0;	
		XpTotal = 0;
		minutes = 0;
		seconds = 0;
		fraction = 0;
		// The timer font is 5% of the screen width, so 96 px on a 1920-wide screen.
		timerStyle.fontSize = (int) (Screen.width * 0.05f);
		timerStyle.normal.textColor = Color.white; 		
	
		playerDeath = false;
		isSnipper = false;
		missionComplete = false;
		joystick.enabled = true;
		touchpad.SetActive (true);
		fireButton.SetActive (true);
		onDeath = false;
		isPause =false;
		score = 0;	
		MAX_HEALTH =1000;
		
		// colliderSet runs half a second after Start rather than immediately.
		Invoke ("colliderSet", .5f);
		// The zoom button is shown when weaponCount is 0. Otherwise it is hidden, except in scene
		// 4, where it keeps its scene state.
		if(Store.weaponCount==0)
		zoombtn.SetActive(true);
		else if(Application.loadedLevel != 4)
		zoombtn.SetActive(false);
	}
	
	/// <summary>
	/// Shows the level's end: a failed level or the player's death shows the fail dialog, a
	/// completed mission the clear dialog. next, restart and menu hide them and clear the flags.
	/// </summary>
	public virtual void Update()
	{
		// This check repeats every frame, so hiding a dialog without clearing its flag makes it
		// reappear on the next frame.
		if(levelFailed || onDeath)
		levelFailDialog.SetActive(true);
		if(missionComplete)
		levelClearDialog.SetActive(true);
	}
	       
	/// <summary>
	/// When riding is enabled, raises the player capsule's centre to y 1.59 and hides the weapon
	/// button; resume keeps that button hidden on horseback too.
	/// </summary>
	public virtual void colliderSet()
	{
		if(FireButton.enableHorse)
		{
			float capYPos = 1.59f;
			playerCapsule.center = new 	Vector3(playerCapsule.center.x, capYPos,	playerCapsule.center.z);	
			weaponbtn.SetActive(false);
		}		
	}	
	
	 	
	public virtual void practice()
	{
		Application.LoadLevel(9);
	}	
			
	public virtual void runAgain()
	{
		isRun = true;
	}	
	
		
	/// <summary>
	/// In any scene other than 9, the level fails regardless of arrows. In scene 9, it fails only
	/// once noOfArrows is 0 or less.
	/// </summary>
	public virtual void levelfailfunc()
	{
		if(StatsControl.noOfArrows<=0)
			levelFailed = true;			
		if(Application.loadedLevel!=9)
		levelFailed = true;
	}		
	
	public virtual void DeathDialogueBox()
	{
		onDeath = true;
	}	
		
	/// <summary>
	/// Swaps each button rectangle to its larger hover version while a touch is down inside it, and
	/// back to normal otherwise.
	/// </summary>
	public virtual void HoverControl()
	{
		// Input.mousePosition has its origin at the bottom-left, while GUI rectangles measure from
		// the top-left, so y is flipped before testing.
		Vector2 mouseOrigin = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			
			if(rectPause.Contains(mouseOrigin) && Input.touchCount > 0)
				rectPause = 	rectPauseHover;	
			else 
				rectPause = rectPauseNormal;
			
			if(rectFire.Contains(mouseOrigin) && Input.touchCount > 0)
				rectFire = 	rectFireHover;	
			else 
				rectFire = rectFireNormal;
			
			if(rectSniper.Contains(mouseOrigin) && Input.touchCount > 0)
				rectSniper = 	rectSniperHover;	
			else 
				rectSniper = rectSniperNormal;
			
	}	
	
	/// <summary>
	/// Opens the store over a frozen game: it switches to the store camera and hides the top bar
	/// and tips.
	/// </summary>
	public virtual void StoreBtnFunc()
	{			
		if(PlayerPrefs.GetString("MusicOn")=="True")
		audio.PlayOneShot(buttonClick, 0.2F);
		
		TopBar.SetActive(false);
		storeGrafix.SetActive(true);		
		storeCam.SetActive(true);
		playerCam.SetActive(false);
		
        // Both failure flags are cleared as well as the dialog, or Update would show the fail
        // dialog again on the next frame.
        levelFailDialog.SetActive(false);       
        levelFailed = false;
        onDeath = false;
        Time.timeScale = 0;

        tip1.SetActive(false);
        tip2.SetActive(false);
        tip3.SetActive(false);
        tip4.SetActive(false);

        AudioListener.volume = 1;        
	}
	
	/// <summary>
	/// Like StoreBtnFunc, but it opens the weapon panel and leaves the fail state and tips
	/// untouched.
	/// </summary>
	public virtual void WeaponBtnFunc()
	{			
		if(PlayerPrefs.GetString("MusicOn")=="True")
		audio.PlayOneShot(buttonClick, 0.2F);
		
		TopBar.SetActive(false);
		weaponGrafix.SetActive(true);		
		storeCam.SetActive(true);
		playerCam.SetActive(false);
		
		Time.timeScale = 0;		 
	}
	
	/// <summary>
	/// Cycles the bow and the unlocked melee weapons, using Store.weaponCount as the position in
	/// the cycle.
	/// </summary>
	public virtual void weaponChange()
	{		
		if(PlayerPrefs.GetString("MusicOn")=="True")
		audio.PlayOneShot(buttonClick, 0.2F);
		
		// A count of 0 means the cycle is starting over, so bow and sword mode swap. Example from
		// the bow: bowSelected becomes false, the count rises to 1 and the katana is shown.
		if(Store.weaponCount == 0)
		{			
			FireButton.swordSelected = !FireButton.swordSelected;	
			FireButton.bowSelected = !FireButton.bowSelected;	
			FireButton.ShootAnim = !FireButton.ShootAnim;	
			isSnipper = false;
			Store.weaponCount = 0;
		}				
		
		Store.weaponCount ++;
		// When this press lands on the bow, every melee model is hidden, zoom comes back and the
		// count returns to 0, so the next press swaps back to sword mode.
		if(FireButton.bowSelected)
		{
			// keeping all guns off
			skull.SetActive(false);
			mace.SetActive(false);
			hammer.SetActive(false);
			sword.SetActive(false);
			axe.SetActive(false);
			katana.SetActive(false);
			
			zoombtn.SetActive(true);
			FireButton.isSpeedOne = true;
			FireButton.isZero = false;
			Store.weaponCount = 0;
			
		}			
		else 
		{
			// Each step shows one weapon and checks the unlock key of the next one. If that key is
			// not "true", the count drops to 0, so the next press returns to the bow instead of
			// advancing.
			if(Store.weaponCount == 1)
			{
				skull.SetActive(false);
				mace.SetActive(false);
				hammer.SetActive(false);
				sword.SetActive(false);
				axe.SetActive(false);
				katana.SetActive(true);	
				// Example: with "axe" unlocked the count stays at 1, so the next press makes it 2
				// and shows the axe. Without it, the next press goes back to the bow.
				if(PlayerPrefs.GetString("axe") != "true")
				Store.weaponCount = 0;
				
			}			
			else if(Store.weaponCount == 2)
			{
				if(PlayerPrefs.GetString("sword") != "true")
				Store.weaponCount = 0;
				skull.SetActive(false);
				mace.SetActive(false);
				hammer.SetActive(false);
				sword.SetActive(false);
				katana.SetActive(false);
				axe.SetActive(true);
			}						
			else if(Store.weaponCount == 3)
			{
				if(PlayerPrefs.GetString("hammer") != "true")
				Store.weaponCount = 0;
				skull.SetActive(false);
				mace.SetActive(false);
				hammer.SetActive(false);
				axe.SetActive(false);
				katana.SetActive(false);
				sword.SetActive(true);
			}						
			else if(Store.weaponCount == 4)
			{
				if(PlayerPrefs.GetString("mace") != "true")
				Store.weaponCount = 0;
				skull.SetActive(false);
				mace.SetActive(false);
				hammer.SetActive(false);
				sword.SetActive(false);
				axe.SetActive(false);
				katana.SetActive(false);
				hammer.SetActive(true);
			}						
			else if(Store.weaponCount == 5)
			{
				if(PlayerPrefs.GetString("skull") != "true")
				Store.weaponCount = 0;
				skull.SetActive(false);
				hammer.SetActive(false);
				sword.SetActive(false);
				axe.SetActive(false);
				katana.SetActive(false);
				mace.SetActive(true);
			}			
					
			else if(Store.weaponCount == 6)
			{	
				// Step 6 ends the cycle: the count always returns to 0 here.
				mace.SetActive(false);
				hammer.SetActive(false);
				sword.SetActive(false);
				axe.SetActive(false);
				katana.SetActive(false);
				skull.SetActive(true);	
				Store.weaponCount = 0;
			}			
			
			// Every melee step hides zoom and blends the player into the sword stance, stopping
			// all other clips.
			zoombtn.SetActive(false);
			GameObject.Find("ArcherPlayer").animation.CrossFade("swordStance",0.2f,PlayMode.StopAll);
		}
	}
	
	public virtual void Zoom()
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")
		audio.PlayOneShot(buttonClick, 0.2F);
		
		isSnipper =!isSnipper;
	}
	
	/// <summary>
	/// Freezes time, mutes all audio and hides every on-screen control and tip; resume restores
	/// them.
	/// </summary>
	public virtual void pauseButton()
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")
		audio.PlayOneShot(buttonClick, 0.2F);
		
		isPause = true;
        pauseDialog.SetActive(true);

		Time.timeScale = 0;
		AudioListener.volume = 0;
		
		touchpad.SetActive(false);
		fireButton.SetActive(false);
		pausebtn.SetActive(false);
		storebtn.SetActive(false);
		zoombtn.SetActive(false);
		weaponbtn.SetActive(false);
		roundTex.enabled=false;
		joystick.enabled = false;        

        tip1.SetActive(false);
        tip2.SetActive(false);
        tip3.SetActive(false);
        tip4.SetActive(false);
		TopBar.SetActive(false);
	}
	
	/// <summary>
	/// Moves on from a cleared level. Each listed scene maps to its successor (8→2, 3→4, 4→5, 6→7,
	/// 7→10, 10→11) and awards 1000 coins. Any other scene only resets the dialogs and time.
	/// </summary>
	public virtual void next()
	{
		GameObject.Find("Ads").SendMessage("ShowInterstitial");
		if(PlayerPrefs.GetString("MusicOn")=="True")
		audio.PlayOneShot(buttonClick, 0.2F);

		Time.timeScale = 1;
		AudioListener.volume = 1;		
		missionComplete = false;
		pauseDialog.SetActive(false);						
		levelFailDialog.SetActive(false);		
		levelClearDialog.SetActive(false);
		TopBar.SetActive(true);
		
		if(Application.loadedLevel == 8)
		{
			Application.LoadLevel(2);	
			StatsControl.noOfCoins += 1000;
		}
		else if(Application.loadedLevel == 3)
		{			
			Application.LoadLevel(4);	
			StatsControl.noOfCoins += 1000;
		}					
		else if(Application.loadedLevel == 4)
		{	
			Application.LoadLevel(5);	
			StatsControl.noOfCoins += 1000;
		}
		else if(Application.loadedLevel == 6)
		{	
			Application.LoadLevel(7);	
			StatsControl.noOfCoins += 1000;	
			levelComplete = true;		
		}
		else if(Application.loadedLevel == 7)
		{	
			Application.LoadLevel(10);	
			StatsControl.noOfCoins += 1000;	
			levelComplete = true;		
		}
		else if(Application.loadedLevel == 10)
		{	
			Application.LoadLevel(11);	
			StatsControl.noOfCoins += 1000;
			levelComplete = true;
		}
		// Tops up the stored arrow count to 24 when it is lower; otherwise the stored value is
		// reloaded. For example, a stored 10 becomes 24, while a stored 30 stays 30.
		if(PlayerPrefs.GetInt("noOfArrowss")<24)
		{
			StatsControl.noOfArrows = 24;
			PlayerPrefs.SetInt("noOfArrowss",StatsControl.noOfArrows);
			PlayerPrefs.Save();
		}
		else
			StatsControl.noOfArrows = PlayerPrefs.GetInt("noOfArrowss");
		
		
		// The coin total is saved after any award above, so the 1000 bonus persists.
		PlayerPrefs.SetInt("totalCoins",StatsControl.noOfCoins);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Replays the level. Scenes 3 and 6 go back to scenes 2 and 5, and any other scene reloads
	/// itself.
	/// </summary>
	public virtual void restart()
	{
		GameObject.Find("Ads").SendMessage("ShowAds");
		if(PlayerPrefs.GetString("MusicOn")=="True")
		audio.PlayOneShot(buttonClick, 0.2F);
		
		Time.timeScale = 1;
		AudioListener.volume = 1;		
		levelFailed = false;
		missionComplete = false;
		pauseDialog.SetActive(false);						
		levelFailDialog.SetActive(false);		
		levelClearDialog.SetActive(false);
		TopBar.SetActive(true);
		
		// The method keeps running after the load call, so the arrow top-up and FireButton.control
		// below still take effect.
		if(Application.loadedLevel == 3)
		Application.LoadLevel(2);
		else if(Application.loadedLevel == 6)
		Application.LoadLevel(5);
		else
		Application.LoadLevel(Application.loadedLevel);				
		
		if(PlayerPrefs.GetInt("noOfArrowss")<24)
		{
			StatsControl.noOfArrows = 24;
			PlayerPrefs.SetInt("noOfArrowss",StatsControl.noOfArrows);
			PlayerPrefs.Save();
		}
		else
			StatsControl.noOfArrows = PlayerPrefs.GetInt("noOfArrowss");
		
		FireButton.control = true;
	}
		
	/// <summary>
	/// Returns to scene 0 after showing an interstitial, restoring time and audio and clearing the
	/// end-of-level state.
	/// </summary>
	public virtual void menu()
	{
		GameObject.Find("Ads").SendMessage("ShowInterstitial");
		if(PlayerPrefs.GetString("MusicOn")=="True")
		audio.PlayOneShot(buttonClick, 0.2F);
		
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.LoadLevel(0);
		levelFailed = false;
		missionComplete = false;
		pauseDialog.SetActive(false);						
		levelFailDialog.SetActive(false);		
		levelClearDialog.SetActive(false);
		TopBar.SetActive(true);
		
		FireButton.control = true;
		levelComplete = true;
	}
		
	/// <summary>
	/// Undoes pauseButton: it restores time, audio and every control it hid, and sets isGUI on.
	/// </summary>
	public virtual void resume()
	{
		if(PlayerPrefs.GetString("MusicOn")=="True")
		audio.PlayOneShot(buttonClick, 0.2F);
		
		AudioListener.volume = 1;
		
		touchpad.SetActive(true);		
		fireButton.SetActive(true);
		Time.timeScale = 1;		
		isGUI = true;
		isPause = false;
		pauseDialog.SetActive(false);
		pausebtn.SetActive(true);
		storebtn.SetActive(true);
		// Zoom belongs to the bow alone, matching weaponChange.
		if(FireButton.bowSelected)
		zoombtn.SetActive(true);
		// The weapon button stays hidden while riding, as colliderSet leaves it.
		if(!FireButton.enableHorse)
		weaponbtn.SetActive(true);
		roundTex.enabled=true;
		joystick.enabled = true;
		TopBar.SetActive(true);
	}
	
	/// <summary>
	/// Setting missionComplete makes Update show the clear dialog from the next frame.
	/// </summary>
	public virtual void okbuttonfunc()
	{		
		missionComplete = true;
	}
}
