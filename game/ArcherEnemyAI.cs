using UnityEngine;

/* ArcherEnemyAI is responsible for the AI of the archer enemies
	This is the AI script that makes the archer enemy move towards the player
	and conditionally play different animations such as walking and attacking
*/

[System.Serializable]
public class ArcherEnemyAI : MonoBehaviour
{
		public float attackDist = 5;

		// For the attacking state
		private int aimCount = 0;

		public Transform player;
		// The player that the enemy will target
		public AnimationClip moveAnim;

		// The move animation
		public AnimationClip attackAnim1;

		// The attack 1 animation
		public AnimationClip attackAnim2;

		// The attack 2 animation
		public AnimationClip attackAnim3;

		// The attack 3 animation
		public AnimationClip idleAnim;

		// The idle animation	
		public bool isAim;

		// For checking if the enemy is aiming at the player
		public AudioClip zombieFootStep;
		// The footsteps sound FX
		public AudioClip zombieAttack1;

		// The 1st attack sound
		public AudioClip zombieAttack2;

		// The 2nd attack sound
		public AudioClip playerHit1;

		// Played when the enemy hits the player
		public AudioClip playerHit2;

		// The model that holds the enemy's animations
		public Transform model;
		
		// This script uses the transform component so it is assigned to _me for easier accessing
		private Transform _me;
		
		// Position of the enemy used for the activation distance
		public Transform enemyForDist;
		
		// Position of the player used for the activation distance
		public Transform playerForDist;

		private float tempspeed;
		
		// Enemy's activation distance: the player must be at least this close for the enemy to become active
		public int enemyActivationDistance = 30;
	
		// This is the speed in which the enemy will move(not rotation)
		public float localSpeed = 5;

		private bool isZombieHit;
		
		private bool isZombieRun;
		
		// Shared by every enemy using this script
		[System.NonSerialized]
		public static bool isZombieHitPlayer;
		
		// Whether the blood texture should be drawn
		public bool isDrawBloodTexture;

		// Blood texture is the image of the blood that appears when the enemy hits the player
		public Texture bloodTexture;
		
		// Timer in which the blood texture will appear when the enemy hits the player
		private float time;
		
		// the alpha for the texture, to make it visible or to make it invisible
		// the lower the alpha value, the more transparent the image becomes
		private float alpha;

		private GameObject arrowPrefab;

		private bool isShooting = true;

		private int currentArrow;

		private Vector3[] arrowsQuiverPosition;

		private Vector3[] arrowsQuiverRotation;

		public Transform[] arrows;

		public Transform quiver;

		private bool arrowGrabbed;

		public Vector3 tempArrowPos;

		public Vector3 tempArrowRot;

		public Transform rightHand;

		public stickToEnemy stickToScript;

		public GameObject findStickToScript;

		public GameObject arrowEnemy;

		public GameObject arrowEnemyPrefab;

		public GameObject arrowEnemyhand;

		public GameObject mycamera;

		public GameObject fireButton;

		public GameObject mainCamera;

		public bool fireBow = true;

		public AudioClip walkSound;

		public bool isWalkSound = true;

		public AudioClip deathSound;

		public bool isDeathSound = true;

		public GameObject fakeArcherHorse;

		private float damage = 0.5f;

		public void Start ()
		{
				isDeathSound = true;
				fireBow = true;
				// The arrow in hand stays hidden until the enemy is within attack range.
				arrowEnemyhand.renderer.enabled = false;
				// The scene needs an object named "ArcherPlayer", or this line throws.
				player = GameObject.Find ("ArcherPlayer").transform;
				// Keeps the inspector speed so it can be restored after Attack sets localSpeed to
				// 0.
				tempspeed = localSpeed;
		
				// Cache the transform of the game object to use in Update function
				if (!_me)
						_me = transform;
		
				// wrap mode of loop allows the animation clip to replay automatically for an unlimited number of times and only stops
				// 	if the conditions to stop playing it is met or if the animation.stop command is called.
				model.animation [moveAnim.name].wrapMode = WrapMode.Loop;
				model.animation [attackAnim1.name].wrapMode = WrapMode.Loop;
				model.animation [attackAnim2.name].wrapMode = WrapMode.Loop;
				model.animation [attackAnim3.name].wrapMode = WrapMode.Loop;

				// Load blood decals texture from Resources
				bloodTexture = (Texture)Resources.Load ("damage", typeof(Texture));
		
				// Get quiver arrow original position
				arrowsQuiverPosition = new Vector3[arrows.Length];
				// Original quiver poses are stored by the same index as arrows, so arrows must be
				// assigned before Start.
				arrowsQuiverRotation = new Vector3[arrows.Length];
				for (int i = 0; i < arrows.Length; i++) {
						arrowsQuiverPosition [i] = arrows [i].localPosition;
						arrowsQuiverRotation [i] = arrows [i].localRotation.eulerAngles;
				
						// Set the layers of the attack animations
						model.animation [attackAnim1.name].layer = 100;
						model.animation [attackAnim2.name].layer = 101;
						model.animation [attackAnim3.name].layer = 102;
				}
		}

