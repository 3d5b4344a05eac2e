/*
 * Stops traffic through a trigger. When a "trafficstop"-tagged collider enters, its spline mover
 * is paused and wheel rotation is turned off on every TrafficStop in the scene. When it leaves,
 * both are resumed.
 */
using UnityEngine;

public class carsstop : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}

	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("trafficstop"))
        {
            print("cars stop");

            other.GetComponent<SWS.splineMove>().Pause();
            
            print("traffic stop");
            // This reaches all TrafficStop objects, not only the one that entered.
            TrafficStop[] trafficstoppoint = FindObjectsOfType<TrafficStop>();
            foreach (TrafficStop stop in trafficstoppoint)
            {
                stop.WheelRotationFalse();
            }

            

        }
           
    }

     void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("trafficstop"))
        {

            other.GetComponent<SWS.splineMove>().Resume();

            TrafficStop[] trafficstoppoint = FindObjectsOfType<TrafficStop>();
            foreach (TrafficStop stop in trafficstoppoint)
            {
                stop.WheelRotationTrue();
            }
        }
    }

}
