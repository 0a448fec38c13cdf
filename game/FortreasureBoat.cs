using System;
using UnityEngine;


[Serializable]
public class FortreasureBoat : MonoBehaviour
{

	public	GameObject boat,pedestal;


	public	bool check;
	// Use this for initialization
	public virtual void Start ()
	{
		check = true;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{

		// check ensures the boat and pedestal are shown once. They are not hidden again if tagged
		// archers reappear.
		if (GameObject.FindGameObjectsWithTag ("EnemyArcher1").Length == 0) {
			if (check) {
				boat.SetActive (true);
				pedestal.SetActive (true);
				check = false;

			}
		}
	}

}
