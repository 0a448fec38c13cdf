/*
 * Reads touches each frame to page a LiveMenu by horizontal swipes and to detect double taps.
 * Began records the start time and position. Moved sets swipeType to a unit axis vector when the
 * gesture is under 0.6 s and over 1 pixel long. Ended acts on that direction and counts releases.
 * The static fields are shared by all instances and reset in Start.
 */
using System;
using UnityEngine;



[Serializable]
public class Control : MonoBehaviour
{
	[NonSerialized]
	public static bool check;
	public	LiveMenu livemenu;
	private float fingerStartTime = 0.0f;
	private Vector2 fingerStartPos = Vector2.zero;
	
	private bool isSwipe = false;
	private float minSwipeDist = 1.0f;
	private float maxSwipeTime = 0.6f;
	[NonSerialized]
	public static float force;
	public	bool TouchEnd1, TouchEnd2;
	public int count;
	[NonSerialized]
	public static bool pausedd;
	[NonSerialized]
	public static bool DoubleTap;
	public bool xPos, yPos;
	public	float panSpeed;
	public	Vector3 InitialPosition;
	[NonSerialized]
	public static int distance;
	public	int BoosterForce;
	[NonSerialized]
	public static Vector2 swipeType;
	
	// Use this for initialization
	public virtual void Start ()
	{
		pausedd = false;
		check = true;
		TouchEnd1 = false;
		TouchEnd2 = false;
		InitialPosition = transform.position;
		force = 20;
		distance = 0;
	}
	
	public virtual void Update ()
	{
		swipe ();
	}
	public virtual void TouchReset ()
	{
		count = 0;
	}
	public virtual void swipe ()
	{
		
		if (Input.touchCount > 0) {
			foreach (Touch t in Input.touches) {
				TouchPhase phase = t.phase;
				if (phase == TouchPhase.Ended) {
					// A release turns the page of the swipe before it once; swipeType is then
					// cleared so a later tap pages nothing.
					if (swipeType.x == 1) {
						livemenu.previous ();
					} else if (swipeType.x == -1) {
						
						
						
						livemenu.next ();
					}
					swipeType = Vector2.zero;
					count++;
					// Earlier resets are not cancelled. Example: releases at 0 s and 0.2 s raise
					// count to 2, setting DoubleTap, and the first reset clears it at 0.3 s.
					Invoke ("TouchReset", 0.3f);
					
					if (count >= 2) {
						DoubleTap = true;
					}
					
				} else if (phase == TouchPhase.Began) {
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = t.position;
				} else if (phase == TouchPhase.Canceled) {
					isSwipe = false;
				} else if (phase == TouchPhase.Moved) {
					var gestureTime = Time.time - fingerStartTime;
					var gestureDist = (t.position - fingerStartPos).magnitude;
					// Example: start (100,100), then (160,120) after 0.2 s. The distance is about
					// 63 and x dominates, so swipeType becomes (1,0) and release calls previous.
					if (isSwipe && !(gestureTime >= maxSwipeTime) && !(gestureDist <= minSwipeDist)) {
						var direction = t.position - fingerStartPos;
						swipeType = Vector2.zero;
						if (Mathf.Abs (direction.x) > Mathf.Abs (direction.y)) {
							swipeType = Vector2.right * Mathf.Sign (direction.x);
						} else {
							swipeType = Vector2.up * Mathf.Sign (direction.y);
						}
						Debug.Log (swipeType);
					}
					
					
				}
				
				
				
			}
		}
	}
}
