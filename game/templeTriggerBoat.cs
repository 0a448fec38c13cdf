/*
 * Deactivates Boat when an object named ArcherPlayer enters this trigger, skipping an unassigned
 * Boat.
 */
using UnityEngine;

public class templeTriggerBoat : MonoBehaviour
{
	public GameObject Boat;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "ArcherPlayer")
		{
			if (Boat != null)
			{
				Boat.SetActive(false);
			}
		}
	}

}
