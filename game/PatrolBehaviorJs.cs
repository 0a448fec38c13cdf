/*
 * Moves a NavMeshAgent between randomly chosen destinations. SelectFirstDest picks a target and
 * sets getInDestSelection. While the object is farther than one unit from the target, Update
 * steers toward it and plays the run clip. On arrival it stops the agent, loops a random idle
 * clip, and schedules the next pick after a random wait.
 */
using System;
using UnityEngine;

[Serializable]
public class PatrolBehaviorJs : MonoBehaviour
{
    public Transform[] AllDestinations;

    public NavMeshAgent navAgent;

    public Transform currentDest;

    public bool getInDestSelection;

    public AnimationClip[] StaticAnimations;

    public AnimationClip runAnim;

    public virtual void Awake()
    {
        Invoke("SelectFirstDest", 0);
    }

    public virtual void Update()
    {
        if (currentDest != null)
        {
            // Clearing the flag here makes the arrival branch run only once for each destination.
            if (Vector3.Distance(transform.position, currentDest.position) < 1 && getInDestSelection)
            {
                getInDestSelection = false;
                // The integer overload of Range excludes its maximum, so the wait is 3 to 9
                // seconds.
                Invoke("SelectFirstDest", UnityEngine.Random.Range(3, 10));
                int staticRandom = UnityEngine.Random.Range(0, StaticAnimations.Length);
                navAgent.Stop(true);
                animation.Stop(runAnim.name);
                // Each idle clip's layer is set to its index in StaticAnimations.
                animation[StaticAnimations[staticRandom].name].layer = staticRandom;
                animation[StaticAnimations[staticRandom].name].wrapMode = WrapMode.Loop;
                animation.CrossFade(StaticAnimations[staticRandom].name, 1.4f);
            }
            else if (Vector3.Distance(transform.position, currentDest.position) > 1)
            {
                navAgent.destination = currentDest.position;
                navAgent.Resume();
                animation.Play(runAnim.name, PlayMode.StopAll);
            }
        }
    }

    public virtual void SelectFirstDest()
    {
        currentDest = AllDestinations[UnityEngine.Random.Range(0, AllDestinations.Length)];
        getInDestSelection = true;
    }
}
