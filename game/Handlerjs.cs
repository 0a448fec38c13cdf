/*
 * Keeps the archer's aim points and input components in step with the wave number stored in
 * PlayerPrefs under "waveis". Each frame, Update sets one SmoothLookAttt point flag. It re-enables
 * aiming, firing and movement once the crouch or horse-mounting animation is past halfway. The
 * first time each wave from 1 to 4 is seen, it turns movement off and schedules FireFalse to turn
 * the fire button off 0.1 seconds later.
 */
using System;
using UnityEngine;

[Serializable]
public class Handlerjs : MonoBehaviour
{
    [NonSerialized]
    public static int count;
    public GameObject player;
    [NonSerialized]
    public static int deadCount;
    public GameObject fireBtn;
    /// <summary>
    /// One-shot latches for waves 1 to 4. Each stays true until that wave's shut-down block in
    /// Update has run once.
    /// </summary>
    public bool check1;
    public bool check2;
    public bool check3;
    public bool check4;

    public virtual void Start()
    {
        count = 0;
        deadCount = 0;
        check1 = true;
        check2 = true;
        check3 = true;
        check4 = true;
    }

    public virtual void Update()
    {
        // For waves 0 to 3, wave N sets only isPoint N+1 true. Any other value, including 4,
        // leaves the flags as they were.
        if (PlayerPrefs.GetInt("waveis") == 0)
        {
            SmoothLookAttt.isPoint1 = true;
            SmoothLookAttt.isPoint2 = false;
            SmoothLookAttt.isPoint3 = false;
            SmoothLookAttt.isPoint4 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 1)
        {
            SmoothLookAttt.isPoint1 = false;
            SmoothLookAttt.isPoint2 = true;
            SmoothLookAttt.isPoint3 = false;
            SmoothLookAttt.isPoint4 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 2)
        {
            SmoothLookAttt.isPoint1 = false;
            SmoothLookAttt.isPoint2 = false;
            SmoothLookAttt.isPoint3 = true;
            SmoothLookAttt.isPoint4 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 3)
        {
            SmoothLookAttt.isPoint1 = false;
            SmoothLookAttt.isPoint2 = false;
            SmoothLookAttt.isPoint3 = false;
            SmoothLookAttt.isPoint4 = true;
        }

        // GameObject.Find returns null when no object has that name, and then this line would
        // throw. The negated test passes once the crouch clip's normalized time is past 0.5: 0.7
        // enters this branch, while 0.3 falls through to the horse check.
        if (!(GameObject.Find("ArcherPlayer").animation["archerCrouch_Take 001"].normalizedTime <= 0.5f))
        {
            if (FireButton.bowSelected)
            {
                PlayerRelativeControl.idleset = true;
                FireButton.isZero = false;
                FireButton.isStringSound = true;
                FireButton.general = false;
                FireButton.check = true;
                GameObject.Find("ArcherPlayer").animation["shoot"].speed = 1;
            }

            // Wave 4 skips the re-enable, so the shut-down below stays in force for that wave.
            if (PlayerPrefs.GetInt("waveis") != 4)
            {
                player.GetComponent<SmoothLookAttt>().enabled = true;
                fireBtn.GetComponent<FireButton>().enabled = true;
                player.GetComponent<PlayerRelativeControl>().enabled = true;
            }
        }
        else if (!(GameObject.Find("horseSaddle").animation["horseGetOn"].normalizedTime <= 0.5f))
        {
            PlayerRelativeControl.idleset = true;
            FireButton.isZero = false;
            FireButton.isStringSound = true;
            FireButton.general = false;
            FireButton.check = true;
            GameObject.Find("ArcherPlayer").animation["IdleHorseBowShoot"].speed = 1;

            if (PlayerPrefs.GetInt("waveis") != 4)
            {
                player.GetComponent<SmoothLookAttt>().enabled = true;
                fireBtn.GetComponent<FireButton>().enabled = true;
                player.GetComponent<PlayerRelativeControl>().enabled = true;
            }
        }

        // Runs after the re-enable above in the same frame, so on a wave's first frame the disable
        // wins. On later frames, outside wave 4, the re-enable can turn movement back on while an
        // animation test still passes.
        if (PlayerPrefs.GetInt("waveis") == 1)
        {
            if (check1)
            {
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check1 = false;
                Invoke("FireFalse", 0.1f);
            }
        }
        else if (PlayerPrefs.GetInt("waveis") == 2)
        {
            if (check2)
            {
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check2 = false;
                Invoke("FireFalse", 0.1f);
            }
        }
        else if (PlayerPrefs.GetInt("waveis") == 3)
        {
            if (check3)
            {
                Invoke("FireFalse", 0.1f);
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check3 = false;
            }
        }
        else if (PlayerPrefs.GetInt("waveis") == 4)
        {
            if (check4)
            {
                Invoke("FireFalse", 0.1f);
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check4 = false;
            }
        }
    }

    public virtual void FireFalse() => fireBtn.GetComponent<FireButton>().enabled = false;
}
