using UnityEngine;

public class triggerTemple2 : MonoBehaviour
{
	public GameObject Archer1;

	public GameObject Archer2;

	public triggerTemple2()
	{
	}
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
			((PatrolToplayer)Archer1.GetComponent(typeof(PatrolToplayer))).enabled = false;
			((ArcherEnemyAI)Archer1.GetComponent(typeof(ArcherEnemyAI))).enabled = true;
		}
		if ((other.gameObject.name == "EnemyArcher2") || (other.gameObject.name == "EnemyArcher4"))
		{
			((PatrolToplayer)Archer2.GetComponent(typeof(PatrolToplayer))).enabled = false;
			((ArcherEnemyAI)Archer2.GetComponent(typeof(ArcherEnemyAI))).enabled = true;
		}
	}

}
