/*
 * Moves the camera in and out along its local z to stay clear of nearby geometry. Each frame it
 * casts rays backward, right and left from 0.3 units above its position, and records the hit
 * distances. A hit nearer than 2.5 pulls it in 0.05 per frame and blocks backing out until
 * allowToCheckBackingTrue runs 5 seconds later. While an object named ArcherPlayer exists and
 * shop.MAX_HEALTH is positive, one of four preset local positions is then applied.
 */
using System;
using UnityEngine;


[Serializable]
public class CameraPosition : MonoBehaviour
{
	public Vector3 targetDir;

	/// <summary>
	/// A distance keeps its last hit value when its ray misses, so an open side still reports the
	/// old number.
	/// </summary>
	public	float hitDistBack, hitDistRight, hitDistLeft, hitDistRightBack, hitDistLeftBack;

	public Vector3 cameraTempPos;

	/// <summary>
	/// When false, the archer preset leaves z alone, so the pulled-in distance is kept.
	/// </summary>
	public bool cameraPosSet = true;

	/// <summary>
	/// Defaults to false, so the camera cannot back out until 5 seconds after the first close hit.
	/// </summary>
	public bool allowToCheckBacking;

	private Vector3 cameraHorsePosition;
	private Quaternion cameraHorseRotation;

	private Vector3 cameraArcherPosition;
	private Quaternion cameraArcherRotation;

	private Vector3 zoomedArcherPosition;
	private Quaternion zoomedArcherRotation;

	private Vector3 zoomedHorsePosition;


	// Use this for initialization
	public virtual void Start ()
	{
		
		// Preset local offsets, chosen in Update by GameController.isSnipper and
		// FireButton.enableHorse.
		cameraArcherPosition = new Vector3 (0.8248644f, 0.703126f, -2.907867f);
		zoomedArcherPosition = new Vector3 (0.519805f, 0.5003486f, -0.4745505f);

		cameraHorsePosition = new Vector3 (0.5969477f, 1.501606f, -3.725499f);
		zoomedHorsePosition = new Vector3 (0.4280913f, 1.547763f, -0.7469332f);
	
	}
	
	public virtual void Update ()
	{
		targetDir = -transform.forward;

		RaycastHit   hit = new RaycastHit ();


		if (Physics.Raycast (transform.position + new Vector3 (0, 0.3f, 0), targetDir, out hit)) {
			Vector3 focalToHit = hit.point - transform.position;
			Vector3 reflection = Vector3.Reflect (focalToHit, hit.normal);

			Debug.DrawLine (transform.position, hit.point, Color.red); 
			Debug.DrawRay (hit.point, reflection, Color.green); 

			hitDistBack = hit.distance;

		}

		RaycastHit   hitright = new RaycastHit ();

		if (Physics.Raycast (transform.position + new Vector3 (0, 0.3f, 0), transform.right, out hitright)) {
			Vector3 focalToHit = hitright.point - transform.position;
			Vector3 reflection = Vector3.Reflect (focalToHit, hitright.normal);

			Debug.DrawLine (transform.position, hitright.point, Color.red); 
			Debug.DrawRay (hitright.point, reflection, Color.green); 

			hitDistRight = hitright.distance;

		}

		RaycastHit   hitLeft = new RaycastHit ();

		if (Physics.Raycast (transform.position + new Vector3 (0, 0.3f, 0), -transform.right, out hitLeft)) {
			Vector3 focalToHit = hitLeft.point - transform.position;
			Vector3 reflection = Vector3.Reflect (focalToHit, hitLeft.normal);

			Debug.DrawLine (transform.position, hitLeft.point, Color.red); 
			Debug.DrawRay (hitLeft.point, reflection, Color.green); 

			hitDistLeft = hitLeft.distance;

		}


		// Example: hitDistBack 2.0 moves z from -2.9 toward -0.5711418 by 0.05 each frame. Every
		// close frame restarts the 5-second timer.
		if(hitDistBack < 2.5f || hitDistRight < 2.5f || hitDistLeft < 2.5f  ) {
			allowToCheckBacking = false;
			cameraPosSet = false;
			CancelInvoke ("allowToCheckBackingTrue");
			Invoke ("allowToCheckBackingTrue",5);
			if (transform.localPosition.z < -0.5711418f) {

				Vector3 closerPos = transform.localPosition;
				closerPos.z += 0.05f;
				transform.localPosition = closerPos;
			}
		} else if (hitDistBack > 3.5f && hitDistRight > 3.5f && hitDistLeft > 3.5f && allowToCheckBacking) {
			// Backing out stops once z reaches -2.8, and needs all three distances above 3.5.
			if (transform.localPosition.z > -2.8f) {

				Vector3 furtherPos = transform.localPosition;
				furtherPos.z -= 0.05f;
				transform.localPosition = furtherPos;
			}
		}


// This runs after the obstruction step, so the three full presets overwrite the adjusted z in the
// same frame.
if (GameObject.Find ("ArcherPlayer") && shop.MAX_HEALTH > 0) {
			print ("1111111111");
			if (GameController.isSnipper && !FireButton.enableHorse) {
				transform.localPosition = zoomedArcherPosition;

			} else if (!GameController.isSnipper && !FireButton.enableHorse) {
				if (cameraPosSet) {
					transform.localPosition = cameraArcherPosition;

				} else {

					Vector3 archerPos = transform.localPosition;
					archerPos.x = cameraArcherPosition.x;
					archerPos.y = cameraArcherPosition.y;
					transform.localPosition = archerPos;
				}
			} else if (!GameController.isSnipper && FireButton.enableHorse) {
				transform.localPosition = cameraHorsePosition;
			} else if (GameController.isSnipper && FireButton.enableHorse) {
				transform.localPosition = zoomedHorsePosition;
			}
		
		}
	
	}

	/// <summary>
	/// Runs by name through Invoke 5 seconds after the last close hit.
	/// </summary>
	public virtual void allowToCheckBackingTrue ()
	{

		cameraPosSet = true;
		allowToCheckBacking = true;
	}
}
