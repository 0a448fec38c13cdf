/*
 * Turns the object about the world up axis from the rotate joystick's x input, and tilts
 * cameraPivot about its own x axis from its y input.
 */
using System;
using UnityEngine;

[Serializable]
public class HorizontalMovementScript : MonoBehaviour
{
    public Joystick moveJoystick;

    public Joystick rotateJoystick;

    public Vector2 rotationSpeed;

    private Transform thisTransform;

    public Transform cameraPivot;

    public HorizontalMovementScript()
    {
        rotationSpeed = new Vector2(50, 25);
    }

    public virtual void Start()
    {
        thisTransform = transform;
    }

    public virtual void Update()
    {
        Vector2 pos = rotateJoystick.position;
        pos.x = pos.x * rotationSpeed.x;
        pos.y = pos.y * rotationSpeed.y;
        // Scaling by deltaTime makes the rates per second; an x input of 1 with a rate of 50 gives
        // 50 degrees of yaw per second.
        pos *= Time.deltaTime;
        thisTransform.Rotate(0, pos.x, 0, Space.World);
        cameraPivot.Rotate(-pos.y, 0, 0);
    }
}
