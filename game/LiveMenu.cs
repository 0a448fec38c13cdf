/*
 * A Unity main-menu component that keeps saved progress and settings in PlayerPrefs and drives the
 * menu screens, level selection, store view, quit dialog and intro story slides. Start cleans up
 * the stored flags so that every later check sees exactly one of two values, and loads the item
 * counts into StatsControl. OnGUI then reads the LEVELn flags on every GUI event to show locks,
 * clear badges and a blinking marker on the next level to play. Button handlers change the static
 * isLevelSelect and the isQuit field, and Update and OnGUI read them. Level handlers start an
 * async scene load, and Update shows its progress on a bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity builds the component from these inspector-assigned objects; most handlers only switch
/// their active state, so an unassigned reference makes that handler throw.
/// </summary>
[Serializable]
public class LiveMenu : MonoBehaviour
{
    public Store store;
	/// <summary>
	/// Set by the levelLoad handlers and by StoryFunc; while it is non-null, Update scales the
	/// loading bar from its progress every frame.
	/// </summary>
	public AsyncOperation Loading;
	public AudioClip buttonClick;
	public GameObject loadingImg,menuBtns,storeGrafix,storeCam,playerCam,LoadingBarFG;
	public GameObject oneImg, TwoImg,ThreeImg,nextbtn,previousbtn,letsAttackAnim;
	/// <summary>
	/// Index of the story slide on screen, 0 to 2; next and previous change it before choosing
	/// which animations to play.
	/// </summary>
	public int storyImgCount;
	public  GameObject SettingButton,MoreButton,ShareButton,SoundButton,MusicButton,SoundButtonoff,MusicButtonoff,selectionIMG;
	/// <summary>
	/// Being static, the value lasts across scene loads. If the menu scene loads again after level
	/// select was open, Start shows selectionIMG again.
	/// </summary>
	[NonSerialized]
	public static bool isLevelSelect;
	/// <summary>
	/// ishover lets only one blink loop start: the first normal-state call sets it false, and later
	/// OnGUI passes skip the start call. isQuit picks between the normal menu and the quit dialog
	/// in OnGUI.
	/// </summary>
	public bool ishover , isQuit, isShow;
	public GameObject practice,practiceHover;
	 /// <summary>
	 /// Each level has a normal and a hover object; the blink loop switches between the pair.
	 /// </summary>
	 public GameObject level1, level2, level3, level4, level5,level6,level7,level1hover, level2hover, level3hover, level4hover, level5hover,level6hover,level7hover;
	 public GameObject level2lock, level3lock, level4lock, level5lock ,level6lock, level7lock;
	 public GameObject level1clear,level2clear,level3clear,level4clear,level5clear,level6clear,level7clear;
	
	public GameObject generalButton;
	/// <summary>
	/// customStyles[0] of this skin draws the store button in OnGUI.
	/// </summary>
	public GUISkin mySkin;
	public GameObject quitDialog;
	public bool viewCompleted;
	/// <summary>
	/// Runs when the menu scene starts. It resets the time scale and listener volume, cleans up the
	/// stored flags, loads inventory counts and clears per-run gem state.
	/// </summary>
	public virtual void  Start ()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		storyImgCount=0;
		ishover = true;
		isQuit = false;

		// Any stored value other than "true", including a missing key that reads as "", is
		// rewritten as "false". After this OnGUI's two-branch checks for LEVEL2 to LEVEL8 always
		// match one branch.
		if (PlayerPrefs.GetString("LEVEL2") == "true") PlayerPrefs.SetString("LEVEL2", "true");
		else PlayerPrefs.SetString("LEVEL2", "false");
		if (PlayerPrefs.GetString("LEVEL3") == "true") PlayerPrefs.SetString("LEVEL3", "true");
		else PlayerPrefs.SetString("LEVEL3", "false");
		if (PlayerPrefs.GetString("LEVEL4") == "true") PlayerPrefs.SetString("LEVEL4", "true");
		else PlayerPrefs.SetString("LEVEL4", "false");
		if (PlayerPrefs.GetString("LEVEL5") == "true") PlayerPrefs.SetString("LEVEL5", "true");
		else PlayerPrefs.SetString("LEVEL5", "false");
		if (PlayerPrefs.GetString("LEVEL6") == "true") PlayerPrefs.SetString("LEVEL6", "true");
		else PlayerPrefs.SetString("LEVEL6", "false");
		if (PlayerPrefs.GetString("LEVEL7") == "true") PlayerPrefs.SetString("LEVEL7", "true");
		else PlayerPrefs.SetString("LEVEL7", "false");
		if (PlayerPrefs.GetString("LEVEL8") == "true") PlayerPrefs.SetString("LEVEL8", "true");
		else PlayerPrefs.SetString("LEVEL8", "false");
		
				// Only an exact "False" stays off; any other value, including a missing key on
				// first run, is saved as "True", so both settings default to on.
				if (PlayerPrefs.GetString("MusicOn") =="False")
                {
                    PlayerPrefs.SetString("MusicOn", "False");
                    PlayerPrefs.Save();
                }
                else
                {
                    PlayerPrefs.SetString("MusicOn", "True");
                    PlayerPrefs.Save();
                }
                if (PlayerPrefs.GetString("SoundOn") =="False")
                {
                    PlayerPrefs.SetString("SoundOn", "False");
                    PlayerPrefs.Save();
                }
                else
                {
                    PlayerPrefs.SetString("SoundOn", "True");
                    PlayerPrefs.Save();
                }

                // The SoundOn key sets the MusicButton pair and MusicOn sets the SoundButton pair;
                // music() and sound() keep the same pairing when they toggle.
                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    MusicButton.SetActive(true);
                    MusicButtonoff.SetActive(false);
                }

                if (PlayerPrefs.GetString("SoundOn") == "False")
                {
                    MusicButton.SetActive(false);
                    MusicButtonoff.SetActive(true);
                }

                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    SoundButton.SetActive(true);
                    SoundButtonoff.SetActive(false);
                }

                if (PlayerPrefs.GetString("MusicOn") == "False")
                {
                    SoundButtonoff.SetActive(true);
                    SoundButton.SetActive(false);
                }

				// Sets a floor on arrows: a stored count below 24 (0 when the key is missing) is
				// replaced by 24 and saved; a count of 30 is kept as 30.
				if (PlayerPrefs.GetInt("noOfArrowss") < 24)
					{
						StatsControl.noOfArrows = 24;
						PlayerPrefs.SetInt("noOfArrowss",StatsControl.noOfArrows);
						PlayerPrefs.Save();
					}
				else
					StatsControl.noOfArrows = PlayerPrefs.GetInt("noOfArrowss");
					
					// GetInt returns 0 for a missing key, so a new player starts with zero swords,
					// health kits and coins.
					StatsControl.noOfSwords = PlayerPrefs.GetInt("noOfSwords");
					StatsControl.noOfHealthkit = PlayerPrefs.GetInt("noOfHealthKit");
					StatsControl.noOfCoins = PlayerPrefs.GetInt("totalCoins");
					// The four gem flags and the shared gem counter are cleared each time the menu
					// starts.
					PlayerPrefs.SetString("gem1", "false");
					PlayerPrefs.SetString("gem2", "false");
					PlayerPrefs.SetString("gem3", "false");
					PlayerPrefs.SetString("gem4", "false");
					PlayerPrefs.Save();
				GameController.gemCounter = 0;
			if (isLevelSelect == true)
				selectionIMG.SetActive(true);	
	}
	
	/// <summary>
	/// Does the same as play(): enters level selection, hides the store view and switches back to
	/// the player camera.
	/// </summary>
	public virtual void StoreBtnFunc()
	{
		if (PlayerPrefs.GetString("MusicOn") == "True")
		            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.2F);

        isLevelSelect = true;
        selectionIMG.SetActive (true);
		storeGrafix.SetActive (false);
		storeCam.SetActive (false);
		playerCam.SetActive (true);
		Time.timeScale = 1;
	}

	public virtual void blockAds()
	{
	}
	
	/// <summary>
	/// Escape first sends ShowAds to the object named "Ads". In level selection it acts like
	/// back(). Otherwise it toggles the quit dialog, but only while selectionIMG is hidden.
	/// </summary>
	public virtual void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape))
			{
				
				GameObject.Find("Ads").SendMessage("ShowAds");
								
				if (isLevelSelect == true)
				back();
			else
			{
				if (selectionIMG.activeSelf == false)
					isQuit = !isQuit;
				// This block runs only when the toggle closes the dialog, and shows the buttons
				// again that OnGUI hid while isQuit was true.
				if (isQuit == false)
				{
					MoreButton.SetActive(true);
                    ShareButton.SetActive(true);
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                        MusicButton.SetActive(true);
                    if (PlayerPrefs.GetString("SoundOn") == "False")
                        MusicButtonoff.SetActive(true);

                    if (PlayerPrefs.GetString("MusicOn") == "True")
                        SoundButton.SetActive(true);

                    if (PlayerPrefs.GetString("MusicOn") == "False")
                        SoundButtonoff.SetActive(true);

				}
			}
				
			}

          // The bar is scaled on x only. A progress of 0.5 gives 0.5 * 1.02 = 0.51, and a progress
          // of 1 gives 1.02.
          if (Loading != null)
            LoadingBarFG.transform.localScale = new Vector2((Loading.progress * 1.02F), 1);

	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event. Every call sets the active
	/// states again from PlayerPrefs, so these states follow the saved flags.
	/// </summary>
	public virtual void OnGUI()
	{
		if (isQuit == false)
		{

			// The rect is a share of the screen size: on 1920x1080 it is at x 1132.8, y 669.6, 288
			// wide and 108 high. It is drawn only on the main menu, not in level select or the
			// quit dialog.
			if (isLevelSelect == false)
				if (GUI.Button(new Rect(Screen.width * 0.59f, Screen.height * 0.62f, Screen.width * 0.15f, Screen.height * 0.1f), "", mySkin.customStyles[0]))
				{
					menuBtns.SetActive(false);
					storeGrafix.SetActive(true);
					storeCam.SetActive(true);
					playerCam.SetActive(false);
				}
			


                generalButton.SetActive(true);
			quitDialog.SetActive(false);
		}
		else
		{
			// In quit mode the dialog replaces the general buttons, and the More, Share and audio
			// buttons are hidden; no() and Escape show them again.
			generalButton.SetActive(false);
			quitDialog.SetActive(true);
                MoreButton.SetActive(false);
                ShareButton.SetActive(false);
                if (PlayerPrefs.GetString("SoundOn") == "True")
                    MusicButton.SetActive(false);
                if (PlayerPrefs.GetString("SoundOn") == "False")
                    MusicButtonoff.SetActive(false);

                if (PlayerPrefs.GetString("MusicOn") == "True")
                    SoundButton.SetActive(false);

                if (PlayerPrefs.GetString("MusicOn") == "False")
                    SoundButtonoff.SetActive(false);
			
			}




		// LEVEL(n+1) set to "true" means level n is cleared: level n+1 is unlocked, and level n
		// shows its clear badge instead of its normal and hover objects. With LEVEL2 "true" and
		// LEVEL3 "false", level 1 shows cleared and level 2 starts blinking.
		if (PlayerPrefs.GetString("LEVEL2") == "false")
		{
			level2lock.SetActive(true);
			level2.SetActive(false);
			            // If level 2 is still locked, the practice button blinks instead. ishover
			            // makes this start call run only once across repeated OnGUI calls.
			            if (ishover == true)
                practiceNormalFunc();
		}
		else if (PlayerPrefs.GetString("LEVEL2") == "true")
		{
			level2lock.SetActive(false);
			level1clear.SetActive(true);
			level1.SetActive(false);
			level1hover.SetActive(false);
				if (PlayerPrefs.GetString("LEVEL3") == "false")
				{
					if (ishover == true)
						level2normal();
				}
			
		}
		

		if (PlayerPrefs.GetString("LEVEL3") == "false")
		{
			level3lock.SetActive(true);
			level3.SetActive(false);
		}
		else if (PlayerPrefs.GetString("LEVEL3") == "true")
		{
			level3lock.SetActive(false);
			level2clear.SetActive(true);
			level2.SetActive(false);
			level2hover.SetActive(false);
				if (PlayerPrefs.GetString("LEVEL4") == "false")
				{
					if (ishover == true)
						level3normal();
				}
		}
		
		if (PlayerPrefs.GetString("LEVEL4") == "false")
		{
			level4lock.SetActive(true);
			level4.SetActive(false);
		}
		
		else if (PlayerPrefs.GetString("LEVEL4") == "true")
		{
			level4lock.SetActive(false);
			level3clear.SetActive(true);
			level3.SetActive(false);
			level3hover.SetActive(false);
			if (PlayerPrefs.GetString("LEVEL5") == "false")
			{
				if (ishover == true)
					level4normal();
			}
		}
		
		if (PlayerPrefs.GetString("LEVEL5") == "false")
		{
			level5lock.SetActive(true);
			level5.SetActive(false);
		}
		
		
		else if (PlayerPrefs.GetString("LEVEL5") == "true")
		{
			level5lock.SetActive(false);
			level4clear.SetActive(true);
			level4.SetActive(false);
			level4hover.SetActive(false);
				if (PlayerPrefs.GetString("LEVEL6") == "false")
				{
					if (ishover == true)
						level5normal();
				}
		}
		
		
		if (PlayerPrefs.GetString("LEVEL6") == "false")
		{
			level6lock.SetActive(true);
			level6.SetActive(false);
		}
		else if (PlayerPrefs.GetString("LEVEL6") == "true")
		{
			level6lock.SetActive(false);
			level5clear.SetActive(true);
			level5.SetActive(false);
			level5hover.SetActive(false);
				if (PlayerPrefs.GetString("LEVEL7") == "false")
				{
					if (ishover == true)
						level6normal();
				}
		}
		
		if (PlayerPrefs.GetString("LEVEL7") == "false")
		{
			level7lock.SetActive(true);
			level7.SetActive(false);
		}
		
		else if (PlayerPrefs.GetString("LEVEL7") == "true")
		{
			level7lock.SetActive(false);
			level6clear.SetActive(true);
			level6.SetActive(false);
			level6hover.SetActive(false);
                // LEVEL8 has no level 8 object here; when it is "true" it only marks level 7 as
                // cleared.
                if (PlayerPrefs.GetString("LEVEL8") == "false")
                {
                    if (ishover == true)
                        level7normal();
                }

            else if (PlayerPrefs.GetString("LEVEL8") == "true")
            {
                
                level7clear.SetActive(true);
            }
             
        }
    }
		
	
	
	
	
    /// <summary>
    /// Play button handler: plays the click, marks level select as open, shows its image and makes
    /// sure the store view and store camera are off.
    /// </summary>
    public virtual void play()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.2F);

        isLevelSelect = true;
        selectionIMG.SetActive(true);
        storeGrafix.SetActive(false);
        storeCam.SetActive(false);
        playerCam.SetActive(true);
        Time.timeScale = 1;
    }
	
	 /// <summary>
	 /// Moves the story forward one slide. On each step the outgoing slide plays "11Anim2" and the
	 /// incoming one plays "11Anim1" from the start at normal speed.
	 /// </summary>
	 public virtual void next()
    {
        storyImgCount++;

        if (storyImgCount == 1)
        {

            oneImg.GetComponent<Animation>()["11Anim2"].normalizedTime = 0;
            oneImg.GetComponent<Animation>()["11Anim2"].speed = 1;
            oneImg.GetComponent<Animation>().Play("11Anim2");
            TwoImg.GetComponent<Animation>()["11Anim1"].normalizedTime = 0;
            TwoImg.GetComponent<Animation>()["11Anim1"].speed = 1;
            TwoImg.GetComponent<Animation>().Play("11Anim1");

            previousbtn.SetActive(true);
            nextbtn.SetActive(true);
            letsAttackAnim.SetActive(false);
        }
        else if (storyImgCount == 2)
        {

            TwoImg.GetComponent<Animation>()["11Anim2"].normalizedTime = 0;
            TwoImg.GetComponent<Animation>()["11Anim2"].speed = 1;
            TwoImg.GetComponent<Animation>().Play("11Anim2");
            ThreeImg.GetComponent<Animation>()["11Anim1"].normalizedTime = 0;
            ThreeImg.GetComponent<Animation>()["11Anim1"].speed = 1;
            ThreeImg.GetComponent<Animation>().Play("11Anim1");

            // On the last slide the next button is hidden and letsAttackAnim is shown, so the
            // counter cannot go past 2 through this button.
            nextbtn.SetActive(false);
            letsAttackAnim.SetActive(true);
        }
    }
	 
	 /// <summary>
	 /// Steps back one slide by playing the same clips in reverse: normalizedTime 1 with speed -1
	 /// runs each clip from its end back to its start. Counts other than 0 or 1 change only the
	 /// counter.
	 /// </summary>
	 public virtual void previous()
    {
        storyImgCount--;

        if (storyImgCount == 0)
        {

            oneImg.GetComponent<Animation>()["11Anim2"].normalizedTime = 1;
            oneImg.GetComponent<Animation>()["11Anim2"].speed = -1;
            oneImg.GetComponent<Animation>().Play("11Anim2");
            TwoImg.GetComponent<Animation>()["11Anim1"].normalizedTime = 1;
            TwoImg.GetComponent<Animation>()["11Anim1"].speed = -1;
            TwoImg.GetComponent<Animation>().Play("11Anim1");



            previousbtn.SetActive(false);
            letsAttackAnim.SetActive(false);
        }

        else if (storyImgCount == 1)
        {
            ThreeImg.GetComponent<Animation>()["11Anim1"].normalizedTime = 1;
            ThreeImg.GetComponent<Animation>()["11Anim1"].speed = -1;
            ThreeImg.GetComponent<Animation>().Play("11Anim1");

            TwoImg.GetComponent<Animation>()["11Anim2"].normalizedTime = 1;
            TwoImg.GetComponent<Animation>()["11Anim2"].speed = -1;
            TwoImg.GetComponent<Animation>().Play("11Anim2");

            previousbtn.SetActive(true);
            nextbtn.SetActive(true);
            letsAttackAnim.SetActive(false);

        }
    }
	 
	 /// <summary>
	 /// Only plays the click sound; it loads nothing.
	 /// </summary>
	 public virtual void levelLoad()
   {
      if (PlayerPrefs.GetString("MusicOn") == "True")
           GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
      
    }
	
	    /// <summary>
	    /// Toggles the "MusicOn" key and the SoundButton pair together and saves at once. The click
	    /// plays only while the key is still "True", so turning it on is silent.
	    /// </summary>
	    public virtual void sound()
    {

        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            if (PlayerPrefs.GetString("MusicOn") == "True")
                GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
            SoundButton.SetActive(false);
            SoundButtonoff.SetActive(true);
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            if (PlayerPrefs.GetString("MusicOn") == "True")
                GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
            SoundButton.SetActive(true);
            SoundButtonoff.SetActive(false);
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
    }

    public virtual void showVideo()
    {

    }

    /// <summary>
    /// Toggles the "SoundOn" key and the MusicButton pair. The click still depends on "MusicOn", as
    /// in every other handler.
    /// </summary>
    public virtual void music()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            if (PlayerPrefs.GetString("MusicOn") == "True")
                GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
            MusicButton.SetActive(false);
            MusicButtonoff.SetActive(true);

            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            if (PlayerPrefs.GetString("MusicOn") == "True")
                GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
            MusicButton.SetActive(true);
            MusicButtonoff.SetActive(false);

            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Quit confirmation: plays the click and calls Application.Quit.
    /// </summary>
    public virtual void yes()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
        Application.Quit();

    }

    /// <summary>
    /// Declining the quit first opens an external store page, then closes the dialog and shows the
    /// hidden menu buttons again, as Escape does.
    /// </summary>
    public virtual void no()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game&hl=en");
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
        isQuit = false;
        MoreButton.SetActive(true);
        ShareButton.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "True")
            MusicButton.SetActive(true);
        if (PlayerPrefs.GetString("SoundOn") == "False")
            MusicButtonoff.SetActive(true);

        if (PlayerPrefs.GetString("MusicOn") == "True")
            SoundButton.SetActive(true);

        if (PlayerPrefs.GetString("MusicOn") == "False")
            SoundButtonoff.SetActive(true);
    }
	
	   /// <summary>
	   /// Loads build index 9 synchronously, so no loading bar is shown.
	   /// </summary>
	   public virtual void goToPractice()
    {
       Application.LoadLevel(9);

    }
	
	    /// <summary>
	    /// The practice blink loop: this method and practiceHoverFunc each switch the pair and
	    /// schedule the other 0.4 s later, so a full cycle takes 0.8 s. Nothing here cancels it.
	    /// </summary>
	    public virtual void practiceNormalFunc()
    {
        practiceHover.SetActive(false);
        practice.SetActive(true);

        Invoke("practiceHoverFunc", 0.4f);
        ishover = false;
    }

    public virtual void practiceHoverFunc()
    {
        practiceHover.SetActive(true);
        practice.SetActive(false);
        Invoke("practiceNormalFunc", 0.4f);

    }
	
	/// <summary>
	/// The level blink loops work like the practice loop, with a 0.3 s step and a 0.6 s full cycle.
	/// Each normal method also clears ishover, so OnGUI never starts a second loop.
	/// </summary>
	public virtual void level1normal()
    {

        level1.SetActive(true);
        level1hover.SetActive(false);
        Invoke("levelhover1", 0.3f);
        ishover = false;
    }
    public virtual void level2normal()
    {

        level2.SetActive(true);
        level2hover.SetActive(false);

        Invoke("levelhover2", 0.3f);
        ishover = false;
    }

    public virtual void level3normal()
    {

        level3hover.SetActive(false);
        level3.SetActive(true);

        Invoke("levelhover3", 0.3f);
        ishover = false;

    }

    public virtual void level4normal()
    {

        level4.SetActive(true);
        level4hover.SetActive(false);

        Invoke("levelhover4", 0.3f);
        ishover = false;
    }

    public virtual void level5normal()
    {

        level5.SetActive(true);
        level5hover.SetActive(false);

        Invoke("levelhover5", 0.3f);
        ishover = false;
    }
    public virtual void level6normal()
    {

        level6.SetActive(true);
        level6hover.SetActive(false);

        Invoke("levelhover6", 0.3f);
        ishover = false;
    }

    public virtual void level7normal()
    {

        level7.SetActive(true);
        level7hover.SetActive(false);

        Invoke("levelhover7", 0.3f);
        ishover = false;
    }

    /// <summary>
    /// The hover half of the level 1 loop; it schedules level1normal and so keeps the cycle going.
    /// </summary>
    public virtual void levelhover1()
    {
        level1hover.SetActive(true);
        level1.SetActive(false);
        Invoke("level1normal", 0.3f);

    }

    public virtual void levelhover2()
    {
        level2hover.SetActive(true);
        level2.SetActive(false);

        Invoke("level2normal", 0.3f);

    }
    public virtual void levelhover3()
    {
        level3hover.SetActive(true);
        level3.SetActive(false);
        Invoke("level3normal", 0.3f);


    }
    public virtual void levelhover4()
    {
        level4hover.SetActive(true);
        level4.SetActive(false);
        Invoke("level4normal", 0.3f);


    }

    public virtual void levelhover5()
    {
        level5hover.SetActive(true);
        level5.SetActive(false);
        Invoke("level5normal", 0.3f);

    }
    public virtual void levelhover6()
    {
        level6hover.SetActive(true);
        level6.SetActive(false);
        Invoke("level6normal", 0.3f);

    }

    public virtual void levelhover7()
    {
        level7hover.SetActive(true);
        level7.SetActive(false);
        Invoke("level7normal", 0.3f);

    }

    public virtual void moregames()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public virtual void Share()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
    }

    /// <summary>
    /// Leaves level selection and shows the main menu buttons again; Escape calls this too while
    /// level select is open.
    /// </summary>
    public virtual void back()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
        isLevelSelect = false;
        selectionIMG.SetActive(false);
        playerCam.SetActive(true);
        menuBtns.SetActive(true);
    }
	
	 /// <summary>
	 /// The first time, it shows the three story slides and the next button. Once levelLoad1 has
	 /// saved "pehliBar" as "han", it skips the story and loads scene 1 directly.
	 /// </summary>
	 public virtual void StoryFunc()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);
        if (PlayerPrefs.GetString("pehliBar") != "han")
        {
            oneImg.SetActive(true);
            TwoImg.SetActive(true);
            ThreeImg.SetActive(true);
            nextbtn.SetActive(true);
            Time.timeScale = 1;
        }
        else
        {
            loadingImg.SetActive(true);
            Loading = Application.LoadLevelAsync(1);
        }
    }
	
	 /// <summary>
	 /// Marks the story as seen by saving "pehliBar" = "han" before starting the async load. Saving
	 /// first keeps the flag even if the app stops during the load.
	 /// </summary>
	 public virtual void levelLoad1()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);

        loadingImg.SetActive(true);
        PlayerPrefs.SetString("pehliBar", "han");
        PlayerPrefs.Save();
        Loading = Application.LoadLevelAsync(1);
    }

    /// <summary>
    /// Each level button starts an async load of its own build index (2, 4, 5, 7, 10 and 11 here)
    /// and shows the loading image while Update draws the bar.
    /// </summary>
    public virtual void levelLoad2()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);

        loadingImg.SetActive(true);
        Loading = Application.LoadLevelAsync(2);
    }

    public virtual void levelLoad3()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);

        loadingImg.SetActive(true);
        // Resets the static Store.weaponCount to 0 before this level's scene loads.
        Store.weaponCount = 0;
        Loading = Application.LoadLevelAsync(4);
    }

    public virtual void levelLoad4()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);

        loadingImg.SetActive(true);
        Loading = Application.LoadLevelAsync(5);
    }

    public virtual void levelLoad5()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);

        loadingImg.SetActive(true);
        Loading = Application.LoadLevelAsync(7);
    }

    public virtual void levelLoad6()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);

        loadingImg.SetActive(true);
        Loading = Application.LoadLevelAsync(10);
    }

    public virtual void levelLoad7()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1F);

        loadingImg.SetActive(true);
        Loading = Application.LoadLevelAsync(11);
    }
    /// <summary>
    /// A coroutine that sets the large Android activity indicator style, starts the spinner, and
    /// then waits one zero-second yield before it ends.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
}
