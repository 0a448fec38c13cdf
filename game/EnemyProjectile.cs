/*
 * Moves an enemy arrow along its negative local x axis every frame and destroys it four seconds
 * after its first frame. Its collider is switched on by colliderOn half a second after Start. When
 * it strikes an object named as the player, it hides itself, plays hit sounds if music is on,
 * spawns a one-second blood effect above "ArcherPlayer", and raises static hit flags shared with
 * GameController and FireButton. playerHitFalse resets that shared state 0.9 seconds later. Any
 * other collision just hides the arrow and disables its collider.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyProjectile : MonoBehaviour
{
    public GameObject arrowPrefab;

    [NonSerialized]
    public static bool check;

    public shop control;

    private Vector3 velocity;

    private bool disabled = true;

    private bool setSpeed;

    private float life = 5f;

    private float shootTime;

    private bool goBackToQuiver;

    private Vector3 quiverLocalPosition;

    private Vector3 quiverLocalRotation;

    private Transform quiver;

    private bool forOnce1;

    private bool forOnce2;

    public bool arrowIns = true;

    public GameObject archerRagdoll;

    public GameObject bloodPrefab;

    public AudioClip arrowHitPlayer;

    public AudioClip arrowHitPlayer1;

    public AudioClip playerDeath;

    [NonSerialized]
    public static bool playerHit;

    public GameObject archer;

    private float directionSetting;

    public virtual void Start()
    {
        check = false;
        Invoke("colliderOn", 0.5f);
        gameObject.renderer.enabled = true;
        rigidbody.isKinematic = false;
        quiverLocalPosition = transform.localPosition;
        quiverLocalRotation = transform.localRotation.eulerAngles;
        quiver = transform.parent;
        forOnce1 = true;
        forOnce2 = true;
        playerHit = false;
    }

    public virtual void Update()
    {
        // Speed is 27 units per second, so at 60 fps the arrow advances 0.45 units per frame.
        velocity = transform.right * -27;
        transform.position = transform.position + velocity * Time.deltaTime;
        // Called every frame, but the first call already schedules destruction four seconds out.
        Destroy(gameObject, 4f);
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        PlayerRelativeControl.check = true;
        if (other.gameObject.name == "Third Person Control" || other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Player")
        {
                // Disabling the collider at once keeps one arrow from registering more than one
                // hit.
                gameObject.collider.enabled = false;
                GameObject.Find("_FireButton").GetComponent<FireButton>().zoomin();
                if (GameController.MAX_HEALTH > 0 && PlayerPrefs.GetString("MusicOn") == "True")
            {
                audio.PlayOneShot(arrowHitPlayer, 0.5f);
                audio.PlayOneShot(arrowHitPlayer1, 0.5f);
            }
            GameObject particle = null;
            gameObject.renderer.enabled = false;
            // The blood spawns 2.2 units above the player when FireButton.enableHorse is set,
            // otherwise 1 unit.
            if (FireButton.enableHorse)
                particle = (GameObject)Instantiate(bloodPrefab, GameObject.Find("ArcherPlayer").transform.position + new Vector3(0, 2.2f, 0), GameObject.Find("ArcherPlayer").transform.rotation);
            else
                particle = (GameObject)Instantiate(bloodPrefab, GameObject.Find("ArcherPlayer").transform.position + new Vector3(0, 1, 0), GameObject.Find("ArcherPlayer").transform.rotation);
            playerHit = true;
            Destroy(particle, 1f);
            Invoke("playerHitFalse", 0.9f);
            // A MAX_HEALTH of -1 skips raising GameController.getHit.
            if (GameController.MAX_HEALTH != -1)
                GameController.getHit = true;
            // The death sound plays only when health is already zero or below.
            if (GameController.MAX_HEALTH <= 0 && PlayerPrefs.GetString("MusicOn") == "True")
                audio.PlayOneShot(playerDeath, 0.5f);
        }
        else
        {
            gameObject.collider.enabled = false;
            gameObject.renderer.enabled = false;
        }
    }

    public virtual void playerHitFalse()
    {
        // Level 4 leaves FireButton.isStringSound untouched.
        if (Application.loadedLevel != 4)
            FireButton.isStringSound = true;
        GameController.getHit = false;
        FireButton.general = false;
        FireButton.check = true;
        playerHit = false;
        check = true;
        // Puts the player's shoot animation back to normal speed.
        GameObject.Find("ArcherPlayer").animation["shoot"].speed = 1;
    }

    public virtual void colliderOn()
    {
        gameObject.collider.enabled = true;
    }
}
