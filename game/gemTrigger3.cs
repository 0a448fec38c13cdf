/*
 * Handles the third gem. Once "gem3" reads "true" it hides the gem. Its scene-change trigger opens
 * only when both the third and fourth gems are recorded, and the Player gets a pickup prompt on
 * entering while the gem is active.
 */
using System;
using UnityEngine;

[Serializable]
public class GemTrigger3 : MonoBehaviour
{
    public GameObject Gem3;
    public GameObject pickup;
    public GameObject triggerSceneChange3;

    public virtual void Start() => pickup.SetActive(false);

    public virtual void Update()
    {
        if (PlayerPrefs.GetString("gem3") == "true")
            Gem3.SetActive(false);

        // Needs both gem3 and gem4, so picking up only one of them leaves this trigger closed.
        if (PlayerPrefs.GetString("gem3") == "true" && PlayerPrefs.GetString("gem4") == "true")
            triggerSceneChange3.SetActive(true);

        if (PlayerPrefs.GetString("gem1") == "true" && PlayerPrefs.GetString("gem2") == "true" && PlayerPrefs.GetString("gem3") == "true" && PlayerPrefs.GetString("gem4") == "true")
            GameController.missionComplete = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ((other.gameObject).name == "Player" && Gem3.activeSelf)
            pickup.SetActive(true);
    }

    public virtual void pickupFunc3()
    {
        // activeInHierarchy is false when a parent is inactive, so a gem under a hidden parent is
        // not recorded.
        if (Gem3.activeInHierarchy)
        {
            PlayerPrefs.SetString("gem3", "true");
            PlayerPrefs.Save();
            GameController.gemCounter++;
            Gem3.SetActive(false);
        }
        pickup.SetActive(false);
    }
}
