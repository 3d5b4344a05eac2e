// Stand-in for the Edy's Vehicle Physics package: the components the scripts reach, keeping the
// state they set. No physics.
using UnityEngine;

namespace EVP
{
    /// <summary>
    /// Empty here, so no bus ever drives, where the package's controller runs the vehicle's
    /// physics.
    /// </summary>
    public class VehicleController : MonoBehaviour { }

    public class VehicleManager : MonoBehaviour
    {
        public VehicleController[] vehicles;
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public class SmoothFollowSettings
        {
            public bool followVelocity = true;
        }

        public Transform target;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        public override string ToString() => base.ToString() + " following " + target?.name + (smoothFollowSettings.followVelocity ? " by velocity" : "");
    }

    public class VehicleStandardInput : MonoBehaviour
    {
        public bool tilt;
        public float raceInput;

        public void SetTilt()
        {
            tilt = true;
            print("EVP: tilt steering on");
        }

        public void SetRaceInput(float input)
        {
            raceInput = input;
            print("EVP: race input " + input);
        }

        public override string ToString() => base.ToString() + (tilt ? " tilt" : "") + " race input " + raceInput;
    }
}
