/*
 * Handles hits from a weapon trigger. An enemy tagged EnemyArcher1 or ox dies at once, with sound,
 * blood, a dying animation, a kill count and 100 coins saved to PlayerPrefs, and is removed after
 * three seconds. A spider is hurt only when this object is tagged skull or mace. Each such hit
 * takes one point from the shared lastFight.SpiderHealth, and the spider plays its death and is
 * removed once that reaches zero.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerSword : MonoBehaviour
{
	public AudioClip DogSound;
	
	public GameObject prefebBlood;
	
	private GameObject bloodEffect;
	
	public AudioClip ArcherDeathSound;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "EnemyArcher1" || other.gameObject.tag == "ox")
		{
			PlayerPrefs.SetString("ArcherEnemyDeath", "Alive");
			PlayerPrefs.Save();
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				AudioSource.PlayClipAtPoint(ArcherDeathSound, other.gameObject.transform.position, 10f);
			}
			bloodEffect = (GameObject)Instantiate(prefebBlood, other.gameObject.transform.position + new Vector3(0f, 1f, 0f), other.gameObject.transform.rotation);
			Destroy(bloodEffect, 3f);
			bloodEffect = (GameObject)Instantiate(prefebBlood, other.gameObject.transform.position + new Vector3(0f, 1f, 0f), other.gameObject.transform.rotation);
			Destroy(bloodEffect, 3f);
			bloodEffect = (GameObject)Instantiate(prefebBlood, other.gameObject.transform.position + new Vector3(0f, 1f, 0f), other.gameObject.transform.rotation);
			Destroy(bloodEffect, 3f);
			// Turning off the collider keeps this trigger from firing again on the same body
			// during its three-second death.
			other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
			other.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
			// Layer 104 puts the dying clip above clips on lower layers, and ClampForever holds
			// its last frame until the object is destroyed.
			other.gameObject.animation["ARCH_Dying"].layer = 104;
			other.gameObject.animation["ARCH_Dying"].speed = 0.7f;
			other.gameObject.animation["ARCH_Dying"].wrapMode = WrapMode.ClampForever;
			other.gameObject.animation.CrossFade("ARCH_Dying", 0.2f, PlayMode.StopAll);
			StatsControl.noOfEnemies++;
			StatsControl.noOfCoins += 100;
			// The running coin total is saved on every kill, e.g. 400 coins becomes 500 and is
			// written at once.
			PlayerPrefs.SetInt("totalCoins", StatsControl.noOfCoins);
			PlayerPrefs.Save();
			Destroy(other.gameObject, 3f);
		}
		else if (other.gameObject.tag == "spider" && (gameObject.tag == "skull" || gameObject.tag == "mace"))
		{
			PlayerPrefs.SetString("Dog", "no");
			PlayerPrefs.Save();
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				AudioSource.PlayClipAtPoint(DogSound, other.gameObject.transform.position);
			}
			bloodEffect = (GameObject)Instantiate(prefebBlood, other.gameObject.transform.position + new Vector3(0f, 0.5f, 0f), other.gameObject.transform.rotation);
			Destroy(bloodEffect, 2f);
			lastFight.SpiderHealth--;
			// Each qualifying hit takes one point, so a spider at 3 dies on the third hit.
			if (lastFight.SpiderHealth <= 0)
			{
				other.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
				other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
				other.gameObject.GetComponent<ArcherEnemyAI>().enabled = false;
				other.gameObject.animation["deathAggressive"].layer = 104;
				other.gameObject.animation["deathAggressive"].speed = 0.7f;
				other.gameObject.animation.CrossFade("deathAggressive", 0.2f, PlayMode.StopAll);
				Destroy(other.gameObject, 5f);
			}
		}
	}
}
