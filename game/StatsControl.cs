/*
 * Sets each scene's enemy target when the scene starts, then copies the static coin, arrow, sword,
 * health-kit and enemy counters into the UI labels every frame. Other scripts change the counters,
 * and this script only displays them.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsControl : MonoBehaviour 
{
	public static int noOfEnemiesTotal;
	public static int noOfEnemies;
	public static int noOfArrows= 24;
	public static int noOfCoins;
	public static int noOfSwords;
	public static int noOfHealthkit;
	
	public Text noOfEnemiesText;
	public Text coinsText;
	public Text coinsTextForStore;
	public Text arrowsText; 
	public Text arrowsTextForStore; 
	public Text swordText;
	public Text healtKitText;
	public Text healtKitTextForStore;

	public GameController gameController;	
	public static bool isActive;
	public virtual void Start()
	{
		isActive =false;
		// Scene 1 resets kills only when gemCounter is 0; otherwise the earlier count carries
		// over. Scenes missing from this chain keep both values from before.
		if(Application.loadedLevel == 1)
		{
			if(GameController.gemCounter == 0)
				noOfEnemies = 0;
			noOfEnemiesTotal = 15;
		}						
			
		else if(Application.loadedLevel == 2)
		{
			noOfEnemies = 0;			
			noOfEnemiesTotal = 15;
		}						
		else if(Application.loadedLevel == 4)
		{
			noOfEnemies = 0;			
			noOfEnemiesTotal = 15;
		}						
		else if(Application.loadedLevel == 5)
		{
			noOfEnemies = 0;			
			noOfEnemiesTotal = 12;
		}						
		else if(Application.loadedLevel == 7)
		{
			noOfEnemies = 0;			
			noOfEnemiesTotal = 10;
		}						
		else if(Application.loadedLevel == 10)
		{
			noOfEnemies = 0;			
			noOfEnemiesTotal = 10;
		}						
		else if(Application.loadedLevel == 11)
		{
			noOfEnemies = 0;			
			noOfEnemiesTotal = 7;
		}						
		else if(Application.loadedLevel == 9)
		{
			noOfEnemies = 0;			
			// Scene 9 has no enemy target, so the label reads 0/0.
			noOfEnemiesTotal = 0;
		}						
			
	}
	
	public virtual void Update()
	{
		// Each chained assignment writes the same string to the in-game label and the store label.
		coinsTextForStore.text = coinsText.text = noOfCoins.ToString();
		arrowsTextForStore.text = arrowsText.text = noOfArrows.ToString();	
		swordText.text = noOfSwords.ToString();
		healtKitTextForStore.text = healtKitText.text = noOfHealthkit.ToString();
		// Shows kills against the target, for example "3/15".
		noOfEnemiesText.text = noOfEnemies + "/" + noOfEnemiesTotal;
	}
}
