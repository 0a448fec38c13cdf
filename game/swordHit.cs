/*
 * Keeps a static player-hit flag, clears it on Start, and restores normal firing in
 * playerHitFalse.
 */
using UnityEngine;

public class swordHit : MonoBehaviour {

    public static bool playerHi = false;

    public GameObject bloodPrefab;
    public AudioClip arrowHitPlayer;
    public AudioClip playerDeath;
    public GameController gameController;

    // Use this for initialization
    public virtual void Start()
    {
        playerHi = false;
    }

    public virtual void playerHitFalse()
    {
        // Resets FireButton's static flags and the ArcherPlayer's shoot animation speed before
        // clearing the hit flag.
        FireButton.general = false; FireButton.check = true; FireButton.isSpeedOne = true;
        GameObject.Find("ArcherPlayer").animation["shoot"].speed = 1.0f;
        playerHi = false;
    }
}
