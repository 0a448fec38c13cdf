/*
 * Orbits the camera around a target. A one-finger horizontal drag turns the yaw x and sets a drift
 * direction, while a two-finger pinch or the mouse wheel changes the distance. LateUpdate clamps
 * these values and places the camera behind the target along the rotated axis. Start takes the
 * initial angles from the current rotation and caches an accelerometer calibration that
 * getAccelerometer applies to later readings.
 */
using UnityEngine;
[System.Serializable]
[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class SmoothLookAt : MonoBehaviour
{

	public Transform target;

	public float distanceMin = 10f;
	public float distanceMax = 15f;
	public float distanceInitial = 12.5f;
	public float scrollSpeed = 1f;
	public float xSpeed = 250.0f;    
	public float ySpeed = 120.0f;
	public int yMinLimit = -40;
	public int yMaxLimit = 80;

	private float x = 112.7344f;
	private float y = 486.6357f;
	private float distanceCurrent;
	public float startTime = 0;
	public Vector2 startPos;
	public bool left;
	public bool right;
	public bool upperLeft;
	public bool upperRight;
	public Matrix4x4 calibrationMatrix;
	

	void Start()
	{	
		calibrateAccelerometer();
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		distanceCurrent = distanceInitial;
	
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
	
	
	void Update ()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches [0];
			if (touch.phase == TouchPhase.Began)
				startPos = touch.position;

			else if (touch.phase == TouchPhase.Moved)
			{		
				// The offset is measured from where the touch began, not from the last frame, so a
				// finger held 180 pixels right of its start adds 2 to x on every Moved frame.
				if (Mathf.Sign(touch.position.x - startPos.x) > 0)
					{
						x += (touch.position.x - startPos.x)/90;
						right=true;
						left=false;	
					}
						
				else if(Mathf.Sign(touch.position.x - startPos.x) < 0)	
					{
						x += (touch.position.x - startPos.x)/90;
						left=true;
						right=false;	
					}
				
				if (Mathf.Sign(touch.position.y - startPos.y) > 0)
					{	
						upperRight=true;
						upperLeft=false;
					}
					
					else if(Mathf.Sign(touch.position.y - startPos.y) < 0)
					{	
						upperLeft=true;
						upperRight=false;
					}
			}
			else if (touch.phase == TouchPhase.Ended)
			{
			}
		}
	}

	void LateUpdate ()
	{
		
		if (target) {
			// The drift continues at 0.7 per frame in the last drag direction until a drag the
			// other way flips it; the clamp below then holds x at -10 or 20.
			if (right)
				x+=0.7f;
			else if(left)
				x-=0.7f;
			
			distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;
			
			if(Input.touchCount>1)
			{
				Touch touch = Input.GetTouch(0);
				Touch touch1 = Input.GetTouch(1);
				
	 		    Vector2 currentDist = touch.position-touch1.position;
				// The previous finger gap is rebuilt by subtracting each touch's delta; if the gap
				// grows from 100 to 140 pixels, the distance drops by 20 before being clamped to
				// distanceMin..distanceMax.
				Vector2 prevDist = touch.position - touch.deltaPosition - (touch1.position - touch1.deltaPosition);
	            distanceCurrent -= (currentDist.magnitude - prevDist.magnitude)/2;
			}
			
			
			distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);
			
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			x=ClampAngle(x,-10,20);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distanceCurrent) + target.position;
	
			transform.rotation = rotation;
			transform.position = position;	  
		}
	}
	
	/// <summary>
	/// Wraps the angle by at most one 360 step, then clamps it: 350 becomes -10, which lies inside
	/// -10 to 20 and is returned unchanged.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -180)
			angle += 360;
		if (angle > 180)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}
	
	public virtual void calibrateAccelerometer() {
		Vector3 accelerationSnapshot = iPhoneInput.acceleration;
		Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(352.1544f, 0, 0), accelerationSnapshot);
		Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, rotateQuaternion, new Vector3(1, 1, 1));
		calibrationMatrix = matrix.inverse;	// cache the invert of original orientaion
	}
	
	
	public virtual Vector3 getAccelerometer(Vector3 accelerator) {
		Vector3 accelerometer = calibrationMatrix.MultiplyVector(accelerator);
		return accelerometer;
	}
	
	
}
