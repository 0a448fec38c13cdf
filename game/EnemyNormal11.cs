/*
 * Moves a melee enemy by its distance to the object named ArcherPlayer. Under 2 units it disables
 * PatrolToplayer and plays ARCH_thrust once. It chases with a faster run only on level 3 and only
 * within 18 units. On levels other than 3 and 11, it opens with a slow-motion camera shot as soon
 * as it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal11 : MonoBehaviour
{
	public float dist;
	
	public GameObject myCam;
	
	public Transform player;
	
	public bool check;
	
	[NonSerialized]
	public static bool isTrigger;
	
	public bool isThrust;
	
	public bool isSwing;
	
	public GameController gameController;

	public virtual void Start()
	{
		player = GameObject.Find("ArcherPlayer").transform;
		check = true;
		isThrust = false;
		isSwing = true;
		isTrigger = false;
		if (Application.loadedLevel != 3 && Application.loadedLevel != 11)
		{
			Invoke("myCamActive", 0f);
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
		else if (!gameObject.animation.IsPlaying("ARCH_Dying") && Application.loadedLevel == 3 && !(dist > 18f))
		{
			gameObject.GetComponent<PatrolToplayer>().enabled = true;
			gameObject.animation["ARCH_Run"].speed = 1.3f;
			gameObject.animation.Blend("ARCH_Run", 0.3f, 0.3f);
		}
		if (isThrust && !gameObject.animation.IsPlaying("ARCH_Dying"))
		{
			gameObject.animation.CrossFade("ARCH_thrust", 0.4f, PlayMode.StopAll);
			// idleanim stops ARCH_thrust one second after the cross-fade starts.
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
		// Invoke timers use scaled time, so at 0.2 the 1.2 second delay lasts about 6 real
		// seconds.
		Time.timeScale = 0.2f;
		myCam.SetActive(true);
		Invoke("myCamDeactive", 1.2f);
	}

	public virtual void myCamDeactive()
	{
		Destroy(myCam);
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
		gameObject.animation.Stop("ARCH_thrust");
	}
}
