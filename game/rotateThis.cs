/*
 * Spins its object each frame by the three speeds, in degrees per second times frame time, about
 * its local axes. By default it spins 90 degrees per second about x.
 */
using System;
using UnityEngine;



[Serializable]
public class rotateThis : MonoBehaviour
{

	
	public	float rotationSpeedX;
	public	float rotationSpeedY ;
	public	float rotationSpeedZ;

	public	Vector3 rotationVector;
	public rotateThis()

	{
		rotationSpeedX = 90;

		rotationVector = new Vector3 (rotationSpeedX, rotationSpeedY, rotationSpeedZ);
	}
	// Update is called once per frame
	public virtual void Update ()
	{
		
		transform.Rotate (new Vector3 (rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
		
	}
	

}
