/*
 * Handles the fourth gem. It hides the gem once "gem4" reads "true" and opens the shared third
 * scene-change trigger when gems 3 and 4 are both recorded. A successful pickup also plays a beep.
 */
using System;
using UnityEngine;

[Serializable]
public class GemTrigger4 : MonoBehaviour
{
    public GameObject Gem4;
    public GameObject pickup;
    public AudioClip pickBeep;
    public GameObject triggerSceneChange3;

    public virtual void Start() => pickup.SetActive(false);

    public virtual void Update()
    {
        if (PlayerPrefs.GetString("gem4") == "true")
            Gem4.SetActive(false);

        // Same two-gem test as the third gem's script, so either script can open this trigger.
        if (PlayerPrefs.GetString("gem3") == "true" && PlayerPrefs.GetString("gem4") == "true")
            triggerSceneChange3.SetActive(true);

        if (PlayerPrefs.GetString("gem1") == "true" && PlayerPrefs.GetString("gem2") == "true" && PlayerPrefs.GetString("gem3") == "true" && PlayerPrefs.GetString("gem4") == "true")
            GameController.missionComplete = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ((other.gameObject).name == "Player" && Gem4.activeSelf)
            pickup.SetActive(true);
    }

    public virtual void pickupFunc4()
    {
        if (Gem4.activeInHierarchy)
        {
            PlayerPrefs.SetString("gem4", "true");
            PlayerPrefs.Save();
            GameController.gemCounter++;
            Gem4.SetActive(false);
            // Needs an AudioSource on this object; GetComponent returns null otherwise, and this
            // call would throw after the gem was already recorded.
            GetComponent<AudioSource>().PlayOneShot(pickBeep, 1);
        }
        pickup.SetActive(false);
    }
}
