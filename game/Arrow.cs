/*
 * Ties the held arrow and a spawned projectile to the attack clip's normalized time: the arrow
 * shows before 0.87 and hides after it, and the clip restarts past 0.98.
 */
using System;
using UnityEngine;

[Serializable]
public class Arrow : MonoBehaviour
{
	public GameObject arrow;

	public AnimationClip attack;

	public bool isAim;
	
	public GameObject arrowEnemy;
	
	public GameObject arrowEnemyPrefab;

	public virtual void Start()
	{
		isAim = true;
	}

	public virtual void Update()
	{
		if (!(gameObject.animation[attack.name].normalizedTime < 0.87f))
		{
			arrow.renderer.enabled = false;
		}
		else
		{
			arrow.renderer.enabled = true;
		}
		// isAim lets only one projectile spawn per pass, and the rewind below sets it again for
		// the next pass.
		if (gameObject.animation[attack.name].normalizedTime > 0.872222f && isAim)
		{
			Instantiate(arrowEnemyPrefab, arrowEnemy.transform.position, arrowEnemy.transform.rotation);
			isAim = false;
		}
		if (gameObject.animation[attack.name].normalizedTime > 0.98f)
		{
			gameObject.animation[attack.name].normalizedTime = 0f;
			isAim = true;
		}
	}
}
