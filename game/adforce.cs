using UnityEngine;

public class adforce : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// The Rigidbody gets one push of 3000 along local right, only at start.
		rigidbody.AddForce(transform.right*3000);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
