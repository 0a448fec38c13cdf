/*
 * Shows the pickup prompt once, the first time the player comes within 2 units. Picking up the map
 * hides it and completes the mission.
 */
using UnityEngine;

public class mapTrigger : MonoBehaviour {

    public GameObject maps;	
	public GameObject pickup;
	public bool check;
	
	// Use this for initialization
	void Start () {	
		check = true;
		pickup.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	if((transform.position - GameObject.Find("ArcherPlayer").transform.position).magnitude < 2 && check)	
	{
	pickup.SetActive(true);
	// Clearing check stops the prompt from being re-shown after mapPickUp hides it.
	check = false;	
	}
		
	}
	
	public virtual void mapPickUp()
	{
		maps.SetActive(false);
		// GameController.Update turns this flag into the level clear dialog.
		GameController.missionComplete = true;		
		pickup.SetActive(false);
	}
}
