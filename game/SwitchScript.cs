/*
 * Cycles ArcherEnemy between patrol and attack behaviour on timers. One second after Start it
 * patrols, four seconds later ArcherEnemyAI takes over for eight seconds, and then the loop
 * repeats.
 */
using UnityEngine;

public class SwitchScript : MonoBehaviour
{

	public GameObject ArcherEnemy;
	public static bool isSwitch = false;

	public virtual void Start ()
	{

		Invoke ("ReverseScriptSwitch", 1.0f);
	
	}
	
	public virtual void Update ()
	{
		// Once this object's dying animation plays, both pending timers are cancelled, which ends
		// the cycle.
		if (gameObject.animation.IsPlaying ("ARCH_Dying")) {
			CancelInvoke ("ReverseScriptSwitch");
			CancelInvoke ("ScriptSwitch");
		}

	}

	public virtual void ScriptSwitch ()
	{

		if (ArcherEnemy != null) {
			ArcherEnemy.GetComponent<PatrolToplayer>().enabled = false;
			ArcherEnemy.GetComponent<ArcherEnemyAI>().enabled = true;
			Invoke ("ReverseScriptSwitch", 8.0f);
		}
	}

	public virtual void ReverseScriptSwitch ()
	{

		if (ArcherEnemy != null) {
			ArcherEnemy.animation.CrossFade ("ARCH_Run", 0.2f, PlayMode.StopAll);
			ArcherEnemy.GetComponent<ArcherEnemyAI>().enabled = false;
			ArcherEnemy.GetComponent<PatrolToplayer>().enabled = true;
			Invoke ("ScriptSwitch", 4.0f);
		}
	}

	public virtual void Main ()
	{
	}
}
