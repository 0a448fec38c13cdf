/*
 * Waits until no object tagged EnemyArcher1 remains, then activates the three arrows and the three
 * switch triggers.
 */
using UnityEngine;

public class SwitchLogic : MonoBehaviour {
	
	public GameObject arrow1,arrow2,arrow3,
	switchTrigger1,switchTrigger2,switchTrigger3	;
	public bool check =	false;
	
	public virtual void Start ()
	{
		check=true;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{

		if (GameObject.FindGameObjectsWithTag ("EnemyArcher1").Length == 0) {
			if (check) {
				
				arrow1.SetActive (true);
				arrow2.SetActive (true);
				arrow3.SetActive (true);
				switchTrigger1.SetActive (true);
				switchTrigger2.SetActive (true);
				switchTrigger3.SetActive (true);
				
				
				// Clearing check makes the activation happen once, though the tag search still
				// runs every frame.
				check = false;
			}
		}
	}

	public virtual void Main ()
	{
	}
}
