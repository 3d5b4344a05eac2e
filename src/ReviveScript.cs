/*
 * Works as a checkpoint. When the player enters it, its transform becomes GameplayScript.RevivePos
 * and its first child is hidden, so the last checkpoint reached is the one used. ReviveCars moves
 * the "Cars" parent to that spot and resets the chosen vehicle under it.
 */
using UnityEngine;
using EVP;


public class ReviveScript : MonoBehaviour {


	public GameObject Cars;
    int levelNo;

    int selectedCar;
    GameplayScript Gameplay;

	// Use this for initialization
	void Start ()
	{
        // Turned into a 0-based index into VehicleManager.vehicles.
        selectedCar = PlayerPrefs.GetInt ("SelectedBus", 1) - 1;
        Cars = GameObject.Find ("Cars");
        levelNo = PlayerPrefs.GetInt ("CurrentLevel",1);
        Gameplay = FindObjectOfType<GameplayScript> ();
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            Gameplay.RevivePos = transform;
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    
    public void ReviveCars()
    {
        // The body is kinematic while it is moved and its pose reset, then released, so physics
        // does not act on it mid-move. The vehicle is zeroed locally with a -90° yaw relative to
        // the checkpoint.
        FindObjectOfType<VehicleManager>().vehicles[selectedCar].GetComponent<Rigidbody>().isKinematic = true;
        Cars.transform.position = Gameplay.RevivePos.position;
        Cars.transform.rotation = Gameplay.RevivePos.rotation;

        FindObjectOfType<VehicleManager>().vehicles[selectedCar].transform.localPosition = new Vector3(0,0,0);
        FindObjectOfType<VehicleManager>().vehicles[selectedCar].transform.localRotation = Quaternion.Euler(0,-90,0);
        Camera.main.GetComponent<VehicleCameraController>().enabled = true;
        StuntFailScript.isgamefail = false;
        FindObjectOfType<VehicleManager>().vehicles[selectedCar].GetComponent<Rigidbody>().isKinematic = false;
    }
	
}
