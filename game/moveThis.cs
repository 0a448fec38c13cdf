/*
 * Moves its object each frame by the speed vector times frame time, in local space. By default it
 * moves 1 unit per second up.
 */
using System;
using UnityEngine;


[Serializable]
public class moveThis : MonoBehaviour
{

	public	float translationSpeedX ;
	public	float translationSpeedY;
	public	float translationSpeedZ;

	public moveThis()
	{
		translationSpeedY = 1;
	}
	// Update is called once per frame
	public virtual void Update ()
	{
		
		transform.Translate (new Vector3 (translationSpeedX, translationSpeedY, translationSpeedZ)*Time.deltaTime);
		
	}
}