		/// <summary>
		/// Called by name through Invoke, so renaming it breaks the walk sound timer.
		/// </summary>
		public void isWalkSoundTrue ()
		{
				isWalkSound = true;
		}
	
		public void Update ()
		{
				// Plays once per death, because isDeathSound is reset only in Start. The sound
				// only plays when the "MusicOn" preference is the string "True".
				if (PlayerPrefs.GetString ("MusicOn") == "True" && animation.IsPlaying ("ARCH_Dying") && isDeathSound) {
						audio.PlayOneShot (deathSound, 2);
						isDeathSound = false;
				}

				// At most one footstep every 0.4 s, and none while the load-and-fire clip plays.
				if (PlayerPrefs.GetString ("MusicOn") == "True" && animation.IsPlaying (moveAnim.name) &&
			!animation.IsPlaying ("Side_Bow_Load_And_Fire") && isWalkSound == true && walkSound != null) {
						print ("Playing walk audio");
						audio.PlayOneShot (walkSound, 0.5f);
						isWalkSound = false;
						Invoke ("isWalkSoundTrue", 0.4f);
				}

				// For enemy activation:
				// If the player is close enough to enemy(enemyActivation distance = how far the player must be from the enemy), enemy runs towards
				// the player and is aggressive, example:
				// 1) If enemyActivationDistance = 20
				// 2) If player distance from target = 30  ----> enemy is not aggressive
				// 3) If player distance from target = 20  ----> enemy is aggressive
		
				if (Vector3.Distance (playerForDist.position, enemyForDist.position) > enemyActivationDistance) {
						// Level 7 leaves physics free. Elsewhere the body is frozen while the
						// player is out of range.
						if (Application.loadedLevel != 7) {
								rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						}
			
						// Returning here skips all movement and attacks while the enemy is
						// inactive.
						return;
				}

				// Freezing during fall clips keeps the body from sliding while it falls.
				if (model.transform.animation.IsPlaying ("fallBack") ||
		model.transform.animation.IsPlaying ("fallToFace")) {
						if (Application.loadedLevel != 7) {
								rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						}
				}

				// Measured from this transform to the player, not between the two
				// activation-distance transforms.
				if (Vector3.Distance (_me.position, player.position) > attackDist) {
						arrowEnemyhand.renderer.enabled = false;

						// Only move while no hit or fall animation is playing
						if (!model.transform.animation.IsPlaying ("hit1") && !model.transform.animation.IsPlaying ("fallBack") &&
				!model.transform.animation.IsPlaying ("fallToFace")) {
								model.animation.Stop (attackAnim1.name);

								// Set local speed to tempspeed
								localSpeed = tempspeed;
				
								isZombieHitPlayer = false;
								// Turns toward the player at a rate of 9 times deltaTime; the next
								// line zeroes roll so the body stays upright.
								_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (player.position - _me.position), Time.deltaTime * 9);
								_me.eulerAngles = new Vector3 (_me.eulerAngles.x, _me.eulerAngles.y, 0);
				
								// Move forward along the local Z axis with localSpeed
								Vector3 moveDirection = _me.TransformDirection (0, 0, localSpeed);

								// Level 7 keeps the current height. Other levels snap height to
								// the terrain sample plus a fixed 61.55.
								if (Application.loadedLevel == 7) {
										rigidbody.MovePosition (new Vector3 (rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + 
					moveDirection * Time.deltaTime);
								} else {
										rigidbody.MovePosition (new Vector3 (rigidbody.position.x, Terrain.activeTerrain.SampleHeight (transform.position) + 61.55f, rigidbody.position.z) + 
					moveDirection * Time.deltaTime);
								}
				
								model.animation.Play (moveAnim.name);
					
								// ZombieRun is scheduled only once per approach; Attack clears
								// isZombieRun.
								if (!isZombieRun) {
										isZombieRun = true;
										Invoke ("ZombieRun", 0.5f);
								}
						}
				} else if (Vector3.Distance (_me.position, player.position) <= attackDist) {
						// Attack player
						localSpeed = 0;
						Attack ();

						if (Application.loadedLevel != 7) {
								rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						}

				} else {
						// Set attack animation layer to 100		
						model.animation [attackAnim1.name].layer = 100;
						// Set local speed to tempspeed
						localSpeed = tempspeed;
				}

		}

