using UnityEngine;

public class NightWitch : MonoBehaviour {

	
	
	// Update is called once per frame
	void Update ()
	{
		// Turns 12 degrees per second about world up, independent of frame rate.
		transform.Rotate(Vector3.up * 12 * Time.deltaTime, Space.World);
	}
}
