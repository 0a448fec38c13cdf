using UnityEngine;

public class aisyheDestroy : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// Removes the whole object two seconds after it starts.
		Destroy(this.gameObject,2);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
