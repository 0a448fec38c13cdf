using UnityEngine;

namespace firearrows
{
    // a target the AutomatedArrowLauncher tracks, with where and when it was last seen
    public class TrackedGameobject
    {
        public float lastCheckedTime;
        public Vector3 lastPosition;
        public GameObject target;

        public TrackedGameobject(float time, Vector3 position, GameObject target)
        {
            lastCheckedTime = time;
            lastPosition = position;
            this.target = target;
        }
    }
}
