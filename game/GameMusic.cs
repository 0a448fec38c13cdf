/*
 * Each frame enables or disables the AudioSource of the object named GameMusic by the SoundOn
 * preference. It sets this object's volume to 1 in scene 0 and 0.2 elsewhere.
 */
using System;
using UnityEngine;



[Serializable]
public class GameMusic : MonoBehaviour
{

	public	GameObject o;

	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Any other value, including a missing key, mutes it.
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			GameObject.Find ("GameMusic").GetComponent<AudioSource>().enabled = true;

		} else {
			GameObject.Find ("GameMusic").GetComponent<AudioSource>().enabled = false;

		}

		if (Application.loadedLevel == 0) {
			audio.volume = 1;
		} else {
			audio.volume = 0.2f;
		}
	
	}
}
