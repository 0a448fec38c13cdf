using UnityEngine;

public class lookAtEnemyArrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Points this object's forward axis at the object named ArcherPlayer every frame.
		gameObject.transform.LookAt(GameObject.Find("ArcherPlayer").transform.position);
	}
}
