/*
 * Activates SwordMan when an object named Player enters this trigger, skipping it if unassigned;
 * Update logs GameController.missionComplete every frame.
 */
using UnityEngine;

public class triggerSwordMen : MonoBehaviour
{
	public GameObject SwordMan;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
        print("missionComplete is ......" + GameController.missionComplete);
    }

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Player")
		{
			if (SwordMan != null)
			{
				SwordMan.SetActive(true);
			}
		}
	}

}
