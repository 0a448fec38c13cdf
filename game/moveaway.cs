/*
 * Makes a character flee the object tagged Player. Each frame CheckStatus measures the distance
 * and sets status, then Update either plays walk or drives the CharacterController forward at
 * runSpeed while playing run. Fleeing also starts when FireButton.stagExcited is set, and patrolB
 * stays disabled until the player is beyond awareDistance.
 */
using UnityEngine;

public class moveaway : MonoBehaviour
{
    public bool distLimit = false; //dist limit for behavior change.
    public PatrolToplayer patrolB;
    public Animation modelAnimation;
    public float awareDistance = 8;
    public float scaredDistance = 4;
    [System.NonSerialized]
    public static Transform player;
    public float currentDist;
    public float dist = 200;
    public float dist1;
    public float dist2;
    public float dist3;
    public float dist4;
    public float dist5;
    public float runSpeed = 50;
    private AIStatus status = AIStatus.idle;
    public CharacterController controller;
    private Vector3 moveDirection = Vector3.forward;



    public virtual void Awake()
    {
        controller = GetComponent<CharacterController>();
    }

    public virtual void Update()
    {
        CheckStatus();
        switch (status)
        {
            case AIStatus.idle:
                idle();
                break;
            case AIStatus.Scared:
                RunAway();
                break;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Turns to the player's yaw minus 90 degrees on any trigger contact; needs player to have
        // been set by an earlier CheckStatus.
        var playerrotation = player.transform.eulerAngles.y - 90;
        var spiderrotation = transform.eulerAngles;
        spiderrotation.y = playerrotation;
        transform.eulerAngles = spiderrotation;

    }
    public virtual void idle()
    {
        animation.Stop("run");
        animation.Play("walk");
    }

    public virtual void RunAway()
    {
        moveDirection = Vector3.forward;
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= runSpeed;


        // SimpleMove takes speed in units per second and applies gravity itself, so runSpeed is
        // not scaled by deltaTime.
        controller.SimpleMove(moveDirection);

        animation.Stop("idle1");
        animation.Stop("walk");
        animation.Play("run");

    }

    public virtual void CheckStatus()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        dist = (player.position - transform.position).magnitude;
        if (dist < scaredDistance || FireButton.stagExcited)
        {
            // On the first scared frame, snap to the player's yaw so RunAway heads the way the
            // player faces.
            if (distLimit == true)
            {
                var playerrotation = player.transform.eulerAngles.y;
                var spiderRotation = transform.eulerAngles;
                spiderRotation.y = playerrotation;
                transform.eulerAngles = spiderRotation;

                distLimit = false;
            }
            {
                patrolB.enabled = false;
                status = AIStatus.Scared;

            }
        }
        else
        {
            // Between scaredDistance and awareDistance nothing changes: with the defaults 4 and 8,
            // a fleeing character at distance 6 keeps fleeing.
            if (dist <= awareDistance)
            {
            }
            else
            {
                distLimit = true;
                patrolB.enabled = true;
                status = AIStatus.idle;
            }
        }
    }
}
