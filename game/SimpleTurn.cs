using UnityEngine;

public class SimpleTurn: MonoBehaviour {
		
	// Update is called once per frame
	void Update () 
	{
	  // 12 degrees per second about world up, so a full turn takes 30 s.
	  transform.Rotate(Vector3.up * 12 * Time.deltaTime, Space.World);
	}
}
