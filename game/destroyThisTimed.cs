/*
 * Schedules its own GameObject for destruction destroyTime seconds after Start, 5 by default.
 */
using System;
using UnityEngine;


[Serializable]
public class destroyThisTimed : MonoBehaviour
{

	
	public	float destroyTime;

	public destroyThisTimed(){
		destroyTime = 5;
	}
	public virtual void Start ()
	{
		Destroy (this.gameObject, destroyTime);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
	
	}
}
