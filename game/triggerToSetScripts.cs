using UnityEngine;

public class TriggerToSetScripts : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}	
	
	
	/// <summary>
	/// Either player object resets the death count and saves it right away, so the reset survives
	/// quitting.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{		
		if(other.gameObject.name	==	"ArcherPlayer" || other.gameObject.name	==	"Player")
		{
			Handlerjs.deadCount = 0;
			PlayerPrefs.SetInt("deadCounts",Handlerjs.deadCount); 
			PlayerPrefs.Save();
		}
	}	
}
