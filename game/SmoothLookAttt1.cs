/*
 * Points this object at one of ten point objects named by static flags, checked in the order 2, 3,
 * 1, 4, then 5 through 10, so the first true flag wins. LateUpdate turns toward it, smoothly with
 * Slerp or at once with LookAt. Each time the component is enabled, it switches itself off half a
 * second later.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothLookAttt1 : MonoBehaviour
{
	private GameObject target;
	
	public float damping;
	
	public bool smooth;
	
	public GameObject FirstPoint;
	
	public GameObject SecondPoint;
	
	public GameObject ThirdPoint;
	
	public GameObject fourthPoint;
	
	public GameObject FivePoint;
	
	public GameObject sixPoint;
	
	public GameObject sevenPoint;
	
	public GameObject eightPoint;
	
	public GameObject ninePoint;
	
	public GameObject tenPoint;
	
	[NonSerialized]
	public static bool isPoint1;
	
	[NonSerialized]
	public static bool isPoint2;
	
	[NonSerialized]
	public static bool isPoint3;
	
	[NonSerialized]
	public static bool isPoint4;
	
	[NonSerialized]
	public static bool isPoint5;
	
	[NonSerialized]
	public static bool isPoint6;
	
	[NonSerialized]
	public static bool isPoint7;
	
	[NonSerialized]
	public static bool isPoint8;
	
	[NonSerialized]
	public static bool isPoint9;
	
	[NonSerialized]
	public static bool isPoint10;
	
	public float FirstLookTime;
	
	public float SecondLookTime;
	
	public GameObject player;
	
	public GameObject fireBtn;

	public SmoothLookAttt1()
	{
		damping = 6f;
		smooth = true;
	}

	public virtual void LateUpdate()
	{
		if (target)
		{
			if (smooth)
			{
				Quaternion b = Quaternion.LookRotation(target.transform.position - transform.position);
				// With damping 6 and a 0.02 second frame, t is 0.12, so about 12% of the remaining
				// angle is covered each frame.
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
		// Start clears all ten shared flags, so a flag set before this Start runs is lost.
		isPoint1 = false;
		isPoint2 = false;
		isPoint3 = false;
		isPoint4 = false;
		isPoint5 = false;
		isPoint6 = false;
		isPoint7 = false;
		isPoint8 = false;
		isPoint9 = false;
		isPoint10 = false;
		if (rigidbody)
		{
			// Freezing rotation keeps physics from turning the body against the scripted rotation.
			rigidbody.freezeRotation = true;
		}
	}

	public virtual void OnEnable()
	{
		Invoke("Deactive", 0.5f);
	}

	public virtual void OnDisable()
	{
	}

	public virtual void Deactive()
	{
		gameObject.GetComponent<SmoothLookAttt1>().enabled = false;
	}

	/// <summary>
	/// target is never cleared, so when every flag is false the last chosen point stays the target.
	/// </summary>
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
		else if (isPoint5)
		{
			target = FivePoint;
		}
		else if (isPoint6)
		{
			target = sixPoint;
		}
		else if (isPoint7)
		{
			target = sevenPoint;
		}
		else if (isPoint8)
		{
			target = eightPoint;
		}
		else if (isPoint9)
		{
			target = ninePoint;
		}
		else if (isPoint10)
		{
			target = tenPoint;
		}
	}
}
