/*
 * Runs the in-game shop. A static index x picks one of seven items: 0 health kit, 1 quiver, 2 axe,
 * 3 sword, 4 hammer, 5 mace, 6 skull. Update redraws the panel from x every frame, enlarging the
 * selected button and showing its preview, price and buy or equipped state. Buy, onMediaFinished
 * and the bundle path grant items by changing StatsControl counters and saving them to
 * PlayerPrefs, where weapon ownership is a string set to "true". Button handlers only switch
 * dialogs or set flags; Update does the follow-up work on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
	
	/// <summary>
	/// The seven *Btn objects are rescaled by Update to highlight the one matching x; settings is
	/// shown instead of a weapon change when the store closes in scene 0.
	/// </summary>
	public GameObject ReviveNow,leftBtn, rightBtn, healthBtn , quiverBtn, axeBtn , swordBtn ,hammerBtn, maceBtn, skullBtn, buyBtn, equippedBtn, equipped, settings;
	/// <summary>
	/// Preview objects; for each x from 0 to 6, Update leaves exactly one of them active.
	/// </summary>
	public GameObject health,quiver, axe , sword, hammer, mace, skull;
	/// <summary>
	/// Shared by all Store instances. equipedGet sets it to x, the back and Escape paths decrement
	/// it, and Update shows the equipped marker only when it equals the shown weapon's index.
	/// </summary>
	public  static int weaponCount=0;
	
	public GameObject storeGrafix,topBar , playerCam, storeCam,  noEnghCoins, getFree,ReviveDialog;
	public GameController gameController;
	
	public Text priceText , noEnoughCoins;
	/// <summary>
	/// check is set by a failed Buy and consumed by the next Update; check1 is only reset in Start.
	/// </summary>
	public bool check = false, check1 = false;
	/// <summary>
	/// Selected item index, kept in 0..6 by the arrow handlers' wrap-around; Start resets it to 3
	/// so the store opens on the sword.
	/// </summary>
	public static int x = 3;
	
	public virtual void Start ()
	{
		check	=	false;	
		check1	=	false;
		 x = 3;	
		
	}

	/// <summary>
	/// Completion callback for a rewarded video. When viewCompleted is true it closes the get-free
	/// dialog and grants the item at x with the same counter and flag updates as Buy, but with no
	/// coin cost and no ownership check. A view that is not completed grants nothing.
	/// </summary>
	public virtual void onMediaFinished (bool viewCompleted)
	{
		if (viewCompleted) {
			getFree.SetActive (false);
			storeGrafix.SetActive (true);
			if (x == 0) {
				StatsControl.noOfHealthkit++;
				PlayerPrefs.SetInt ("noOfHealthKit", StatsControl.noOfHealthkit);
				PlayerPrefs.Save ();
			} else if (x == 1) {
				// A quiver adds 12 arrows, saved under the key noOfArrowss, the same key Buy uses.
				StatsControl.noOfArrows	+=	12;
				PlayerPrefs.SetInt ("noOfArrowss", StatsControl.noOfArrows);
				PlayerPrefs.Save ();
			} else if (x == 2) { 
				       
				// Every weapon adds one to the shared noOfSwords count and sets its own ownership
				// flag.
				StatsControl.noOfSwords++;
				PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
				PlayerPrefs.SetString ("axe", "true");
				PlayerPrefs.Save ();
			} else if (x == 3) {
				StatsControl.noOfSwords	++;
				PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
				PlayerPrefs.SetString ("sword", "true");
				PlayerPrefs.Save ();
			} else if (x == 4) {
				StatsControl.noOfSwords++;
				PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
				PlayerPrefs.SetString ("hammer", "true");
				PlayerPrefs.Save ();
			} else if (x == 5) {
				StatsControl.noOfSwords++;
				PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
				PlayerPrefs.SetString ("mace", "true");
				PlayerPrefs.Save ();
			} else if (x == 6) { 
				StatsControl.noOfSwords++;
				PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
				PlayerPrefs.SetString ("skull", "true");
				PlayerPrefs.Save ();
			}

		}


		
	}

	public virtual void Update ()
	{		
		
	
		// Escape acts as back only while the not-enough-coins, get-free and revive dialogs are all
		// active. The body repeats backFunc without its scene 9 HUD restore or the isSnipper
		// reset.
		if (Input.GetKeyUp (KeyCode.Escape) && noEnghCoins.activeSelf == true && getFree.activeSelf == true && ReviveDialog.activeSelf == true) {
		
			// When the bow is selected and weaponCount is nonzero, the three FireButton flags are
			// toggled, which turns bowSelected off.
			if (FireButton.bowSelected == true && weaponCount != 0) { 
				FireButton.swordSelected	=	!FireButton.swordSelected;
				FireButton.bowSelected		=	!FireButton.bowSelected;
				FireButton.ShootAnim		=	!FireButton.ShootAnim;
			}
			weaponCount--;
			storeGrafix.SetActive (false);
			topBar.SetActive (true);
			playerCam.SetActive (true);
			// Outside scene 0 the game controller re-applies the weapon; in scene 0 the settings
			// panel is shown instead.
			if (Application.loadedLevel != 0) 
				gameController.weaponChange ();
			else
				settings.SetActive (true);
			
			storeCam.SetActive (false);
			// Restores normal game speed on leaving the store.
			Time.timeScale = 1;
			
		}

		// Rebuilds the whole panel from x every frame, so handlers only need to change x. An x
		// outside 0..6 matches no case and leaves the panel unchanged.
		switch (x) {
		
		
		case 0:
			// The selected item's button gets the larger scale (0.4, 0.35, 0.35); every other
			// button drops to 0.28.
			healthBtn.transform.localScale = new Vector3 (0.4f, 0.35f, 0.35f);
			quiverBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			axeBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			swordBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			hammerBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			maceBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			skullBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);

			
			skull.SetActive (false);
			health.SetActive (true);
			quiver.SetActive (false);
			axe.SetActive (false);
			sword.SetActive (false);
			hammer.SetActive (false);
			mace.SetActive (false);
			
			priceText.text = "$ 1000";
			buyBtn.SetActive (true);
			equippedBtn.SetActive (false);
			// Consumables can always be bought again, so they never show the equipped state.
			equipped.SetActive (false);
			
			
			break;
		case 1:
			healthBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			quiverBtn.transform.localScale = new Vector3 (0.4f, 0.35f, 0.35f);
			axeBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			swordBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			hammerBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			maceBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			skullBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			
			skull.SetActive (false);
			health.SetActive (false);
			quiver.SetActive (true);
			axe.SetActive (false);
			sword.SetActive (false);
			hammer.SetActive (false);
			mace.SetActive (false);
			
			priceText.text = "$ 600";
			buyBtn.SetActive (true);
			equippedBtn.SetActive (false);
			equipped.SetActive (false);
			
			
			break;
		case 2:
			healthBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			quiverBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			axeBtn.transform.localScale = new Vector3 (0.4f, 0.35f, 0.35f);
			swordBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			hammerBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			maceBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			skullBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			
			skull.SetActive (false);
			health.SetActive (false);
			quiver.SetActive (false);
			axe.SetActive (true);
			sword.SetActive (false);
			hammer.SetActive (false);
			mace.SetActive (false);
			
			priceText.text = "$ 3000";
			// An owned weapon swaps the buy button for the equipped button.
			if (PlayerPrefs.GetString ("axe") == "true" ) {
				buyBtn.SetActive (false);
				equippedBtn.SetActive (true);
			} else {
				buyBtn.SetActive (true);
				equippedBtn.SetActive (false);
			}
			// The equipped marker needs weaponCount to equal this item's index, 2 for the axe; the
			// sword to skull cases compare against 3 to 6 in the same way.
			if (weaponCount == 2)
				equipped.SetActive (true);
			else
				equipped.SetActive (false);
			
			break;
		case 3:
			healthBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			quiverBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			axeBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			swordBtn.transform.localScale = new Vector3 (0.4f, 0.35f, 0.35f);
			hammerBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			maceBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			skullBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			
			skull.SetActive (false);
			health.SetActive (false);
			quiver.SetActive (false);
			axe.SetActive (false);
			sword.SetActive (true);
			hammer.SetActive (false);
			mace.SetActive (false);
			
			priceText.text = "$ 8000";
			if (PlayerPrefs.GetString ("sword") == "true" ) {
				buyBtn.SetActive (false);
				equippedBtn.SetActive (true);
			} else { 
				buyBtn.SetActive (true);
				equippedBtn.SetActive (false);
			}
			if (weaponCount == 3)
				equipped.SetActive (true);
			else
				equipped.SetActive (false);
			
			break;
		case 4:
			healthBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			quiverBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			axeBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			swordBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			hammerBtn.transform.localScale = new Vector3 (0.4f, 0.35f, 0.35f);
			maceBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			skullBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			
			skull.SetActive (false);
			health.SetActive (false);
			quiver.SetActive (false);
			axe.SetActive (false);
			sword.SetActive (false);
			hammer.SetActive (true);
			mace.SetActive (false);
			
			
			
			priceText.text = "$ 13000";
			if (PlayerPrefs.GetString ("hammer") == "true" ) {
				buyBtn.SetActive (false);
				equippedBtn.SetActive (true);
			} else {
				buyBtn.SetActive (true);
				equippedBtn.SetActive (false);
			}
			if (weaponCount == 4)
				equipped.SetActive (true);   
			else
				equipped.SetActive (false);
			
			break;
		case 5:
			healthBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			quiverBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			axeBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			swordBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			hammerBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			maceBtn.transform.localScale = new Vector3 (0.4f, 0.35f, 0.35f);
			skullBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			
			skull.SetActive (false);
			health.SetActive (false);
			quiver.SetActive (false);
			axe.SetActive (false);
			sword.SetActive (false);
			hammer.SetActive (false);
			mace.SetActive (true);
			
			priceText.text = "$ 25000";
			if (PlayerPrefs.GetString ("mace") == "true" ) {
				buyBtn.SetActive (false);
				equippedBtn.SetActive (true);
			} else { 
				buyBtn.SetActive (true);
				equippedBtn.SetActive (false);
			}
			if (weaponCount == 5) 
				equipped.SetActive (true);
			else
				equipped.SetActive (false);
			
			break;
		case 6:
			healthBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			quiverBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			axeBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			swordBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			hammerBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			maceBtn.transform.localScale = new Vector3 (0.28f, 0.28f, 1);
			skullBtn.transform.localScale = new Vector3 (0.4f, 0.35f, 0.35f);
			
			skull.SetActive (true);
			health.SetActive (false);
			quiver.SetActive (false);
			axe.SetActive (false);
			sword.SetActive (false);
			hammer.SetActive (false);
			mace.SetActive (false);
			
			priceText.text = "$ 30000";
			if (PlayerPrefs.GetString ("skull") == "true" ) {
				buyBtn.SetActive (false);
				equippedBtn.SetActive (true);
			} else {
				buyBtn.SetActive (true);
				equippedBtn.SetActive (false);
			}
			if (weaponCount == 6) 
				equipped.SetActive (true);
			else
				equipped.SetActive (false);
			
			break;
		}
		
		// Consumes the flag set by a failed Buy: the not-enough-coins dialog replaces the store,
		// and check is cleared so this runs once per failure.
		if (check == true) {
			noEnghCoins.SetActive (true);
			storeGrafix.SetActive (false);
			check	=	!check;
		}
		// Grants bundle 1 on the first frame after bundle1() stores "yes". It sets the sword, axe
		// and hammer flags, adds one to noOfSwords only for each of them not already owned, adds
		// 4000 coins, and marks pkg1 purchased so the grant never repeats. For example, a player
		// who owns only the axe gets noOfSwords +2.
		if (PlayerPrefs.GetString ("bundle1") == "yes" && PlayerPrefs.GetString ("pkg1") != "purchased") {
			storeGrafix.SetActive (true);
			if (PlayerPrefs.GetString ("sword") != "true")
				StatsControl.noOfSwords ++;
			if (PlayerPrefs.GetString ("axe") != "true")
				StatsControl.noOfSwords ++;
			if (PlayerPrefs.GetString ("hammer") != "true")
				StatsControl.noOfSwords ++;
			PlayerPrefs.SetString ("sword", "true");
			PlayerPrefs.SetString ("axe", "true");
			PlayerPrefs.SetString ("hammer", "true");
			PlayerPrefs.SetString ("pkg1", "purchased");
			StatsControl.noOfCoins += 4000;
			PlayerPrefs.SetInt ("totalCoins", StatsControl.noOfCoins);
			PlayerPrefs.Save ();
		}
		
		// Bundle 2 follows the same pattern for mace and skull plus 7000 coins, guarded by pkg2.
		if (PlayerPrefs.GetString ("bundle2") == "yes" && PlayerPrefs.GetString ("pkg2") != "purchased") {
			storeGrafix.SetActive (true);
			if (PlayerPrefs.GetString ("mace") != "true")
				StatsControl.noOfSwords ++;
			if (PlayerPrefs.GetString ("skull") != "true")
				StatsControl.noOfSwords ++;
			PlayerPrefs.SetString ("mace", "true");
			PlayerPrefs.SetString ("skull", "true");
			PlayerPrefs.SetString ("pkg2", "purchased");
			StatsControl.noOfCoins += 7000;
			PlayerPrefs.SetInt ("totalCoins", StatsControl.noOfCoins);
			PlayerPrefs.Save ();
		}
		// Bundle 3 unlocks all five weapons and adds 10000 coins. Each weapon is checked before
		// its flag is set, so a weapon already held, even from bundle 1 or 2, is not counted
		// again.
		if (PlayerPrefs.GetString ("bundle3") == "yes" && PlayerPrefs.GetString ("pkg3") != "purchased") {
			storeGrafix.SetActive (true);
			if (PlayerPrefs.GetString ("sword") != "true")
				StatsControl.noOfSwords ++;
			if (PlayerPrefs.GetString ("axe") != "true")
				StatsControl.noOfSwords ++;
			if (PlayerPrefs.GetString ("hammer") != "true")
				StatsControl.noOfSwords ++;
			if (PlayerPrefs.GetString ("mace") != "true")
				StatsControl.noOfSwords ++;
			if (PlayerPrefs.GetString ("skull") != "true")
				StatsControl.noOfSwords ++;
			PlayerPrefs.SetString ("sword", "true");
			PlayerPrefs.SetString ("axe", "true");
			PlayerPrefs.SetString ("hammer", "true");
			PlayerPrefs.SetString ("mace", "true");
			PlayerPrefs.SetString ("skull", "true");
			PlayerPrefs.SetString ("pkg3", "purchased");
			StatsControl.noOfCoins += 10000;
			PlayerPrefs.SetInt ("totalCoins", StatsControl.noOfCoins);
			PlayerPrefs.Save ();
		}
		
		
		

		
		
	}
	/// <summary>
	/// Marks the shown item as equipped by copying x into weaponCount, except in scene 4, where
	/// nothing changes.
	/// </summary>
	public virtual void equipedGet ()
	{
		if (Application.loadedLevel != 4) {
			equipped.SetActive (true);
			weaponCount = x;
		}
	}

	public virtual void bundlePkg ()
	{
		storeGrafix.SetActive (false);
	}

	/// <summary>
	/// Like bundlePkg, but it also closes the not-enough-coins dialog.
	/// </summary>
	public virtual void bundlePkgFromBuy ()
	{
		storeGrafix.SetActive (false);
		noEnghCoins.SetActive (false);
		
	}

	/// <summary>
	/// Only records and saves the request; Update checks this flag every frame and performs the
	/// grant.
	/// </summary>
	public virtual void bundle1 ()
	{		
		storeGrafix.SetActive (true);
		PlayerPrefs.SetString ("bundle1", "yes");
		PlayerPrefs.Save ();
	
	
	}
	
	public virtual void bundle2 ()
	{		
		storeGrafix.SetActive (true);
		PlayerPrefs.SetString ("bundle2", "yes");
		PlayerPrefs.Save ();
	
	}
	
	public virtual void bundle3 ()
	{		
		storeGrafix.SetActive (true);
		PlayerPrefs.SetString ("bundle3", "yes");
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Swaps the store panel for the get-free dialog; watchVideo and noThanx swap it back.
	/// </summary>
	public virtual void getItFree ()
	{
		getFree.SetActive (true);
		storeGrafix.SetActive (false);	
	}

	public virtual void watchVideo ()
	{
		getFree.SetActive (false);
		storeGrafix.SetActive (true);
	}

	public virtual void watchVideoFromBuy ()
	{
		noEnghCoins.SetActive (false);
		storeGrafix.SetActive (true);
	}

	public virtual void noThanx ()
	{
		getFree.SetActive (false);
		storeGrafix.SetActive (true);	
	}

	/// <summary>
	/// Same dialog switch as a failed Buy, but immediate instead of on the next frame.
	/// </summary>
	public virtual void notEnoughCoins ()
	{
		noEnghCoins.SetActive (true);
		storeGrafix.SetActive (false);
	}

	public virtual void ok ()
	{
		noEnghCoins.SetActive (false);
		storeGrafix.SetActive (true);
		
	}

	public virtual void Revive ()
	{
		ReviveDialog.SetActive (false);
	}

	public virtual void backForBundle ()
	{
		storeGrafix.SetActive (true);	
	}

	public virtual void backForNotCoins ()
	{
		noEnghCoins.SetActive (false);	
		storeGrafix.SetActive (true);	
	}

	public virtual void OnGUI ()
	{
	}

	/// <summary>
	/// Closes the store. In scene 9 it first restores the gameplay HUD and FireButton flags and
	/// rewinds the ArcherPlayer shoot animation to its start.
	/// </summary>
	public virtual void backFunc ()
	{
		if (Application.loadedLevel == 9) {
			gameController.pausebtn.SetActive (true);
			gameController.storebtn.SetActive (true);
			GameController.isGUI = true;
			gameController.touchpad.SetActive (true);
			gameController.fireButton.SetActive (true);
			gameController.zoombtn.SetActive (true);
			gameController.weaponbtn.SetActive (true);
			FireButton.isSpeedOne = true;
			FireButton.general = true;
			GameObject.Find ("ArcherPlayer").animation ["shoot"].normalizedTime = 0;
		}
		if (FireButton.bowSelected == true && weaponCount != 0) { 
			FireButton.swordSelected	=	!FireButton.swordSelected;
			FireButton.bowSelected		=	!FireButton.bowSelected;
			FireButton.ShootAnim		=	!FireButton.ShootAnim;
		}
		// Runs on every close, so a weaponCount set by equipedGet is one lower afterwards, and 0
		// becomes -1.
		weaponCount--;
		storeGrafix.SetActive (false);
		topBar.SetActive (true);
		playerCam.SetActive (true);
		storeCam.SetActive (false);
		if (Application.loadedLevel != 0) 
			gameController.weaponChange ();
		else
			settings.SetActive (true);
		Time.timeScale = 1;
		
		GameController.isSnipper = false;
		

	}

	/// <summary>
	/// Tries to buy the item at x. Each branch needs enough coins, and a weapon also needs its flag
	/// not yet "true". Any other case, including an already owned weapon, sets check so the next
	/// Update opens the not-enough-coins dialog. For example, x = 4 with 12000 coins fails; with
	/// 13000 coins it leaves 0, adds one to noOfSwords and sets "hammer".
	/// </summary>
	public virtual void Buy ()
	{
		
		if (x == 0 && StatsControl.noOfCoins >= 1000) {
			StatsControl.noOfHealthkit++;
			StatsControl.noOfCoins -= 1000;
			PlayerPrefs.SetInt ("noOfHealthKit", StatsControl.noOfHealthkit);
			PlayerPrefs.Save ();
		} else if (x == 1 && StatsControl.noOfCoins >= 600) {
			// The quiver branch saves before deducting its 600 coins; the new balance is stored
			// only by the SetInt at the end of Buy.
			StatsControl.noOfArrows	+=	12;
			PlayerPrefs.SetInt ("noOfArrowss", StatsControl.noOfArrows);
			PlayerPrefs.Save ();
			StatsControl.noOfCoins -= 600;
		} else if (x == 2 && StatsControl.noOfCoins >= 3000 && PlayerPrefs.GetString ("axe") != "true") {
			
			StatsControl.noOfSwords++;
			PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
			StatsControl.noOfCoins -= 3000;
			PlayerPrefs.SetString ("axe", "true");
			PlayerPrefs.Save ();
		} else if (x == 3 && StatsControl.noOfCoins >= 8000 && PlayerPrefs.GetString ("sword") != "true") {
			StatsControl.noOfSwords++;
			PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
			StatsControl.noOfCoins -= 8000;
			PlayerPrefs.SetString ("sword", "true");
			PlayerPrefs.Save ();
		} else if (x == 4 && StatsControl.noOfCoins >= 13000 && PlayerPrefs.GetString ("hammer") != "true") {
			
			StatsControl.noOfSwords++;
			PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
			StatsControl.noOfCoins -= 13000;
			PlayerPrefs.SetString ("hammer", "true");
			PlayerPrefs.Save ();
		} else if (x == 5 && StatsControl.noOfCoins >= 25000 && PlayerPrefs.GetString ("mace") != "true") {
			
			StatsControl.noOfSwords++;
			PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
			StatsControl.noOfCoins -= 25000;
			PlayerPrefs.SetString ("mace", "true");
			PlayerPrefs.Save ();
		} else if (x == 6 && StatsControl.noOfCoins >= 30000 && PlayerPrefs.GetString ("skull") != "true") {
			
			StatsControl.noOfSwords++;
			PlayerPrefs.SetInt ("noOfSwords", StatsControl.noOfSwords);
			StatsControl.noOfCoins -= 30000;
			PlayerPrefs.SetString ("skull", "true");
			PlayerPrefs.Save ();
		} else {
			check = true;
		}
		
		

		// Runs on every call, so totalCoins is rewritten even when nothing was bought; there is no
		// Save after it.
		PlayerPrefs.SetInt ("totalCoins", StatsControl.noOfCoins);
	}

	/// <summary>
	/// The item handlers only set x; Update shows the result on the next frame.
	/// </summary>
	public virtual void healtFunc ()
	{ 
		
		x = 0;
	}

	public virtual void quiverFunc ()
	{ 
		
		x = 1;
	}

	public virtual void axeFunc ()
	{
		
		x = 2;
	}

	public virtual void swordFunc ()
	{
		
		x = 3;
	}

	public virtual void HammerFunc ()
	{
		
		x = 4;
	}

	public virtual void maceFunc ()
	{
		
		x = 5;
	}

	public virtual void skullFunc ()
	{
		
		x = 6;
	}

	/// <summary>
	/// Steps back through the seven items, wrapping from 0 to 6.
	/// </summary>
	public virtual void LeftBtnFunc ()
	{  
		x--;	
		if (x == -1)
			x = 6;
		
		
		
	}
	
	/// <summary>
	/// Steps forward, wrapping from 6 to 0.
	/// </summary>
	public virtual void RightBtnFunc ()
	{
		
		x++;
		if (x == 7)
			x = 0;
		
		
	}

	public virtual void Main ()
	{
	}
}
