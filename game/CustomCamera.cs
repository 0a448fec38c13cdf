using System;
using UnityEngine;


/// This camera smoothes out rotation around the y-axis and height.
/// Horizontal Distance to the target is always fixed.

/// There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.

/// For every of those smoothed values we calculate the wanted value and the current value.
/// Then we smooth it using the Lerp function.
/// Then we apply the smoothed values to the transform's position.

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CustomCamera : MonoBehaviour
{
	public	bool SecondaryView;
	public	bool ZoomIn;
	public	int AngleDifference = 120;
	public	Transform target;	
	public	float distance = 10.0f;								
	public	float height = 5.0f;								
	public	float heightDamping = 2.0f;
	public	float rotationDamping = 0.5f;
	public	float zoomDamping = 1.0f;

	private	Transform secondaryViewTarget;
	private	Transform primaryViewTarget;

	public	float normalFieldOfView = 60;
	public	float zoomStateFieldOfView = 50;
	private	float CurrentFieldOfView;
	private	float DesiredFieldOfView;

	/// <summary>
	/// Runs before Unity applies serialized values, so both start at the default 60 rather than any
	/// Inspector value.
	/// </summary>
	public CustomCamera ()
	{
		CurrentFieldOfView = normalFieldOfView;
		DesiredFieldOfView = normalFieldOfView;
	}

	// Use this for initialization
	public virtual void Start ()
	{
		// An empty child of target at its centre, turned about AngleDifference degrees around y.
		// With SecondaryView set, the camera orbits to view from that angle.
		var tempTarget = new GameObject("GO");
		secondaryViewTarget = tempTarget.transform;
		secondaryViewTarget.parent = this.target;
		secondaryViewTarget.localPosition = Vector3.zero;
		secondaryViewTarget.localRotation = Quaternion.Euler(target.forward + new Vector3(0, AngleDifference, 0));
		primaryViewTarget = this.target;
	}
	
	public	virtual void LateUpdate ()
	{
			// target is reassigned every frame. Assigning it from outside after Start has no
			// lasting effect; switch views with SecondaryView.
			target = (SecondaryView) ? secondaryViewTarget:primaryViewTarget;
			if(!target) return;
			CurrentFieldOfView = camera.fieldOfView;
		if(ZoomIn) 
			DesiredFieldOfView = zoomStateFieldOfView;
		else
			DesiredFieldOfView = normalFieldOfView;
		// Eases toward the desired field of view. At 60 fps with zoomDamping 1, each frame closes
		// about 1/60 of the remaining gap.
		camera.fieldOfView = Mathf.Lerp(CurrentFieldOfView, DesiredFieldOfView, zoomDamping*Time.deltaTime);
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Horizontal distance stays fixed; only yaw and height are damped.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

		// Always look at the target
		transform.LookAt (target);
	}
}