		public void Attack ()
		{
				// The hand arrow is shown until 0.87 of the clip, just before the fired arrow
				// spawns after 0.872222.
				if (model.animation [attackAnim1.name].normalizedTime >= 0.87f) {
						arrowEnemyhand.renderer.enabled = false;
				} else {
						arrowEnemyhand.renderer.enabled = true;
				}
				// Hit and fall clips cancel the attack, but hand-arrow visibility has already been
				// updated.
				if (model.animation.IsPlaying ("fallBack") || model.animation.IsPlaying ("fallToFace") || model.animation.IsPlaying ("hit1")) {
						return;
				}

				// Play attack animation which is attackAnim1
				model.animation.Play (attackAnim1.name);
				// Set the layer for the attackAnim1(attack animation 1) to 100, NOTE: that animations with
				//	higher layers overrides animations with lower layers
				model.animation [attackAnim1.name].layer = 100;

				// To make sure the animation happens before the arrow is fired, this script checks if
				//	the normalizedTime of the animation has been reached.
				//	NormalizedTime is the current time of the animation divided by the whole length of the animation 
				//	The range of NormalizedTime is from 0 - 1
		
				if (model.animation [attackAnim1.name].normalizedTime > 0.872222f && fireBow) {
						// aimCount cycles 0, 1, 2: the first shot goes straight, the next two are
						// turned 3 degrees about the up axis, then the cycle repeats.
						if (aimCount == 0) {
								arrowPrefab = (GameObject)Instantiate (arrowEnemyPrefab, arrowEnemy.transform.position, arrowEnemy.transform.rotation);
								aimCount = aimCount + 1;
						} else if (aimCount > 0) {
								arrowPrefab = (GameObject)Instantiate (arrowEnemyPrefab, arrowEnemy.transform.position, arrowEnemy.transform.rotation * Quaternion.AngleAxis (3, Vector3.up));
				
								if (aimCount == 2) {
										aimCount = 0;
								} else {
										aimCount = aimCount + 1;
								}
						}
			
						// The clip stays past the threshold for many frames, so fireBow limits
						// firing to one arrow per 1.5 s.
						fireBow = false;
						Invoke ("fireBowTrue", 1.5f);
				}

				// Looping clips keep counting normalizedTime past 1. Rewinding here lets the
				// thresholds above trigger again on each cycle.
				if (model.animation [attackAnim1.name].normalizedTime > 0.98f) {
						// Set the normalized time of attackAnim1(attack animation 1) to 0
						model.animation [attackAnim1.name].normalizedTime = 0;
				}

				// Face target
		
				_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (player.position - _me.position), Time.deltaTime * 9);
				_me.eulerAngles = new Vector3 (_me.eulerAngles.x, _me.eulerAngles.y, 0);
		
				isZombieRun = false;
		}

		public void ZombieHitPlayer ()
		{
				// The integer Range excludes its maximum, so this gives 0 or 1 with equal chance.
				int FXLevel = UnityEngine.Random.Range (0, 2);
				if (FXLevel == 0) {
						audio.PlayOneShot (zombieAttack1, 2.0f);
				} else {
						audio.PlayOneShot (zombieAttack2, 2.0f);
				}
				isZombieHit = false;
		}
		
		public void ZombieRun ()
		{
		}
		
		public void PlayerHit ()
		{
				// Sound effect being played if the enemy hits the player:
				audio.PlayOneShot (playerHit1, 2.0f);
		}
		
		public void ForDrawingBloodTexture ()
		{
				isDrawBloodTexture = false;
		}

		/// <summary>
		/// Runs only when mycamera is assigned, and then fireButton and mainCamera must be assigned
		/// too.
		/// </summary>
		public void EnemyCamera ()
		{
				// Will disable the MainScene camera so that this gameObject's camera takes over and activate it
				if (mycamera != null) {
						mycamera.SetActive (true);
						fireButton.SetActive (false);
						mainCamera.SetActive (false);
			
				}
		}

		/// <summary>
		/// Has no null checks, so all four objects must be assigned.
		/// </summary>
		public void CameraChange ()
		{
				mycamera.SetActive (false);
				fireButton.SetActive (true);
				mainCamera.SetActive (true);
				fakeArcherHorse.SetActive (false);
		}

		/// <summary>
		/// Invoked by name 1.5 s after each shot to allow the next shot.
		/// </summary>
		public void fireBowTrue ()
		{
				fireBow = true;
		}
}
