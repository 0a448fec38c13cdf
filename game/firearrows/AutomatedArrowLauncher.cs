using UnityEngine;
using System.Collections.Generic;

namespace firearrows
{
    public class AutomatedArrowLauncher : MonoBehaviour
    {
        // public variables
        public float force;
        public bool autoFire = true;
        public float autoFireTimeGap = 3.0f;
        public GameObject arrow;
        public bool predictFutureTargetPosition;
        public float predictSampleRate = 0.1f;
        public bool randomizeAccuracy;
        public int accuracy = 95;
        public bool arrowRigidbody = true;
        public bool fireAnywayIfTooFarAway = true;
        public float targetDetectionRadius = 50.0f;
        public bool playSound = true;
        public AudioClip whoosh;

        //internal members
        private Vector3 fireAtThisPosition;

        public GameObject singleTrackedTarget;

        //internal variables
        private GameObject target;

        // use this to track everything with an ArrowTargetable they intersect with
        private Dictionary<int, TrackedGameobject> trackedTargets;

        void Start()
        {
            trackedTargets = new Dictionary<int, TrackedGameobject>();

            accuracy = Mathf.Clamp(accuracy, 1, 100);
            force = Mathf.Clamp(force, 5.0f, 75.0f);
            predictSampleRate = Mathf.Clamp(predictSampleRate, 0.01f, 3.0f);

            if (autoFire)
            {
                InvokeRepeating("FireAtRandomTarget", Random.Range(0.01f, autoFireTimeGap), autoFireTimeGap);
            }

            InvokeRepeating("UpdateTargetList", 0f, 1f);

            if (predictFutureTargetPosition)
            {
                InvokeRepeating("UpdateTrackingData", 0.2f, predictSampleRate);
            }
        }


        //we can have either a singleTarget or a list of everything we are intersecting that has an ArrowTargetable
        //updates our list of possible targets
        void UpdateTargetList()
        {
            if (singleTrackedTarget != null)
            {
                if (!trackedTargets.ContainsKey(singleTrackedTarget.GetInstanceID()))
                {
                    trackedTargets.Add(singleTrackedTarget.GetInstanceID(), new TrackedGameobject(Time.time, singleTrackedTarget.transform.position, singleTrackedTarget));
                }
            }
            else
            {
                Collider[] cols = Physics.OverlapSphere(transform.position, targetDetectionRadius);

                foreach (Collider c in cols)
                {
                    if (c.gameObject.GetComponent<ArrowTargetable>() != null)
                    {
                        GameObject go = c.gameObject;
                        int goId = go.GetInstanceID();
                        float goTimeStamp = Time.time;
                        Vector3 goPosition = go.transform.position;

                        if (!trackedTargets.ContainsKey(goId))
                        {
                            TrackedGameobject trackedGO = new TrackedGameobject(goTimeStamp, goPosition, go);
                            trackedTargets.Add(goId, trackedGO);
                        }
                    }
                }

            }
        }

        //updates tracking data
        void UpdateTrackingData()
        {
            List<int> instanceIdsToDelete = new List<int>();

            //iterate through a hashMap
            foreach (KeyValuePair<int, TrackedGameobject> item in trackedTargets)
            {
                if (item.Value.target == null)
                {
                    instanceIdsToDelete.Add(item.Key);
                    continue;
                }
                else
                {
                    item.Value.lastCheckedTime = Time.time;
                    item.Value.lastPosition = item.Value.target.transform.position;
                }
            }

            foreach (int instanceId in instanceIdsToDelete)
            {
                trackedTargets.Remove(instanceId);
            }
        }

        void Update()
        {

        }

        //forces every arrow to only target the singleTargetTracked object
        public void FireAtSpecificTarget()
        {
            if (singleTrackedTarget == null)
            {
                Debug.Log("You must provide a target reference if you want to specifically fire at one!!");
                return;
            }

            //its idiotic but we keep both of these attributes
            target = singleTrackedTarget;
            Fire();
        }


