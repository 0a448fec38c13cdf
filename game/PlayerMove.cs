/*
 * Scripts the player's ride and dismount. One second after start, the player walks the horse; two
 * seconds later it runs, unless fakeSecond is set. Meanwhile Update moves Horse forward at 3 or 5
 * units per second, as the static flags trans1 and trans2 select. When check becomes true, the
 * get-off animation plays and the player is unparented. A second later a walk starts, and it
 * becomes a run two seconds after that, driven by trans3 and trans4. Footstep sounds are gated by
 * checkSound, which makingTrue resets after a short delay.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerMove : MonoBehaviour
{
	public GameObject Horse;

	[NonSerialized]
	public static bool trans1;
	
	[NonSerialized]
	public static bool trans2; 
	
	[NonSerialized]
	public static bool trans3;
	
	[NonSerialized]
	public static bool trans4;

	public bool check;
	
	public bool lastCheck;
	
	[NonSerialized]
	public static bool isLastWave;
	
	[NonSerialized]
	public static bool fakeSecond;
	
	public AudioClip soundjump;
	
	public AudioClip soundWalk;
	
	public AudioClip soundrun;
	
	public bool checkSound;

	public virtual void Start()
	{
		checkSound = true;
		trans1 = false;
		trans2 = false;
		trans3 = false;
		trans4 = false;
		isLastWave = false;
		check = false;
		lastCheck = true;
		Invoke("TwoLegs", 1f);
	}

	public virtual void Update()
	{
		if (PlayerPrefs.GetString("SoundOn") == "True")
		{
			audio.enabled = true;
		}
		if (PlayerPrefs.GetString("SoundOn") == "False")
		{
			audio.enabled = false;
		}
		// If both flags are set, trans1 wins over trans2, though each transition here clears the
		// other one.
		if (trans1)
		{
			Horse.transform.Translate(0f, 0f, Time.deltaTime * 3f);
		}
		else if (trans2)
		{
			Horse.transform.Translate(0f, 0f, Time.deltaTime * 5f);
		}
		if (trans3)
		{
			gameObject.transform.Translate(0f, 0f, Time.deltaTime * 3f);
		}
		else if (trans4)
		{
			gameObject.transform.Translate(0f, 0f, Time.deltaTime * 5f);
		}
		if (check)
		{
			gameObject.animation.CrossFade("archerHorseGetOff", 0.2f, PlayMode.StopAll);
			// Detaching from the parent lets trans3 and trans4 move the player by itself.
			gameObject.transform.parent = null;
			if (checkSound)
			{
				audio.PlayOneShot(soundjump);
				Invoke("makingTrue", 1f);
				checkSound = false;
			}
			check = false;
			Invoke("PlayerWalk", 1f);
		}
		if (gameObject.animation.IsPlaying("walkBow"))
		{
			audio.clip = soundWalk;
			if (checkSound)
			{
				audio.Play();
				Invoke("makingTrue", 0.5f);
				checkSound = false;
			}
		}
		if (gameObject.animation.IsPlaying("runBow"))
		{
			audio.clip = soundWalk;
			if (checkSound)
			{
				audio.Play();
				Invoke("makingTrue", 0.45f);
				checkSound = false;
			}
		}
	}

	public virtual void makingTrue()
	{
		checkSound = true;
	}

	public virtual void LateUpdate()
	{
		if (gameObject.animation.IsPlaying("walkBow") || gameObject.animation.IsPlaying("runBow"))
		{
			// Snaps the player to the active terrain's height after animation, so walking and
			// running follow the ground.
			transform.position = new Vector3(transform.position.x, Terrain.activeTerrain.SampleHeight(transform.position), transform.position.z);
		}
	}

	public virtual void PlayerWalk()
	{
		trans3 = true;
		trans4 = false;
		Vector3 position = gameObject.transform.position;
		// Steps the player back one unit on world z before the walk starts.
		position.z -= 1f;
		gameObject.transform.position = position;
		gameObject.animation.CrossFade("walkBow", 0.2f, PlayMode.StopAll);
		audio.clip = soundWalk;
		Invoke("PlayerRun", 2f);
	}

	public virtual void PlayerRun()
	{
		trans4 = true;
		trans3 = false;
		gameObject.animation.CrossFade("runBow", 0.2f, PlayMode.StopAll);
		audio.clip = soundWalk;
		if (checkSound)
		{
			audio.Play();
			Invoke("makingTrue", 0.2f);
			checkSound = false;
		}
	}

	public virtual void TwoLegs()
	{
		if (fakeSecond)
		{
			Invoke("walkHorse", 0f);
		}
		else
		{
			Invoke("walkHorse", 0f);
		}
	}

	public virtual void walkHorse()
	{
		trans1 = true;
		trans2 = false;
		gameObject.animation.CrossFade("walkHorseBow", 0.2f, PlayMode.StopAll);
		if (!fakeSecond)
		{
			Invoke("runHorse", 2f);
		}
	}

	public virtual void runHorse()
	{
		trans2 = true;
		trans1 = false;
		gameObject.animation.CrossFade("runHorseBow", 0.2f, PlayMode.StopAll);
	}
}
