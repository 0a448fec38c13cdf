/*
 * Declares enums used as state and option values, including AIStatus, which moveaway reads each
 * frame.
 */
using UnityEngine;

//----
public enum ConstraintAxis
{
	X,
	Y,
	Z
}


//----Swipe----
public enum SwipeDirection
{
	None, // No swipe
	Up,
	Down,
}



//----ArcherEnemyAI----
public enum PatrolBehaviorState3
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}


//----PatrolBehavior----
public enum PatrolBehaviorState
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}

//----
public enum PatrolBehaviorStated
{
	MovingToNextPatrolPoint,
	WaitingForNextMove
}

// ----
public enum ControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}

public enum AIStatus
{
	idle,
	/// <summary>
	/// Set by moveaway.CheckStatus when the player is closer than scaredDistance or
	/// FireButton.stagExcited is true.
	/// </summary>
	Scared
}
