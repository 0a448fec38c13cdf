/*
 * Activates Archer4 and enables its ArcherEnemyAI, looked up by type name, when an object named
 * ArcherPlayer or Player enters this trigger.
 */
using UnityEngine;

public class triggerTemple4 : MonoBehaviour
{
	public GameObject Archer4;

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
			if (Archer4 != null)
			{
				Archer4.SetActive(true);
				((Behaviour)Archer4.GetComponent("ArcherEnemyAI")).enabled = true;
			}
		}
	}

}
