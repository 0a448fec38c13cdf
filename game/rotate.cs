/*
 * Orbits this object around a target, usually as a camera, driven by touch drags, pinch gestures
 * and the mouse scroll wheel. Update turns one-finger drags into yaw and pitch and records where
 * the last touch began and ended. LateUpdate then adds a constant spin, applies zoom, clamps
 * everything and places the object, so it runs after the frame's input has been gathered.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class rotate : MonoBehaviour
{
    public Transform target;
    public float distanceMin = 10;
    public float distanceMax = 15;
    public float distanceInitial = 12.5f;
    public float scrollSpeed = 1.0f;
    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;
    public int yMinLimit = -40;
    public int yMaxLimit = 40;
    private float x = 0.0f;
    private float y = 0.0f;
    private float prevX;
    private float newX;
    private float distanceCurrent;

    public float startTime;
	public Vector2 startPos;
	/// <summary>
	/// Used by getAccelerometer to map raw readings into a calibrated frame.
	/// </summary>
	public Matrix4x4 calibrationMatrix;

    public virtual void Start()
    {
		calibrateAccelerometer();
        Vector3 eulerAngles = transform.eulerAngles;
        x = eulerAngles.y;
        y = eulerAngles.x;
        distanceCurrent = distanceInitial;
        // Keeps physics from turning the object, so only the code below sets its rotation.
        if (rigidbody) rigidbody.freezeRotation = true;
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            // Half a degree of yaw per pixel dragged; dragging up lowers the pitch.
            x += (touch.deltaPosition.x) / 2;
            y -= (touch.deltaPosition.y) / 2;

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    prevX = touch.position.x;
                    break;
                case TouchPhase.Ended:
                    newX = touch.position.x;
                    break;
            }
        }
    }

	public virtual void LateUpdate()
	{
		if(target)
		{
            // Spins one degree per frame toward the last swipe's direction: a swipe from x 100 to
            // x 300 makes x grow. With no swipe yet, both values are zero, so it turns the other
            // way.
            if (!(prevX >= newX))
            {
                x += 1;
            }
            else
            {
                x -= 1;
            }
			distanceCurrent -= Input.GetAxis("Mouse ScrollWheel")*scrollSpeed;
			if(Input.touchCount>1)
			{
				Touch touch1 = Input.GetTouch(0);
				Touch touch2 = Input.GetTouch(1);
				Vector2 currentVec = touch1.position - touch2.position;
				// Each finger's position last frame, found by subtracting its delta.
				Vector2 prevVec = touch1.position - touch1.deltaPosition -
					(touch2.position - touch2.deltaPosition);
				float deltaMag = currentVec.magnitude - prevVec.magnitude;
				// Spreading the fingers gives a positive deltaMag and moves the object closer.
				distanceCurrent -= deltaMag /2;
			}
			distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// Places the object at the current distance behind the target and half a unit up, in
			// the rotated frame.
			Vector3 position = rotation * new Vector3(0.0f, 0.5f, -distanceCurrent) + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	}

	public static float ClampAngle(float angle, float min, float max)
	{
		// Wraps by 360 only once, so -370 becomes -10 and is then clamped to the limits.
		if (angle < -360)angle += 360;
		if (angle > 360)angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}

	public virtual void calibrateAccelerometer()
	{
	}

	public virtual Vector3 getAccelerometer(Vector3 accelerator)
	{
		return calibrationMatrix.MultiplyVector(accelerator);
	}
}
