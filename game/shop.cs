/*
 * Alternates showHK and hideHK on half-second timers until showHK has run five times. The count is
 * static and is never reset here.
 */
using UnityEngine;

public class shop : MonoBehaviour {

    public static int blinkCount = 0;
    public static float MAX_HEALTH = 1000;

    public virtual void showHK()
    {
        blinkCount++;
        if (blinkCount < 5)
            Invoke("hideHK", 0.5f);
    }

    public virtual void hideHK()
    {
        Invoke("showHK", 0.5f);
    }
}
