/*
 * Tracks four collectible gems through PlayerPrefs. The instance's tag "1" to "4" selects its gem.
 * A Player entering shows the pickup object while that gem is active, and pickupFunc saves its
 * flag, raises GameController.gemCounter and hides the gem. Update reapplies saved flags every
 * frame and sets missionComplete once all four are stored.
 */
using System;
using UnityEngine;



[Serializable]
public class GemTrigger : MonoBehaviour
{

	public GameObject Gem1,Gem2,Gem3,Gem4;

	public	GameObject pickup;

	public	GameObject triggerSceneChange1;
	public	GameObject triggerSceneChange2;
	public	GameObject triggerSceneChange3;
	// Use this for initialization
	public virtual void Start ()
	{
		// The pickup object is shown only by OnTriggerEnter.
		pickup.SetActive (false);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{

		// Each saved gem is hidden and its scene trigger shown. Gem 3 has no scene trigger.
		if (PlayerPrefs.GetString ("gem1") == "true") {
			Gem1.SetActive (false);
			triggerSceneChange1.SetActive (true);
		}
		if (PlayerPrefs.GetString ("gem2") == "true") {
			Gem2.SetActive (false);
			triggerSceneChange2.SetActive (true);
		}
		if (PlayerPrefs.GetString ("gem3") == "true") {
			Gem3.SetActive (false);
		}
		if (PlayerPrefs.GetString ("gem4") == "true") {
			Gem4.SetActive (false);
			triggerSceneChange3.SetActive (true);
		}
		if (PlayerPrefs.GetString ("gem1") == "true" && PlayerPrefs.GetString ("gem2") == "true" && PlayerPrefs.GetString ("gem3") == "true" && PlayerPrefs.GetString ("gem4") == "true") {
			GameController.missionComplete = true;

		}

	}
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Player") {



			if (this.gameObject.tag == "1" && Gem1.activeSelf) {
				pickup.SetActive (true);
				
			} else if (this.gameObject.tag == "2" && Gem2.activeSelf) {
				pickup.SetActive (true);

			} else if (this.gameObject.tag == "3" && Gem3.activeSelf) {
				pickup.SetActive (true);

			} else if (this.gameObject.tag == "4" && Gem4.activeSelf) {
				pickup.SetActive (true);
			}


		}
	}
	public virtual void pickupFunc ()
	{
		// The gem is deactivated after saving, so a second call for tag "1" fails this check and
		// gemCounter rises only once.
		if (this.gameObject.tag == "1" && Gem1.activeInHierarchy) {

			print ("1111111111");
			PlayerPrefs.SetString ("gem1", "true");
			PlayerPrefs.Save ();
			GameController.gemCounter++;
			Gem1.SetActive (false);
			
		} else if (this.gameObject.tag == "2" && Gem2.activeInHierarchy) {
			print ("2222222222");
			PlayerPrefs.SetString ("gem2", "true");
			PlayerPrefs.Save ();
			GameController.gemCounter++;
			Gem2.SetActive (false);
			
			
		} else if (this.gameObject.tag == "3" && Gem3.activeInHierarchy) {
			print ("33333333");
			PlayerPrefs.SetString ("gem3", "true");
			PlayerPrefs.Save ();
			GameController.gemCounter++;
			Gem3.SetActive (false);
			
			
		} else if (this.gameObject.tag == "4" && Gem4.activeInHierarchy) {
			print ("444444444444");
			PlayerPrefs.SetString ("gem4", "true");
			PlayerPrefs.Save ();
			GameController.gemCounter++;
			Gem4.SetActive (false);
		}
		// Hidden even when no branch matched.
		pickup.SetActive (false);
		
		
		
		
		
	}
}
