/*
 * Spawns one blood effect per frame while the player's hit1 or die1 clip is between 2% and 6% of
 * its length. Each effect is destroyed after one second.
 */
using UnityEngine;

public class instaBlood : MonoBehaviour {

	public GameObject bloodPrefab;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// && binds tighter than ||, so these are two separate windows. For a 2 s clip, the window
		// is 0.08 s, about 2 spawns at 30 fps.
		if(GameObject.Find("ArcherPlayer").animation["hit1"].normalizedTime > 0.02f && GameObject.Find("ArcherPlayer").animation["hit1"].normalizedTime < 0.06f  || 
		GameObject.Find("ArcherPlayer").animation["die1"].normalizedTime > 0.02f && GameObject.Find("ArcherPlayer").animation["die1"].normalizedTime < 0.06f)
		{
			GameObject blood = (GameObject)Instantiate(bloodPrefab, transform.position, transform.rotation);
	     
			Destroy(blood, 1);
		}
	}
}
