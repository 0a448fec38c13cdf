using UnityEngine;

namespace firearrows
{
    // Launch angles and flight times of a projectile under gravity
    public static class TrajectoryHelper
    {
        public const float GRAVITY = 9.81f;

        // what calcFireAngle returns when the speed cannot reach the target
        public const float TOO_FAR = float.MaxValue;

        // the lower launch angle, in radians, that lands a projectile of this speed on 'to'
        public static float calcFireAngle(float speed, Vector3 from, Vector3 to)
        {
            Vector3 delta = to - from;
            float x = new Vector2(delta.x, delta.z).magnitude; //horizontal distance
            float y = delta.y; //height difference
            float v2 = speed * speed;

            float root = v2 * v2 - GRAVITY * (GRAVITY * x * x + 2 * y * v2);
            if (root < 0)
            {
                return TOO_FAR;
            }
            if (x < 0.0001f)
            {
                return y >= 0 ? Mathf.PI / 2 : -Mathf.PI / 2;
            }
            return Mathf.Atan((v2 - Mathf.Sqrt(root)) / (GRAVITY * x));
        }

        // horizontal distance over horizontal speed
        public static float CalcFlightTime(float speed, Vector3 from, Vector3 to, float angle)
        {
            Vector3 delta = to - from;
            return new Vector2(delta.x, delta.z).magnitude / (speed * Mathf.Cos(angle));
        }

        // moves the target by a random offset that grows as accuracy falls below 100
        public static Vector3 RandomizeAim(Vector3 target, int accuracy)
        {
            float spread = (100 - accuracy) * 0.1f;
            return target + new Vector3(Random.Range(-spread, spread), Random.Range(-spread, spread), Random.Range(-spread, spread));
        }
    }
}
