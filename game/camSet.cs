/*
 * On start, flips the shared StatsControl.isActive flag. If the ray hit stored in FireButton.hit1
 * qualifies, it hides the game GUI, slows time and schedules Camoff; otherwise it turns itself off
 * at once. Update meanwhile slides the camera sideways and back.
 */
using UnityEngine;

[System.Serializable]
public class camSet : MonoBehaviour
{
	void Start ()
	{
		StatsControl.isActive = !StatsControl.isActive;
		if(FireButton.hit1.collider.tag == "EnemyArcher1" || FireButton.hit1.collider.tag == "ox")
		{
			if(gameObject.transform.position.magnitude - FireButton.hit1.point.magnitude <= 12 && StatsControl.isActive && Application.loadedLevel!=7)
			{
				GameController.isGUI = false;
				// Invoke runs on scaled time, so at a timeScale of 0.08 the 0.5 second delay lasts
				// about 6.25 real seconds.
				Invoke("Camoff",0.5f);
				Time.timeScale = 0.08f;
				return;
			}
		}
		if(Application.loadedLevel == 9 && StatsControl.isActive)
		{
			if(FireButton.hit1.collider.tag == "small" || FireButton.hit1.collider.tag == "medium" || FireButton.hit1.collider.tag == "large" || FireButton.hit1.collider.tag == "moving" || FireButton.hit1.collider.tag == "thirty" || FireButton.hit1.collider.tag == "sixty")
			{
				GameController.isGUI = false;
				Invoke("Camoff",0.5f);
				Time.timeScale = 0.08f;
				return;
			}
		}
		gameObject.SetActive(false);
	}
	void Update ()
	{
		if(transform.localPosition.x < 7)
		{
			transform.localPosition += new Vector3(0.1f,0,0);
		}
		if(transform.localPosition.z > -30)
		{
			transform.localPosition -= new Vector3(0,0,0.5f);
		}
	}
	public virtual void Camoff()
	{
		gameObject.SetActive(false);
		Time.timeScale = 1;
		GameController.isGUI = true;		
	}
}
