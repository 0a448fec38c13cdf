using UnityEngine;
using firearrows;

/// <summary>
/// The fire button on its GUITexture, the object named _FireButton. A touch that ends on the button
/// shoots the bow at the crosshair or swings the selected melee weapon. The statics hold the weapon
/// and shot state that the other scripts read and write; their first values are a level's start.
/// </summary>
public class FireButton : MonoBehaviour
{
	public static bool bowSelected = true;
	public static bool swordSelected, noWeaponSelected, isZero, general, enableHorse, playIdleNow, stagExcited;
	public static bool ShootAnim = true, isSpeedOne = true, control = true, check = true, isStringSound = true;
	// The crosshair ray's hit of the last shot. camSet reads it.
	public static RaycastHit hit1;

	public GameObject arrowPrefab;
	public Transform bowPoint;
	public GameObject killCamPrefab;
	public AudioClip stringSound;
	public AnimationClip swordAttackAnim;
	public float arrowForce = 60f;

	private bool shooting;

	/// <summary>
	/// The statics outlive a level load, so a new level starts ready to shoot with no animal startled.
	/// </summary>
	public virtual void Start()
	{
		check = true;
		stagExcited = false;
	}

	public virtual void Update()
	{
		GameObject archer = GameObject.Find("ArcherPlayer");
		// check stays clear until the shoot clip has ended.
		if (shooting && !archer.animation.IsPlaying("shoot"))
		{
			shooting = false;
			check = true;
		}
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended && guiTexture.HitTest(touch.position) && control && check)
				Shoot(archer);
		}
	}

	public virtual void Shoot(GameObject archer)
	{
		if (swordSelected)
		{
			// The weapon's trigger (PlayerSword) does the hit.
			archer.animation.CrossFade(swordAttackAnim.name, 0.2f, PlayMode.StopAll);
			return;
		}
		if (!bowSelected || StatsControl.noOfArrows <= 0)
			return;
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
		bool hit = Physics.Raycast(ray, out hit1);
		StatsControl.noOfArrows--;
		PlayerPrefs.SetInt("noOfArrowss", StatsControl.noOfArrows);
		PlayerPrefs.Save();
		archer.animation.Play("shoot", PlayMode.StopAll);
		if (isStringSound && PlayerPrefs.GetString("MusicOn") == "True")
			audio.PlayOneShot(stringSound);

		// The arrow faces the target on the level, and the launch angle lifts it to land on the hit
		// point. With nothing hit it flies flat along the ray.
		Vector3 target = hit ? hit1.point : ray.GetPoint(100f);
		Vector3 level = new Vector3(target.x, bowPoint.position.y, target.z) - bowPoint.position;
		float angle = hit ? TrajectoryHelper.calcFireAngle(arrowForce, bowPoint.position, target) : 0f;
		if (angle == TrajectoryHelper.TOO_FAR)
			angle = 0.7853982f;
		GameObject arrow = (GameObject)Instantiate(arrowPrefab, bowPoint.position, Quaternion.LookRotation(hit ? level : ray.direction));
		ArrowLogic arrowLogic = arrow.GetComponent<ArrowLogic>();
		arrowLogic.SetInstanceIdOfLauncher(archer.GetInstanceID());
		arrowLogic.Fire(arrowForce, angle, target);

		if (hit)
			Instantiate(killCamPrefab, archer.transform.position, archer.transform.rotation);
		stagExcited = true;
		check = false;
		shooting = true;
	}

	/// <summary>
	/// Zooms the view in: CameraPosition takes the zoomed offset while isSnipper is set.
	/// </summary>
	public virtual void zoomin()
	{
		GameController.isSnipper = true;
	}
}
