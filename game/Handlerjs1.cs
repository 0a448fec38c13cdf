/*
 * Keeps the archer's aim points and input components in step with a ten-step wave number read from
 * PlayerPrefs under "waveis". Each frame, Update selects one SmoothLookAttt1 point flag. While the
 * crouch clip is between 50% and 80% of its length, it re-enables aiming, firing and movement. The
 * first time each wave from 1 to 10 is seen, it switches movement off and shuts the fire button,
 * usually through a delayed FireFalse call. The check latches make each wave's shut-down happen
 * once, and Start arms them.
 */
using System;
using UnityEngine;

[Serializable]
public class Handlerjs1 : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by every instance and other scripts; Start zeroes it.
    /// </summary>
    [NonSerialized]
    public static int count;
    /// <summary>
    /// Must carry SmoothLookAttt1 and PlayerRelativeControl. Update fetches both with GetComponent
    /// and would throw if either were missing.
    /// </summary>
    public GameObject player;
    [NonSerialized]
    public static int deadCount;
    /// <summary>
    /// Must carry a FireButton component, which Update and FireFalse switch on and off.
    /// </summary>
    public GameObject fireBtn;
    /// <summary>
    /// One-shot latches for waves 1 to 10. Each is true until its wave's shut-down block in Update
    /// has run once.
    /// </summary>
    public bool check1;
    public bool check2;
    public bool check3;
    public bool check4;
    public bool check5;
    public bool check6;
    public bool check7;
    public bool check8;
    public bool check9;
    public bool check10;

    /// <summary>
    /// Unity calls Start once, before the first Update of an enabled component. The latches are
    /// therefore armed before Update reads them, and no later Start re-arms them.
    /// </summary>
    public virtual void Start()
    {
        count = 0;
        deadCount = 0;
        check1 = true;
        check2 = true;
        check3 = true;
        check4 = true;
        check5 = true;
        check6 = true;
        check7 = true;
        check8 = true;
        check9 = true;
        check10 = true;
    }

    public virtual void Update()
    {
        // Wave N sets only isPoint N+1 true; for example, waveis 4 sets only isPoint5. Values
        // outside 0 to 9 leave all ten flags as the previous frame set them.
        if (PlayerPrefs.GetInt("waveis") == 0)
        {
            SmoothLookAttt1.isPoint1 = true;
            SmoothLookAttt1.isPoint2 = false;
            SmoothLookAttt1.isPoint3 = false;
            SmoothLookAttt1.isPoint4 = false;
            SmoothLookAttt1.isPoint5 = false;
            SmoothLookAttt1.isPoint6 = false;
            SmoothLookAttt1.isPoint7 = false;
            SmoothLookAttt1.isPoint8 = false;
            SmoothLookAttt1.isPoint9 = false;
            SmoothLookAttt1.isPoint10 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 1)
        {
            SmoothLookAttt1.isPoint1 = false;
            SmoothLookAttt1.isPoint2 = true;
            SmoothLookAttt1.isPoint3 = false;
            SmoothLookAttt1.isPoint4 = false;
            SmoothLookAttt1.isPoint5 = false;
            SmoothLookAttt1.isPoint6 = false;
            SmoothLookAttt1.isPoint7 = false;
            SmoothLookAttt1.isPoint8 = false;
            SmoothLookAttt1.isPoint9 = false;
            SmoothLookAttt1.isPoint10 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 2)
        {
            SmoothLookAttt1.isPoint1 = false;
            SmoothLookAttt1.isPoint2 = false;
            SmoothLookAttt1.isPoint3 = true;
            SmoothLookAttt1.isPoint4 = false;
            SmoothLookAttt1.isPoint5 = false;
            SmoothLookAttt1.isPoint6 = false;
            SmoothLookAttt1.isPoint7 = false;
            SmoothLookAttt1.isPoint8 = false;
            SmoothLookAttt1.isPoint9 = false;
            SmoothLookAttt1.isPoint10 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 3)
        {
            SmoothLookAttt1.isPoint1 = false;
            SmoothLookAttt1.isPoint2 = false;
            SmoothLookAttt1.isPoint3 = false;
            SmoothLookAttt1.isPoint4 = true;
            SmoothLookAttt1.isPoint5 = false;
            SmoothLookAttt1.isPoint6 = false;
            SmoothLookAttt1.isPoint7 = false;
            SmoothLookAttt1.isPoint8 = false;
            SmoothLookAttt1.isPoint9 = false;
            SmoothLookAttt1.isPoint10 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 4)
        {
            SmoothLookAttt1.isPoint1 = false;
            SmoothLookAttt1.isPoint2 = false;
            SmoothLookAttt1.isPoint3 = false;
            SmoothLookAttt1.isPoint4 = false;
            SmoothLookAttt1.isPoint5 = true;
            SmoothLookAttt1.isPoint6 = false;
            SmoothLookAttt1.isPoint7 = false;
            SmoothLookAttt1.isPoint8 = false;
            SmoothLookAttt1.isPoint9 = false;
            SmoothLookAttt1.isPoint10 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 5)
        {
            SmoothLookAttt1.isPoint1 = false;
            SmoothLookAttt1.isPoint2 = false;
            SmoothLookAttt1.isPoint3 = false;
            SmoothLookAttt1.isPoint4 = false;
            SmoothLookAttt1.isPoint5 = false;
            SmoothLookAttt1.isPoint6 = true;
            SmoothLookAttt1.isPoint7 = false;
            SmoothLookAttt1.isPoint8 = false;
            SmoothLookAttt1.isPoint9 = false;
            SmoothLookAttt1.isPoint10 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 6)
        {
            SmoothLookAttt1.isPoint1 = false;
            SmoothLookAttt1.isPoint2 = false;
            SmoothLookAttt1.isPoint3 = false;
            SmoothLookAttt1.isPoint4 = false;
            SmoothLookAttt1.isPoint5 = false;
            SmoothLookAttt1.isPoint6 = false;
            SmoothLookAttt1.isPoint7 = true;
            SmoothLookAttt1.isPoint8 = false;
            SmoothLookAttt1.isPoint9 = false;
            SmoothLookAttt1.isPoint10 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 7)
        {
            SmoothLookAttt1.isPoint1 = false;
            SmoothLookAttt1.isPoint2 = false;
            SmoothLookAttt1.isPoint3 = false;
            SmoothLookAttt1.isPoint4 = false;
            SmoothLookAttt1.isPoint5 = false;
            SmoothLookAttt1.isPoint6 = false;
            SmoothLookAttt1.isPoint7 = false;
            SmoothLookAttt1.isPoint8 = true;
            SmoothLookAttt1.isPoint9 = false;
            SmoothLookAttt1.isPoint10 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 8)
        {
            SmoothLookAttt1.isPoint1 = false;
            SmoothLookAttt1.isPoint2 = false;
            SmoothLookAttt1.isPoint3 = false;
            SmoothLookAttt1.isPoint4 = false;
            SmoothLookAttt1.isPoint5 = false;
            SmoothLookAttt1.isPoint6 = false;
            SmoothLookAttt1.isPoint7 = false;
            SmoothLookAttt1.isPoint8 = false;
            SmoothLookAttt1.isPoint9 = true;
            SmoothLookAttt1.isPoint10 = false;
        }
        else if (PlayerPrefs.GetInt("waveis") == 9)
        {
            SmoothLookAttt1.isPoint1 = false;
            SmoothLookAttt1.isPoint2 = false;
            SmoothLookAttt1.isPoint3 = false;
            SmoothLookAttt1.isPoint4 = false;
            SmoothLookAttt1.isPoint5 = false;
            SmoothLookAttt1.isPoint6 = false;
            SmoothLookAttt1.isPoint7 = false;
            SmoothLookAttt1.isPoint8 = false;
            SmoothLookAttt1.isPoint9 = false;
            SmoothLookAttt1.isPoint10 = true;
        }

        // Passes only while the crouch clip's normalized time is above 0.5 and below 0.8: 0.6
        // passes, while 0.5 and 0.85 do not. There is no horse-animation branch and no wave
        // exception, so every wave re-enables input inside that window. GameObject.Find returns
        // null for a missing object, and this line would then throw.
        if (!(GameObject.Find("ArcherPlayer").animation["archerCrouch_Take 001"].normalizedTime <= 0.5f) && !(GameObject.Find("ArcherPlayer").animation["archerCrouch_Take 001"].normalizedTime >= 0.8f))
        {
            // The FireButton statics and the shoot clip speed are reset only with the bow
            // selected. The three components below are enabled either way.
            if (FireButton.bowSelected)
            {
                PlayerRelativeControl.idleset = true;
                FireButton.isZero = false;
                FireButton.isStringSound = true;
                FireButton.general = false;
                FireButton.check = true;
                GameObject.Find("ArcherPlayer").animation["shoot"].speed = 1;
            }

            player.GetComponent<SmoothLookAttt1>().enabled = true;
            fireBtn.GetComponent<FireButton>().enabled = true;
            player.GetComponent<PlayerRelativeControl>().enabled = true;
        }

        // Runs after the re-enable block in the same frame, so on a wave's first frame the disable
        // wins. On later frames, the window above can switch movement and firing back on.
        if (PlayerPrefs.GetInt("waveis") == 1)
        {
            if (check1)
            {
                Invoke("FireFalse", 0.1f);
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check1 = false;
            }
        }
        else if (PlayerPrefs.GetInt("waveis") == 2)
        {
            if (check2)
            {
                Invoke("FireFalse", 0.1f);
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check2 = false;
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
        else if (PlayerPrefs.GetInt("waveis") == 5)
        {
            // Wave 5 disables the fire button at once instead of scheduling FireFalse 0.1 seconds
            // later.
            if (check5)
            {
                fireBtn.GetComponent<FireButton>().enabled = false;
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check5 = false;
            }
        }
        else if (PlayerPrefs.GetInt("waveis") == 6)
        {
            if (check6)
            {
                Invoke("FireFalse", 0.1f);
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check6 = false;
            }
        }
        else if (PlayerPrefs.GetInt("waveis") == 7)
        {
            if (check7)
            {
                Invoke("FireFalse", 0.1f);
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check7 = false;
            }
        }
        else if (PlayerPrefs.GetInt("waveis") == 8)
        {
            if (check8)
            {
                Invoke("FireFalse", 0.1f);
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check8 = false;
            }
        }
        else if (PlayerPrefs.GetInt("waveis") == 9)
        {
            if (check9)
            {
                Invoke("FireFalse", 0.1f);
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check9 = false;
            }
        }
        else if (PlayerPrefs.GetInt("waveis") == 10)
        {
            if (check10)
            {
                Invoke("FireFalse", 0.1f);
                player.GetComponent<PlayerRelativeControl>().enabled = false;
                check10 = false;
            }
        }
    }

    /// <summary>
    /// Invoke calls this by its name string, so the method name and the strings in Update must
    /// match.
    /// </summary>
    public virtual void FireFalse() => fireBtn.GetComponent<FireButton>().enabled = false;
}
