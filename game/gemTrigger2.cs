/*
 * Handles the second gem much like the first. It hides the gem and shows its scene-change trigger
 * once "gem2" reads "true", and offers a pickup prompt when the Player enters. The tag test comes
 * at pickup time rather than on entry.
 */
using System;
using UnityEngine;

[Serializable]
public class GemTrigger2 : MonoBehaviour
{
    public GameObject Gem2;
    public GameObject pickup;
    public GameObject triggerSceneChange2;

    public virtual void Start() => pickup.SetActive(false);

    public virtual void Update()
    {
        if (PlayerPrefs.GetString("gem2") == "true")
        {
            Gem2.SetActive(false);
            triggerSceneChange2.SetActive(true);
        }

        // Sets missionComplete only when all four gem preferences read exactly "true".
        if (PlayerPrefs.GetString("gem1") == "true" && PlayerPrefs.GetString("gem2") == "true" && PlayerPrefs.GetString("gem3") == "true" && PlayerPrefs.GetString("gem4") == "true")
            GameController.missionComplete = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ((other.gameObject).name == "Player" && Gem2.activeSelf)
            pickup.SetActive(true);
    }

    public virtual void pickupFunc2()
    {
        // The prompt can appear on any object carrying this script, but the gem is recorded only
        // where the tag is "2". The prompt is still hidden in every case.
        if (gameObject.tag == "2" && Gem2.activeSelf)
        {
            PlayerPrefs.SetString("gem2", "true");
            PlayerPrefs.Save();
            GameController.gemCounter++;
            Gem2.SetActive(false);
        }
        pickup.SetActive(false);
    }
}
