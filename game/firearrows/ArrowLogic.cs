/*
 * Moves an arrow along a hand-integrated ballistic path and sticks it into objects that carry
 * ArrowEmbedable. Fire sets the velocity and gravity, Update steps the flight each frame, and
 * FixedUpdate linecasts from the previous position so a fast arrow is pulled back to the surface
 * it crossed. On trigger contact the arrow stops and may play sounds. It can also write per-tag
 * PlayerPrefs flags, spawn a coin effect and parent itself to the hit hierarchy. Until Fire runs,
 * moving is false and the arrow stays where it was spawned.
 */
using UnityEngine;

namespace firearrows
{
    //Basic projectile movement with flaming arrow/Boom arrow ignite potential
    public class ArrowLogic : MonoBehaviour
    {
        public GameObject prefebBlood;
        private GameObject bloodEffectEnemy;
        /// <summary>
        /// Spawned at the arrow's position, turned -90 degrees about X, when the arrow embeds in an
        /// object with one of the coin tags.
        /// </summary>
        public GameObject coinsImg;

        private bool isParent = true;
        public bool useHitCallback = false;
        /// <summary>
        /// Set by any trigger contact and never cleared here. While true, Update grows the maxSize
        /// of the three flame emitters by 0.01 every frame.
        /// </summary>
        private bool isTriger = false;
        /// <summary>
        /// Name of the method sent with SendMessage to a hit ArrowTargetable. It is ignored unless
        /// useHitCallback is on and the name has non-whitespace text.
        /// </summary>
        public string hitCallback = null;

        /// <summary>
        /// FlameOut reads this flag to choose between Boom and a delayed destroy.
        /// </summary>
        public bool boomArrow = false; //done on impacting ground
        public bool boomPhysics = false; //apply forces to colliders
        public GameObject explosion;

        //sound stuff
        public AudioClip thunkSound;
        public AudioClip coinSound;
		public AudioClip enemyDeathSound;
		public AudioClip oxDeathSound;
        public AudioClip explosionSound;
        /// <summary>
        /// Set only through EnablePlaySound. It controls only the explosion clip in Boom; the hit
        /// sounds check the MusicOn pref instead.
        /// </summary>
        private bool playSound = false;

        //basics
        public float arrowLifetime = 10.0f; //how long before arrow is destroyed
        public bool useFlame = true;

        //flaming effect
        public float flameLifetime = 3.0f; //time until flame extinguishes
        public bool boomOnFlameout = true;

        //physics params
        public float boomPhysicsRadius = 5.0f;
        public float boomPhysicsPower = 10.0f;

        /// <summary>
        /// Stays 0 until SetInstanceIdOfLauncher runs. OnTriggerEnter compares it with the hit
        /// object's ID so the arrow won't embed in the object that fired it.
        /// </summary>
        private int instanceIdOfLauncher = 0; //we want to make sure we know who this came from

        /// <summary>
        /// True from Fire until the first embedding hit. It gates both the motion in Update and the
        /// linecast in FixedUpdate.
        /// </summary>
        private bool moving = false; //flight controller

        /// <summary>
        /// Zero until Fire sets it. Velocity is zero too, so an unfired arrow neither falls nor
        /// moves.
        /// </summary>
        private Vector3 gravity = Vector3.zero; //constant
        private Vector3 velocity = Vector3.zero; // initial velocity

        GameObject explosionInstance;
        /// <summary>
        /// Position at the previous FixedUpdate; the linecast starts here.
        /// </summary>
        private Vector3 lastPos = Vector3.zero;

