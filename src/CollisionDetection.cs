using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Only logs each collision on this object; it has no other effect.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        print("Colliding");
    }

    // Update is called once per frame
   void Update ()
   {
		
	}
}
