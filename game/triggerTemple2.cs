/*
 * When an object named EnemyArcher1 or EnemyArcher3 enters this trigger, Archer1 gets
 * PatrolToplayer disabled and ArcherEnemyAI enabled; EnemyArcher2 or EnemyArcher4 does the same
 * for Archer2.
 */
using UnityEngine;

public class triggerTemple2 : MonoBehaviour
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
		if ((other.gameObject.name == "EnemyArcher1") || (other.gameObject.name == "EnemyArcher3"))
		{
			// Archer1 must be assigned and carry both components.
			Archer1.GetComponent<PatrolToplayer>().enabled = false;
			Archer1.GetComponent<ArcherEnemyAI>().enabled = true;
		}
		if ((other.gameObject.name == "EnemyArcher2") || (other.gameObject.name == "EnemyArcher4"))
		{
			Archer2.GetComponent<PatrolToplayer>().enabled = false;
			Archer2.GetComponent<ArcherEnemyAI>().enabled = true;
		}
	}

}
