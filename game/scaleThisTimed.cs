using System;
using UnityEngine;


[Serializable]
public class scaleThisTimed : MonoBehaviour
{

	public	float scale;

	public	float delayBeforeBegin;
	public	float scaleUpTime;
	public	float remainScaled;
	public	float scaleDownTime;
	// Update is called once per frame
	public virtual void Update ()
	{
		
	}
}
