using UnityEngine;

/// <summary>
/// On a traffic car: turns its wheels every frame until the stop zone halts them.
/// </summary>
public class TrafficStop : MonoBehaviour {

    public Transform[] wheels;
    bool rotateWheels = true;

    // Update is called once per frame
    void Update ()
    {
        if (rotateWheels)
        {
            foreach (Transform wheel in wheels)
            {
                wheel.Rotate(Vector3.right * Time.deltaTime * 360f);
            }
        }
    }

    public void WheelRotationFalse()
    {
        rotateWheels = false;
    }

    public void WheelRotationTrue()
    {
        rotateWheels = true;
    }
}
