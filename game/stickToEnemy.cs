using UnityEngine;

//This gives the feel of arrow or spear sticking to the player, after the collision

public class stickToEnemy : MonoBehaviour {

    public Transform stickTo;
    public bool disabled = false;

    private Vector3 resetPosition;

    public virtual void Start()
    {
        // The Start-time local offset is what gets restored while disabled.
        resetPosition = transform.localPosition;
    }

    public virtual void Update()
    {
        if (disabled)
            transform.localPosition = resetPosition;
        else
            transform.position = stickTo.position;
            
        //Had to use position instead of localPosition, since localPosition does not recognize change in the x axis of its parent.        
    }

}
