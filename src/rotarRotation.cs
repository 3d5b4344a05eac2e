/*
 * Spins the object about its own forward axis every frame.
 */
using UnityEngine;

public class rotarRotation : MonoBehaviour
{
    //speed
    public float speed;
    void Start()
    {
        // Overrides any Inspector value, giving 1280 degrees per second.
        speed = 1280f;
    }
    void Update()
    {
        transform.RotateAround(transform.position, transform.forward,speed* Time.deltaTime);
    }
}
