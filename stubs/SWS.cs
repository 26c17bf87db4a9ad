// Stand-in for the SWS waypoint system's splineMove: while enabled and not paused it moves its
// transform through the points of path, set by the scene, at speed units per second.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed = 5f;
        public Vector3[] path = new Vector3[0];
        int next;
        bool paused;
        float resumeAt;

        /// <summary>Stops for seconds; 0 stops until Resume.</summary>
        public void Pause(float seconds = 0f)
        {
            paused = true;
            resumeAt = seconds > 0f ? Time.time + seconds : float.MaxValue;
        }

        public void Resume() => paused = false;

        void Update()
        {
            if (paused && Time.time < resumeAt) return;
            paused = false;
            if (next >= path.Length) return;
            transform.position = Vector3.MoveTowards(transform.position, path[next], speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, path[next]) < 0.001f) next++;
        }
    }
}
