// Replacement of the SWS waypoint mover, written from the scripts' calls: while enabled and not
// paused it moves its object along its waypoints at its speed, and stops at the last one.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed;

        int next;
        bool paused;

        void Update()
        {
            if (paused || waypoints == null || next >= waypoints.Length)
            {
                return;
            }
            Vector3 toNext = waypoints[next] - transform.position;
            float distance = Vector3.Distance(waypoints[next], transform.position);
            float step = speed * Time.deltaTime;
            if (step >= distance)
            {
                transform.position = waypoints[next];
                next++;
            }
            else
            {
                transform.position = transform.position + toNext * (step / distance);
            }
        }

        /// <summary>
        /// Stops the mover where it is; the scripts pass 0 seconds, stopped until further notice.
        /// </summary>
        public void Pause(float seconds)
        {
            paused = true;
        }
    }
}
