/*
 * Rolls a rigidbody ball by tilting the device: Update pushes it with a force read from the
 * accelerometer, and LateUpdate turns the ball by its last movement so it looks like it is
 * rolling.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
	public Vector3 tilt = Vector3.zero;
	public float speed;
		
	private float circ;
	private Vector3 previousPosition;
	
	
	public void Start()
	{
	circ = Mathf.PI * 2.0f * collider.bounds.extents.x;
	previousPosition = transform.position;
	}
	
	public void Update()
	{
		tilt.x = -Input.acceleration.y;
		tilt.z = Input.acceleration.x;
		
		rigidbody.AddForce(tilt * speed * Time.deltaTime);
	}
	
	public void LateUpdate()
	{
		Vector3 distMoved = transform.position - previousPosition;		
		// Swizzling the movement gives an axis at right angles to it; dividing by circumference
		// gives turns, and multiplying by 360 gives degrees.
		distMoved = new Vector3(distMoved.z, 0, -distMoved.x);
		transform.Rotate(distMoved / circ * 360, Space.World);
		previousPosition = transform.position;
	}
	
}
