/*
 * Drives a melee enemy by its distance to the object named ArcherPlayer. Within 2.5 units it
 * disables PatrolToplayer and starts a combo attack once; farther out it turns the chase back on
 * with a blended run. While the MusicOn preference is "True", a sound plays every five seconds. An
 * object named DRAGONIDE4 clears GameController.isGUI and runs a slow-motion camera shot, and one
 * tagged ox shows its tip from second two to second five.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal10 : MonoBehaviour
{
	public float dist;

	public float distCheck;

	public GameObject myCam;

	public GameObject tip;

	public AudioClip oxSound;

	public Transform player;

	public bool check;

	/// <summary>
	/// Static, so all instances share it, and each Start sets it back to false.
	/// </summary>
	[NonSerialized]
	public static bool isTrigger;

	public bool isThrust;

	public bool isSwing;

	public GameController gameController;

	public virtual void Start()
	{
		InvokeRepeating("soundSet", 0f, 5f);
		player = GameObject.Find("ArcherPlayer").transform;
		check = true;
		isThrust = false;
		isSwing = true;
		isTrigger = false;
		if (gameObject.name == "DRAGONIDE4")
		{
			GameController.isGUI = false;
			Invoke("myCamActive", 0.2f);
		}
		if (gameObject.tag == "ox")
		{
			Invoke("tipTrue", 2f);
		}
	}

	public virtual void tipTrue()
	{
		tip.SetActive(true);
		Invoke("tipFalse", 3f);
	}

	public virtual void tipFalse()
	{
		tip.SetActive(false);
	}

	public virtual void soundSet()
	{
		if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			audio.PlayOneShot(oxSound, 0.5f);
		}
	}

	public virtual void Update()
	{
		dist = (player.position - transform.position).magnitude;
		if (dist < 2.5f)
		{
			isTrigger = true;
			gameObject.GetComponent<PatrolToplayer>().enabled = false;
			if (isSwing)
			{
				if (!gameObject.animation.IsPlaying("ARCH_Dying"))
				{
					Invoke("SwingLeft", 0f);
				}
				isSwing = false;
			}
		}
		else if (!gameObject.animation.IsPlaying("ARCH_Dying"))
		{
			// On level 5 the chase starts only within distCheck units; on any other level it runs
			// at every range past 2.5.
			if (Application.loadedLevel == 5 && !(dist > distCheck))
			{
				gameObject.GetComponent<PatrolToplayer>().enabled = true;
				gameObject.animation.Blend("runWeapon", 0.3f, 0.3f);
			}
			else if (Application.loadedLevel != 5)
			{
				gameObject.GetComponent<PatrolToplayer>().enabled = true;
				gameObject.animation.Blend("runWeapon", 0.3f, 0.3f);
			}
		}
		if (isThrust && !gameObject.animation.IsPlaying("ARCH_Dying"))
		{
			gameObject.animation["2HitComboSpecialWeapon"].speed = 0.75f;
			gameObject.animation.CrossFade("2HitComboSpecialWeapon", 0.4f, PlayMode.StopAll);
			Invoke("idleanim", 2.3f);
			isThrust = false;
		}
		if (check)
		{
			check = false;
		}
	}

	public virtual void myCamActive()
	{
		// Invoke timers run on scaled time, so at a scale of 0.2 the 1.2 second wait lasts about 6
		// real seconds.
		Time.timeScale = 0.2f;
		myCam.SetActive(true);
		Invoke("myCamDeactive", 1.2f);
	}

	public virtual void myCamDeactive()
	{
		Destroy(GameObject.Find("SwordmanCam"));
		GameController.isGUI = true;
		Time.timeScale = 1f;
	}

	public virtual void Thrust()
	{
		isThrust = true;
	}

	public virtual void SwingLeft()
	{
		Thrust();
	}

	public virtual void idleanim()
	{
		gameObject.animation.Stop("2HitComboSpecialWeapon");
	}
}
