/*
 * When an object named ArcherPlayer or Player enters this trigger, activates Archer1 and Archer2
 * and enables each one's ArcherEnemyAI, skipping an unassigned field.
 */
using UnityEngine;

public class triggerTemple5 : MonoBehaviour
{
	public GameObject Archer1;

	public GameObject Archer2;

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
				// An assigned Archer1 must carry an ArcherEnemyAI component.
				Archer1.GetComponent<ArcherEnemyAI>().enabled = true;
			}
			if (Archer2 != null)
			{
				Archer2.SetActive(true);
				Archer2.GetComponent<ArcherEnemyAI>().enabled = true;
			}
		}
	}

}
