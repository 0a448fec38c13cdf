using System;
using UnityEngine;



[Serializable]
public class moveThisAdvanced : MonoBehaviour
{

	public	float translationSpeedX ;
	public	float translationSpeedY;
	public	float translationSpeedZ;

	public	float translationSpeedXRnd ; //random added to translationSpeedX
	public	float translationSpeedYRnd ; //random added to translationSpeedY
	public	float translationSpeedZRnd ; //random added to translationSpeedZ

	public	float forceX ; //adds a force to translation speed
	public	float forceY; //adds a force to translation speed
	public	float forceZ ; //adds a force to translation speed

	public	float forceXRnd ; //adds a randomized force from -forceXRnd/2 to forceXRnd/2 to forceX
	public	float forceYRnd ; //adds a randomized force from -forceYRnd/2 to forceYRnd/2 to forceY
	public	float forceZRnd; //adds a randomized force from -forceZRnd/2 to forceZRnd/2 to forceZ

	public	float gravity; //adds a force to Y axis (-10 is standard gravity)
	public	float dampening; //multiplies all translation speeds over time (1 means no dampening)

	private	float dampeningTargetAtNextSecond;
	private	float dampeningTime;
	public	float speedTreshold; //sets a translation speed to 0 when it's going really slow

	private	float gravityAdd;

	public moveThisAdvanced()
	{
		translationSpeedY = 1;
		gravity = -10;
		dampening = 1;
		speedTreshold = 0.001f;
	}
	// Use this for initialization
	public virtual void Start ()
	{
		// Each Rnd value spreads its base evenly over plus or minus half of itself. forceXRnd 4
		// adds between -2 and 2 to forceX.
		forceX += UnityEngine.Random.value * forceXRnd - forceXRnd / 2;
		forceY += UnityEngine.Random.value * forceYRnd - forceYRnd / 2;
		forceZ += UnityEngine.Random.value * forceZRnd - forceZRnd / 2;

		translationSpeedX += translationSpeedXRnd * UnityEngine.Random.value - translationSpeedXRnd / 2;
		translationSpeedY += translationSpeedYRnd * UnityEngine.Random.value - translationSpeedYRnd / 2;
		translationSpeedZ += translationSpeedZRnd * UnityEngine.Random.value - translationSpeedZRnd / 2;
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Components below speedTreshold snap to 0 before forces apply, so a force can restart
		// them in the same frame.
		if (Mathf.Abs (translationSpeedX) < speedTreshold) {
			translationSpeedX = 0;
		}
		if (Mathf.Abs (translationSpeedY) < speedTreshold) {
			translationSpeedY = 0;
		}
		if (Mathf.Abs (translationSpeedZ) < speedTreshold) {
			translationSpeedZ = 0;
		}
		
		translationSpeedX += Time.deltaTime * forceX;
		translationSpeedY += Time.deltaTime * forceY;
		translationSpeedZ += Time.deltaTime * forceZ;
		// dampeningTime only grows, so the Lerp factor climbs from 0 and is clamped at 1 after the
		// first second. From then on each frame multiplies speed by dampening outright. With 0.9
		// at 60 fps, speed drops to about 0.0018 of itself per second.
		dampeningTime += Time.deltaTime;
		
		dampeningTargetAtNextSecond = translationSpeedX * dampening;
		translationSpeedX = Mathf.Lerp (translationSpeedX, dampeningTargetAtNextSecond, dampeningTime);
		dampeningTargetAtNextSecond = translationSpeedY * dampening;
		translationSpeedY = Mathf.Lerp (translationSpeedY, dampeningTargetAtNextSecond, dampeningTime);
		dampeningTargetAtNextSecond = translationSpeedZ * dampening;
		translationSpeedZ = Mathf.Lerp (translationSpeedZ, dampeningTargetAtNextSecond, dampeningTime);
		
		transform.Translate (new Vector3 (translationSpeedX, translationSpeedY, translationSpeedZ) * Time.deltaTime);
		
		// Gravity builds a separate world-space vertical speed that dampening and rotation do not
		// affect. With -10, after 1 s it moves 10 units per second downward.
		gravityAdd += gravity * Time.deltaTime;
		transform.Translate (new Vector3 (0, gravityAdd, 0) * Time.deltaTime, Space.World);
		
	}
}
