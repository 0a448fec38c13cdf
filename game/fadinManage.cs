/*
 * Plays a timed ending sequence of fades and images once check becomes true, then loads scene 0.
 */
using UnityEngine;

public class fadinManage : MonoBehaviour {
		
	public GameObject SecondLastImg,LastImg,moreBattle;
	public static bool check;
	
	public FadeInOut fade;
	// Use this for initialization
	void Start()
	{
		lastFight.SpiderHealth = 5;
		check = false;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(check)
		{		
			// check is cleared right after scheduling, so each time it is set the chain starts
			// only once.
			Invoke("first",3);
			check = false;
		}			
	}
	
	public virtual void second()
	{
		// Turns the level GUI off for the rest of the sequence.
		GameController.isGUI = false;
		fade.fadeIn();
		Invoke("third",4);
		SecondLastImg.SetActive(true);
		LastImg.SetActive(false);
	}	
	
	/// <summary>
	/// Measured from the moment check is set, the steps run at 3, 6, 10, 13, 17, 20, 23 and 26
	/// seconds, each one scheduling the next with Invoke.
	/// </summary>
	public virtual void first()
	{
		fade.fadeOut();
		Invoke("second",3);
	}	
	
	public virtual void third()
	{		
		fade.fadeOut();
		Invoke("fourth",3);
	}	
	
	public virtual void fourth()
	{		
		fade.fadeIn();
		Invoke("fifth",4);
		SecondLastImg.SetActive(false);
		LastImg.SetActive(true);
	}	
	
	public virtual void fifth()
	{		
		fade.fadeOut();
		Invoke("sixth",3);
	}	
	
	public virtual void sixth()
	{
		LastImg.SetActive(false);
		moreBattle.SetActive(true);
		fade.fadeIn();
		Invoke("seventh",3);
	}	
	
	public virtual void seventh()
	{		
		fade.fadeOut();
		Invoke("eight",3);
	}	
	
	public virtual void eight()
	{
		Application.LoadLevel(0);
	}	
}