        //fires at a random object in our target list
        public void FireAtRandomTarget()
        {
            int count = trackedTargets.Count;
            int randId = 0;

            if (count > 0)
            {
                int randomIndex = Random.Range(0, count);
                int cc = 0;
                foreach (KeyValuePair<int, TrackedGameobject> item in trackedTargets)
                {
                    if (cc == randomIndex)
                    {
                        //handle the case where when the array gets looked at again, going to insure that it isn't null
                        if (item.Value.target == null)
                        {
                            return; //will not fire this time because there was no target
                        }
                        else
                        {
                            randId = item.Key;
                            break;
                        }
                    }
                    cc++;
                }

                //handle the case where when the array gets looked at again, going to insure that it isn't null
                if (trackedTargets[randId].target != null)
                {
                    target = trackedTargets[randId].target;
                }
                else
                {
                    return; //will not fire this time because there was no target
                }
            }
            else
            {
                return; //will not fire this time because there is not yet data on targets
            }

            Fire();
        }

        private void Fire()
        {
            Vector3 targetTrackedVector;

            //some math magic here
            if (predictFutureTargetPosition)
            {
                Vector3 previousTrackedPosition = trackedTargets[target.GetInstanceID()].lastPosition;
                float lastTimeSampled = trackedTargets[target.GetInstanceID()].lastCheckedTime;

                if (target.transform.position != previousTrackedPosition)
                {
                    //v=d/t;
                    targetTrackedVector = target.transform.position - previousTrackedPosition;
                    targetTrackedVector = targetTrackedVector / (Time.time - lastTimeSampled);

                    //we must refactor our targetTrackedVector to include the time of flight, 
                    Vector3 enhancedVector = targetTrackedVector
                    * TrajectoryHelper.CalcFlightTime(
                                                        force, transform.position,
                                                        target.transform.position,
                                                        TrajectoryHelper.calcFireAngle(force, transform.position, target.transform.position)
                                                    );

                    targetTrackedVector = target.transform.position + enhancedVector;
                }
                else
                {
                    targetTrackedVector = target.transform.position;
                }

            }
            else
            {
                targetTrackedVector = target.transform.position;
            }

            if (randomizeAccuracy)
            {
                targetTrackedVector = TrajectoryHelper.RandomizeAim(targetTrackedVector, accuracy);
            }

            Vector3 horizTargetPos = new Vector3(targetTrackedVector.x, transform.position.y, targetTrackedVector.z);
            Vector3 vecDist = horizTargetPos - transform.position; //vector to target on y plane
            transform.rotation = Quaternion.LookRotation(vecDist); //turn towards target
			
            GameObject projectile = Instantiate(arrow, transform.position, transform.rotation) as GameObject;


            if (!arrowRigidbody)
            {
                Destroy(projectile.GetComponent<Rigidbody>());
            }

            if (playSound)
            {
                AudioSource.PlayClipAtPoint(whoosh, transform.position);
            }

            //tell the projectile who made it
            ArrowLogic projectileLogic = projectile.GetComponent<ArrowLogic>();
            projectileLogic.SetInstanceIdOfLauncher(gameObject.GetInstanceID());

            if (playSound)
            {
                projectileLogic.EnablePlaySound();
            }

            //verify that the target is in range
            float fireAngle = TrajectoryHelper.calcFireAngle(force, transform.position, targetTrackedVector);
            if (fireAngle != TrajectoryHelper.TOO_FAR)
            {
                projectileLogic.Fire(force, TrajectoryHelper.calcFireAngle(force, transform.position, targetTrackedVector), targetTrackedVector);
            }
            else if (fireAnywayIfTooFarAway)
            {
                projectileLogic.Fire(force, 0.7853982f, targetTrackedVector);//45 degrees, will not hit target
            }
            else
            {
                //target is too far away, do not fire
                Debug.Log("Too far away to hit target.  Increase force or set fireAnywayIfTooFarAway to true");
            }

        }

    }
}
