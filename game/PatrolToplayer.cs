/*
 * Moves this object around a looping list of patrol points, waiting a random time at each one, and
 * keeps it on the active terrain's surface. Each frame, Update restarts the run clip and then
 * calls the handler for the current state. LateUpdate then resets the height after the move.
 */
using System;
using UnityEngine;

[Serializable]
public class PatrolToplayer : MonoBehaviour
{
	public Transform[] patrolPoints;

	public float ActivationDist = 2f;

	public float patrolWalkSpeed = 2f;

	public AnimationClip patrolRunAnimation;

	public float delayAtPatrolPointMin = 2f;

	public float delayAtPatrolPointMax = 5f;

	private PatrolBehaviorState patrolBehaviorState;

	private int patrolPointIndex;

	private float timeToWaitBeforeNextMove;

	private Vector3 rotatePlane;

	public GameObject horse;

	public GameObject player;

	public GameObject playerCamera;

	public GameObject horseCamera;

	public GameController GameControllerScript;

	public GameObject FireButton;

	public PlayerRelativeControl PlayerRelativeCont;

	public virtual void Start()
	{
		PlayRandomWalkAnimation();
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1f;
	}

	public virtual void PlayRandomWalkAnimation()
	{
		gameObject.animation.Stop("fly_attack");
		gameObject.animation[patrolRunAnimation.name].layer = 10;
		gameObject.animation.Play(patrolRunAnimation.name);
	}

	public virtual void PlayRandomIdleAnimation()
	{
		gameObject.animation["fly"].layer = 11;
		gameObject.animation.CrossFade("fly", 0.5f, PlayMode.StopAll);
	}

	public virtual Vector3 GetCurrentDestination()
	{
		// Throws if patrolPoints is empty. ChooseNextDestination keeps the index within range.
		return patrolPoints[patrolPointIndex].position;
	}

	public virtual void ChooseNextDestination()
	{
		patrolPointIndex++;
		// Wraps back to the first point after the last one, so with three points the order is 0,
		// 1, 2, 0.
		if (patrolPointIndex >= patrolPoints.GetLength(0))
		{
			PlayRandomWalkAnimation();
			patrolPointIndex = 0;
		}
	}

	public virtual void UpdateMovingToNextPatrolPoint()
	{
		Vector3 currentDestination = GetCurrentDestination();
		transform.forward = (currentDestination - transform.position);
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);
		// Arrival uses a 0.5-unit radius because a fixed per-frame step can overshoot the exact
		// point.
		if ((GetCurrentDestination() - transform.position).magnitude < 0.5f)
		{
			timeToWaitBeforeNextMove = UnityEngine.Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState.WaitingForNextMove;
		}
	}

	public virtual void UpdateWaitingForNextMove()
	{
		PlayRandomIdleAnimation();
		timeToWaitBeforeNextMove -= Time.deltaTime;
		// Leaves the wait once less than one second remains, so a drawn delay of 3 gives about 2
		// seconds of waiting.
		if (timeToWaitBeforeNextMove < 1f)
		{
			ChooseNextDestination();
			PlayRandomWalkAnimation();
			patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		}
	}

	public virtual void Update()
	{
		PlayRandomWalkAnimation();
		if (patrolBehaviorState == PatrolBehaviorState.MovingToNextPatrolPoint)
			UpdateMovingToNextPatrolPoint();
		else if (patrolBehaviorState == PatrolBehaviorState.WaitingForNextMove)
			UpdateWaitingForNextMove();
	}

	public virtual void LateUpdate()
	{
		// Runs after Update's Translate, so the terrain height sampled at the new x and z replaces
		// any vertical drift from moving along the facing direction.
		transform.position = new Vector3(transform.position.x, Terrain.activeTerrain.SampleHeight(transform.position), transform.position.z);
	}
}
