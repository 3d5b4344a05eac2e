/*
 * When the bus enters a "challan"-tagged trigger, the stored joystick input is set to zero, the
 * joystick is hidden and a dialog opens. ExitCarScript's OK button later calls DialougeBoxFalse,
 * which closes the dialog, hides the parking path and starts the passenger's animation.
 */
using UnityEngine;

public class ChallanPositionScript : MonoBehaviour {

    public GameObject challanobjectivetext;
    public GameObject challandialouge;
    public GameObject passengercharacter;
    public GameObject parkingpath;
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
        // The check on the open dialog stops a second trigger from running this again while the
        // dialog is shown.
        if(other.tag.Equals("challan") && !challandialouge.activeInHierarchy)
        {
            PlayerPrefs.SetFloat("JoyStickValX", 0);
            PlayerPrefs.SetFloat("JoyStickValY", 0);
            FindObjectOfType<ExitCarScript>().MyJoystick.SetActive(false);
            print("joystick false");
            challandialouge.SetActive(true);

        }
    }

    public void DialougeBoxFalse()
    {
        challandialouge.SetActive(false);
        parkingpath.SetActive(false);
        passengercharacter.SetActive(true);
        passengercharacter.GetComponent<Animator>().enabled = true;
    }

    
}
