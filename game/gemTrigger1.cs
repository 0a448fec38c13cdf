/*
 * Hides the first gem and activates its scene-change trigger once the "gem1" preference reads
 * exactly "true". It shows a pickup prompt when the Player enters while the gem is active, and
 * records and counts the gem when it is picked up.
 */
using System;
using UnityEngine;

[Serializable]
public class GemTrigger1 : MonoBehaviour
{
    public GameObject Gem1;
    public GameObject pickup;
    public GameObject triggerSceneChange1;

    public virtual void Start() => pickup.SetActive(false);

    public virtual void Update()
    {
        if (PlayerPrefs.GetString("gem1") == "true")
        {
            Gem1.SetActive(false);
            triggerSceneChange1.SetActive(true);
        }

        // The same four-preference test appears in every gem script, so whichever one runs sets
        // missionComplete.
        if (PlayerPrefs.GetString("gem1") == "true" && PlayerPrefs.GetString("gem2") == "true" && PlayerPrefs.GetString("gem3") == "true" && PlayerPrefs.GetString("gem4") == "true")
            GameController.missionComplete = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ((other.gameObject).name == "Player" && gameObject.tag == "1" && Gem1.activeSelf)
            pickup.SetActive(true);
    }

    public virtual void pickupFunc1()
    {
        // Hiding the gem here makes repeat calls skip the counting; the prompt is hidden in every
        // case.
        if (Gem1.activeSelf)
        {
            PlayerPrefs.SetString("gem1", "true");
            PlayerPrefs.Save();
            GameController.gemCounter++;
            Gem1.SetActive(false);
        }
        pickup.SetActive(false);
    }
}
