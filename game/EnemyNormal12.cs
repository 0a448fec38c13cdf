/*
 * Moves a melee enemy by its distance to the object named ArcherPlayer. Under 2 units it disables
 * PatrolToplayer and starts one two-handed attack; up to dist1 units it chases with a faster run;
 * beyond that it changes nothing. While MusicOn is "True", a quiet sound repeats every five
 * seconds. Nothing in this class calls myCamActive.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal12 : MonoBehaviour
{
	public float dist;

	public float dist1;

	public GameObject myCam;

	public AudioClip skeletonSound;

	public Transform player;

	public bool check;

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
	}

	public virtual void soundSet()
	{
		if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			audio.PlayOneShot(skeletonSound, 0.07f);
		}
	}

	public virtual void Update()
	{
		dist = (player.position - transform.position).magnitude;
		if (dist < 2f)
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
		else if (!gameObject.animation.IsPlaying("ARCH_Dying") && !(dist > dist1))
		{
			gameObject.GetComponent<PatrolToplayer>().enabled = true;
			gameObject.animation["run_normal"].speed = 1.3f;
			gameObject.animation.Blend("run_normal", 0.3f, 0.3f);
		}
		if (isThrust && !gameObject.animation.IsPlaying("ARCH_Dying"))
		{
			// At speed 0.7 the clip plays slower than normal, but idleanim still stops it one
			// second after the cross-fade starts.
			gameObject.animation["attack_1_2handed"].speed = 0.7f;
			gameObject.animation.CrossFade("attack_1_2handed", 0.4f, PlayMode.StopAll);
			Invoke("idleanim", 1f);
			isThrust = false;
		}
		if (check)
		{
			check = false;
		}
	}

	public virtual void myCamActive()
	{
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
		gameObject.animation.Stop("attack_1_2handed");
	}
}
