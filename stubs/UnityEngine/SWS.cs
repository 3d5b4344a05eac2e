// Stand-in for the Simple Waypoint System package: a path mover that only keeps whether it is
// paused. No movement.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public bool paused;

        public void Pause()
        {
            paused = true;
            print("SWS: " + name + " paused");
        }

        public void Resume()
        {
            paused = false;
            print("SWS: " + name + " resumed");
        }

        public override string ToString() => base.ToString() + (paused ? " paused" : "");
    }
}
