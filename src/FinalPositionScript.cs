/*
 * Waits for an object tagged Player to sit inside this trigger, fills a radial image over about
 * one second, then snaps every bus in Buses to this spot and switches to the parking camera. After
 * 1.5 seconds it starts the passenger walk. Leaving the trigger early resets the fill. Once the
 * static PassengerCount reaches 1, the level is reported complete through
 * GameplayScript.ShowGameComplete, once per instance because isPassengerIsInTheBus is then set.
 */
using UnityEngine;

using UnityEngine.UI;

using SWS;

public class FinalPositionScript : MonoBehaviour
{

    bool isInParkingPosition;
    /// <summary>
    /// Set once parking begins, it stops both the fill and ActivateParking from running again.
    /// </summary>
    bool isReadyTostartParking;

    public Image parkingImage;
    public GameObject MainCamera, ParkingCamera;

    public GameObject[] Buses;

    /// <summary>
    /// Static, so every instance shares it, and it is reset to 0 each time Start runs.
    /// </summary>
    public static int PassengerCount;
    bool isPassengerIsInTheBus;

    public GameObject Characters;



    void Start()
    {
        GameObject allCars = GameObject.Find("Cars");
        // Fills the first four slots from the children of the "Cars" object, so Buses needs at
        // least four entries and Cars at least four children.
        for (int i = 0; i < 4; i++)
        {
            Buses[i] = allCars.transform.GetChild(i).gameObject;
        }
        PassengerCount = 0;
        isPassengerIsInTheBus = false;

        isInParkingPosition = false;
        isReadyTostartParking = false;
    }

    void Update()
    {
        // fillAmount grows by deltaTime, so from 0 it reaches 1 after roughly one second of scaled
        // time, e.g. 60 frames at 60 fps.
        if (isInParkingPosition && parkingImage.fillAmount < 1 && !isReadyTostartParking)
        {
            parkingImage.fillAmount += Time.deltaTime;
        }
        else if (isInParkingPosition && !isReadyTostartParking)
        {
            ActivateParking();
        }
        if(PassengerCount == 1 && !isPassengerIsInTheBus)
        {
            DriveBusAgain();
        }
    }

    void DriveBusAgain()
    {
        isPassengerIsInTheBus = true;
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }
    void ActivateParking()
    {
        parkingImage.fillAmount = 0;
        isReadyTostartParking = true;
        foreach (GameObject G in Buses)
        {
            // Keeps each bus's own height but takes this trigger's x, z and rotation, and
            // kinematic stops physics from moving it afterwards.
            G.transform.position = new Vector3(transform.position.x, G.transform.position.y, transform.position.z);
            G.transform.rotation = transform.rotation;
            G.GetComponent<Rigidbody>().isKinematic = true;
        }
        MainCamera.SetActive(false);
        ParkingCamera.SetActive(true);

        transform.Find("arrow").gameObject.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(false);
        // Invoke uses scaled time, so the delay stalls while timeScale is 0.
        Invoke("DoorOpenButtonClicked", 1.5f);

    }

    public void DoorOpenButtonClicked()
    {
        Characters.SetActive(true);

        GameObject characters = transform.Find("Characters").gameObject;

        characters.transform.GetChild(0).GetComponent<splineMove>().enabled = true;

        characters.transform.GetChild(0).GetComponent<Animator>().SetBool("walk", true);
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
            isInParkingPosition = true;
            parkingImage.gameObject.SetActive(true);

        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
            isInParkingPosition = false;
            // Resetting the fill means the one-second wait starts over on re-entry.
            parkingImage.fillAmount = 0;
            parkingImage.gameObject.SetActive(false);
        }
    }
}
