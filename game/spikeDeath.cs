using UnityEngine;

public class spikeDeath : MonoBehaviour
{
	public GameController gameController;

	public spikeDeath()
	{
	}
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

}
