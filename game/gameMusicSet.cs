using UnityEngine;

public class gameMusicSet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Any other stored value, or none at all, leaves the AudioSource as it is.
		if(PlayerPrefs.GetString("SoundOn")=="True")
		{
			audio.enabled = true;
		}
		if(PlayerPrefs.GetString("SoundOn")=="False")
		{
			audio.enabled = false;
			
		}	
	}
}
