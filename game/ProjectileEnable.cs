using UnityEngine;

[System.Serializable]
public class ProjectileEnable : MonoBehaviour {
public EnemyProjectile projectileScript;


// Use this for initialization
public void Start () {

}

// Update is called once per frame
public void Update () {
	
}

/// <summary>
/// Every contact re-enables the projectile 2 s later. Only a "cube" tag disables it first.
/// </summary>
public void OnTriggerEnter (Collider other) {

	Invoke ("EnableProjectile", 2);
	
				if(other.gameObject.tag =="cube")
					projectileScript.enabled = false;
				
}

public void EnableProjectile(){

	projectileScript.enabled = true;

}

}
