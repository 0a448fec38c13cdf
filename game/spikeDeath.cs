/*
 * Holds a GameController reference; Start and Update do nothing.
 */
using UnityEngine;

public class spikeDeath : MonoBehaviour
{
	public GameController gameController;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

}
