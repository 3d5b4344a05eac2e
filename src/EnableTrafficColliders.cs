using UnityEngine;

public class EnableTrafficColliders : MonoBehaviour {
    public BoxCollider [] trafficCars;
	// Use this for initialization
	void Start () {
        // Traffic colliders are enabled one second after Start, not at load.
        Invoke("EnableBoxCollidersOfTrafficCars",1f);
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void EnableBoxCollidersOfTrafficCars()
    {
        // A null entry in trafficCars throws here and stops the rest being enabled.
        foreach(BoxCollider b in trafficCars)
        {
            b.enabled = true;
        }
    }
}
