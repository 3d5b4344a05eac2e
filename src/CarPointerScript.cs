/*
 * Keeps this pointer over the chosen bus each frame: it follows the bus's x/z position and yaw,
 * keeps its own height and holds a fixed 90° roll.
 */
using UnityEngine;

public class CarPointerScript : MonoBehaviour {

    GameObject CarsParent;
    GameObject SelectedCar;
	// Use this for initialization
	void Start ()
    {
        CarsParent = GameObject.Find("Cars");
        int selectedBus = PlayerPrefs.GetInt("SelectedBus", 1);
        // SelectedBus is 1-based (default 1), so bus 1 maps to child 0 of the "Cars" object.
        selectedBus--;
        SelectedCar = CarsParent.transform.GetChild(selectedBus).gameObject;
    }
	
	// Update is called once per frame
	void Update () {
        this.transform.position = new Vector3(SelectedCar.transform.position.x, this.transform.position.y, SelectedCar.transform.position.z);
        this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, SelectedCar.transform.eulerAngles.y, 90);
    }
}
