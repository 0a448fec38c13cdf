/*
 * Moves this object toward the target each frame on x and y only, easing each axis separately with
 * Mathf.SmoothDamp over about smoothTime seconds, while z is left unchanged.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	
	public Transform target;
	public float smoothTime = 0.3F;
	private Transform thisTransform;
	/// <summary>
	/// Holds the per-axis speed that SmoothDamp reads and updates; it must persist between frames
	/// for the easing to stay smooth.
	/// </summary>
	private Vector2 velocity;

	// Use this for initialization
	void Start ()
	{
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float newPosX = Mathf.SmoothDamp (thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		thisTransform.position = new Vector3 (newPosX, thisTransform.position.y, thisTransform.position.z);
		float newPosY = Mathf.SmoothDamp (thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		thisTransform.position = new Vector3 (thisTransform.position.x, newPosY, thisTransform.position.z);	
	}
}
