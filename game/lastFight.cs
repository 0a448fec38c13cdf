/*
 * Resets the spider's static health to 5 and shows both parts of its health bar.
 */
using UnityEngine;

public class lastFight : MonoBehaviour {
	
	public GameController gameController;
	public static int SpiderHealth;
	public GameObject spiderHealthBack,spiderHealthFront;
	// Use this for initialization
	void Start () {
		SpiderHealth = 5;
		spiderHealthFront.SetActive(true);
		spiderHealthBack.SetActive(true);
	}
}
