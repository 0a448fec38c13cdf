/*
 * Turns this object toward one of four point objects chosen by static flags. Update picks the
 * target in the order 2, 3, 1, 4. LateUpdate slerps toward it with a default damping of 6, or
 * snaps to it when smooth is off. Each time the component is enabled, it disables itself two
 * seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothLookAttt : MonoBehaviour
{
	private GameObject target;
	
	public float damping;
	
	public bool smooth;
	
	public GameObject FirstPoint;
	
	public GameObject SecondPoint;
	
	public GameObject ThirdPoint;
	
	public GameObject fourthPoint;
	
	[NonSerialized]
	public static bool isPoint1;
	
	[NonSerialized]
	public static bool isPoint2;
	
	[NonSerialized]
	public static bool isPoint3;
	
	[NonSerialized]
	public static bool isPoint4;
	
	public float FirstLookTime;
	
	public float SecondLookTime;
	
	public GameObject player;
	
	public GameObject fireBtn;

	public SmoothLookAttt()
	{
		damping = 6f;
		smooth = true;
	}

	public virtual void LateUpdate()
	{
		// The test uses Unity's null check, so nothing turns until a point is chosen or after
		// the target is destroyed.
		if (target)
		{
			if (smooth)
			{
				Quaternion b = Quaternion.LookRotation(target.transform.position - transform.position);
				// Slerp with t equal to deltaTime times damping closes a fixed fraction of the
				// angle each frame, e.g. 0.1 at 60 fps with damping 6, so the turn eases in.
				transform.rotation = Quaternion.Slerp(transform.rotation, b, Time.deltaTime * damping);
			}
			else
			{
				transform.LookAt(target.transform);
			}
		}
	}

	public virtual void Start()
	{
		isPoint1 = false;
		isPoint2 = false;
		isPoint3 = false;
		isPoint4 = false;
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
	}

	public virtual void OnEnable()
	{
		Invoke("Deactive", 2f);
	}

	public virtual void OnDisable()
	{
	}

	public virtual void Deactive()
	{
		gameObject.GetComponent<SmoothLookAttt>().enabled = false;
	}

	public virtual void Update()
	{
		if (isPoint2)
		{
			target = SecondPoint;
		}
		else if (isPoint3)
		{
			target = ThirdPoint;
		}
		else if (isPoint1)
		{
			target = FirstPoint;
		}
		else if (isPoint4)
		{
			target = fourthPoint;
		}
	}
}
