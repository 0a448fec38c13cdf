/*
 * Looks up the horse and the player by name every frame and matches the rider's clip to the
 * horse's: running plays the riding run, mounting plays the idle bow pose. When neither is
 * playing, the rider is left as is.
 */
using UnityEngine;

public class horsePlayerAnimSet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(GameObject.Find("horseSaddle").animation.IsPlaying("horseRun"))
		{		
		GameObject.Find("ArcherPlayer").animation.CrossFade("archerRunHorseBow_Take 001", 0.2f,PlayMode.StopAll);
		}
		else if(GameObject.Find("horseSaddle").animation.IsPlaying("horseGetOn"))
		{			
			GameObject.Find("ArcherPlayer").animation.CrossFade("IdleHorseBowShoot", 0.2f,PlayMode.StopAll);
		}
	}
}