        // Use this for initialization
        void Start()
        {
            lastPos = transform.position;

            // Removal is scheduled as soon as the arrow starts. The shorter Destroy delays used
            // after a hit can remove it earlier.
            Destroy(gameObject, arrowLifetime);

            // Hides the child named Flame when flame is off or the CheckPoint5 pref is "no".
            if (!useFlame || PlayerPrefs.GetString("CheckPoint5") == "no")
            {
                transform.FindChild("Flame").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Angle is in radians. The velocity is built from the arrow's own forward and up axes, so
        /// its heading comes from its rotation at spawn. Example: force 20 at 0.7853982 gives about
        /// 14.14 forward plus 14.14 up.
        /// </summary>
        public void Fire(float force, float angle, Vector3 target)
        {
            Vector3 from = target - transform.position; //vector towards target
            float targetDist = from.magnitude; //distance to target
            Vector3 dir = from / targetDist; //vector towards target

            dir = new Vector3(0, Mathf.Sin(angle), Mathf.Cos(angle)); //direction vector
            dir = transform.forward * Mathf.Cos(angle); //forward part
            dir += transform.up * Mathf.Sin(angle); //up part
            velocity = dir * force; //total force is up and forward

            gravity = Vector3.up * -TrajectoryHelper.GRAVITY; //gravity constant	

            moving = true;
        }

        // Update is called once per frame
        void Update()
        {
            if (isTriger)
            {
                transform.FindChild("Flame/InnerCore").GetComponent<ParticleEmitter>().maxSize += 0.01f;
                transform.FindChild("Flame/OuterCore").GetComponent<ParticleEmitter>().maxSize += 0.01f;
                transform.FindChild("Flame/Smoke").GetComponent<ParticleEmitter>().maxSize += 0.01f;
            }

            if (moving)
            { //bullet motion
                // Velocity is updated before the step, then the position moves by the new velocity
                // times deltaTime. LookAt runs before the move so the tip points along this
                // frame's step.
                velocity += (gravity * Time.deltaTime);
                Vector3 lengthVector = (velocity * Time.deltaTime);
                transform.LookAt(transform.position + lengthVector);
                transform.position += lengthVector;
            }
        }


        // Arrows passing too fast through thin colliders may not register a hit;
        // the linecast below pulls the arrow back to the hit point
        void FixedUpdate()
        {
            if (moving)
            {
                RaycastHit hit;
                // A thin collider can be skipped between frames. If the segment crosses an
                // ArrowEmbedable, the arrow snaps to the hit point, but moving stays true, so only
                // OnTriggerEnter stops the flight.
                if (Physics.Linecast(lastPos, transform.position, out hit))
                {
                    if (hit.collider.gameObject.GetComponent<ArrowEmbedable>() != null)
                    {
                        // embed our arrow in object we hit before moving on
                        transform.position = hit.point;
                    }
                }
                // Taken after any snap so the next segment starts from the surface.
                lastPos = transform.position;
            }
        }

        void OnTriggerEnter(Collider collision)
        {
			
            // Set for every trigger contact, including objects the arrow can't embed in.
            isTriger = true;

            if (collision.gameObject.GetComponent<ArrowEmbedable>() != null
            && instanceIdOfLauncher != collision.gameObject.GetInstanceID())
            {

                // With the rigidbody gone the arrow is driven only by its transform.
                Destroy(gameObject.rigidbody);

                // In build index 9 the collider is removed as well, so this arrow raises no more
                // trigger events.
                if (Application.loadedLevel == 9)
                {
                    Destroy(gameObject.collider);
                }
                //make static so that if arrow hits and object that moves the arrow won't fall

                moving = false;
				// These tag checks are separate ifs, but a GameObject has one tag, so at most one
				// branch runs.
				if (collision.gameObject.tag == "EnemyArcher1") {
					if (PlayerPrefs.GetString ("MusicOn") == "True") {

						AudioSource.PlayClipAtPoint (enemyDeathSound, transform.position,20);
					}
					PlayerPrefs.SetString ("ArcherEnemyDeath", "Death");
					PlayerPrefs.Save ();
				}
				if (collision.gameObject.tag == "ox") {
					if (PlayerPrefs.GetString ("MusicOn") == "True") {

						AudioSource.PlayClipAtPoint (oxDeathSound, transform.position,20);
					}
					PlayerPrefs.SetString ("ox", "yes");
					PlayerPrefs.Save ();
				
				}
				if (collision.gameObject.tag == "Horse") {

					PlayerPrefs.SetString ("Horse", "yes");
					PlayerPrefs.Save ();
				
				}
				if (collision.gameObject.tag == "spider") {

					PlayerPrefs.SetString ("Dog", "yes");
					PlayerPrefs.Save ();
				
				}
				// Each coin tag writes its own flag as "yes", plays the coin clip at volume 50,
				// parents the arrow to the hit object and spawns coinsImg.
				if (collision.gameObject.tag == "moving") {
					PlayerPrefs.SetString ("movin", "yes");
					PlayerPrefs.Save ();
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						
						AudioSource.PlayClipAtPoint (coinSound, transform.position,50);
					}
					gameObject.transform.parent = collision.gameObject.transform;
					Instantiate (coinsImg, transform.position, transform.rotation * Quaternion.Euler (-90, 0, 0));
				
				}
				if (collision.gameObject.tag == "small") {
					PlayerPrefs.SetString ("smal", "yes");
					PlayerPrefs.Save ();
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						
						AudioSource.PlayClipAtPoint (coinSound, transform.position,50);
					}
					gameObject.transform.parent = collision.gameObject.transform;
					Instantiate (coinsImg, transform.position, transform.rotation * Quaternion.Euler (-90, 0, 0));
				
				}
				if (collision.gameObject.tag == "medium") {
					PlayerPrefs.SetString ("mediu", "yes");
					PlayerPrefs.Save ();
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						
						AudioSource.PlayClipAtPoint (coinSound, transform.position,50);
					}
					gameObject.transform.parent = collision.gameObject.transform;
					Instantiate (coinsImg, transform.position, transform.rotation * Quaternion.Euler (-90, 0, 0));
				
				}
				if (collision.gameObject.tag == "large") {
					PlayerPrefs.SetString ("larg", "yes");
					PlayerPrefs.Save ();
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						
						AudioSource.PlayClipAtPoint (coinSound, transform.position,50);
					}
					gameObject.transform.parent = collision.gameObject.transform;
					Instantiate (coinsImg, transform.position, transform.rotation * Quaternion.Euler (-90, 0, 0));
				
				}
				if (collision.gameObject.tag == "thirty") {
					PlayerPrefs.SetString ("thirt", "yes");
					PlayerPrefs.Save ();
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						
						AudioSource.PlayClipAtPoint (coinSound, transform.position,50);
					}
					gameObject.transform.parent = collision.gameObject.transform;
					Instantiate (coinsImg, transform.position, transform.rotation * Quaternion.Euler (-90, 0, 0));
				
				}
				if (collision.gameObject.tag == "sixty") {
					PlayerPrefs.SetString ("sixt", "yes");
					PlayerPrefs.Save ();
					if (PlayerPrefs.GetString ("MusicOn") == "True") {
						
						AudioSource.PlayClipAtPoint (coinSound, transform.position,50);
					}
					gameObject.transform.parent = collision.gameObject.transform;
					Instantiate (coinsImg, transform.position, transform.rotation * Quaternion.Euler (-90, 0, 0));
				
				}
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    
                    // The thunk clip plays for every embedding hit, after any tag-specific clip.
                    AudioSource.PlayClipAtPoint(thunkSound, transform.position,20);
                }
                // Re-parents the arrow to the root of the hit hierarchy, replacing the parent set
                // by a coin-tag branch above. For a top-level object the root is the object
                // itself.
                transform.parent = collision.transform.root;


                // SendMessage runs only if all four checks pass, including the ArrowTargetable
                // component on the hit object.
                if (useHitCallback && hitCallback != null && hitCallback.Trim().Length > 0
                && collision.gameObject.GetComponent<ArrowTargetable>() != null)
                {

                    collision.gameObject.SendMessage(hitCallback);
                }
            }

            // Runs for any trigger contact. With CheckPoint5 set to "no", hits on objects not
            // tagged practice destroy the arrow after 0.5 s, except in level 9, where the script
            // is disabled and the arrow stays. Practice hits wait out arrowLifetime.
            if (PlayerPrefs.GetString("CheckPoint5") == "no")
            {
                if(collision.gameObject.tag != "practice"){
                if (Application.loadedLevel != 9)
                {
                    Destroy(gameObject, 0.5f);
                }
                else
                {
                    enabled = false;
                }
            }
            }
            else
            {
                // The flame particles drift upward at 1.75, 1 and 1 units per second, and the
                // arrow is removed 5 s later.
                transform.FindChild("Flame/InnerCore").GetComponent<ParticleEmitter>().worldVelocity = new Vector3(0, 1.75f, 0);
                transform.FindChild("Flame/OuterCore").GetComponent<ParticleEmitter>().worldVelocity = new Vector3(0, 1f, 0);
                transform.FindChild("Flame/Smoke").GetComponent<ParticleEmitter>().worldVelocity = new Vector3(0, 1, 0);

                Destroy(gameObject, 5f);
            }
        }



        /// <summary>
        /// The explosion is parented to the arrow, so it goes away when the arrow is destroyed 1.5
        /// s later.
        /// </summary>
        private void Boom()
        {
            explosionInstance = Instantiate(explosion, transform.position, Quaternion.identity) as GameObject;
            explosionInstance.transform.parent = transform;

            if (playSound)
            {
                AudioSource.PlayClipAtPoint(explosionSound, transform.position);
            }

            if (boomPhysics)
            {
                //find all objects within a sphere near the projectile and apply force to them
                Collider[] cols = Physics.OverlapSphere(transform.position, boomPhysicsRadius);
                foreach (Collider c in cols)
                {
                    // Skips null colliders and those without a rigidbody. An upwards modifier of 1
                    // lifts the apparent blast point for more upward push.
                    if (c && c.rigidbody)
                    {
                        c.rigidbody.AddExplosionForce(boomPhysicsPower, transform.position, boomPhysicsRadius, 1);
                    }
                }
            }

            Destroy(gameObject, 1.5f);
        }

        /// <summary>
        /// Stops every child emitter from making new particles, so existing particles fade out.
        /// Then the arrow either explodes or is destroyed after flameLifetime.
        /// </summary>
        private void FlameOut()
        {
            //stop making particles
            ParticleEmitter[] flames = GetComponentsInChildren<ParticleEmitter>();
            foreach (ParticleEmitter emitter in flames)
            {
                emitter.emit = false;
            }

            if (boomArrow)
            {
                Boom();
            }
            else
            {
                Destroy(gameObject, flameLifetime);
            }
        }

        public void EnablePlaySound()
        {
            playSound = true;
        }

        /// <summary>
        /// AutomatedArrowLauncher passes its own GameObject instance ID right after instantiating
        /// the arrow.
        /// </summary>
        public void SetInstanceIdOfLauncher(int id)
        {
            instanceIdOfLauncher = id;
        }
    }
}
