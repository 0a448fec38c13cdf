/*
 * Activates Archer1 when an object named ArcherPlayer or Player enters this trigger; an unassigned
 * Archer1 is skipped.
 */
using UnityEngine;

public class triggerTemple1 : MonoBehaviour
{
	public GameObject Archer1;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if ((other.gameObject.name == "ArcherPlayer") || (other.gameObject.name == "Player"))
		{
			if (Archer1 != null)
			{
				Archer1.SetActive(true);
			}
		}
	}

}
