using UnityEngine;

public class coinsMove : MonoBehaviour {

	
	// Use this for initialization
	void Start () 
	{
		// Lives three seconds, moving 2 units/s left and 5 units/s forward in local space.
		Destroy(this.gameObject,3);
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(-2* Time.deltaTime, 0,5*Time.deltaTime);
	}
}
