/*
 * Runs the end-of-level sequence after the player leaves the bus. ExitCarClicked moves the camera
 * and controls from the bus to the player on foot. The OK button closes the challan dialog and
 * offers a dance one second later. The answer sets when the game-complete screen appears, with the
 * steps chained by Invoke: yes starts the dance after 1 second and completes after 18, no
 * completes after 2.
 */
using UnityEngine;
using EVP;

public class ExitCarScript : MonoBehaviour {

    public Transform playerPos1;
    public Transform playerPos2;
    public Transform playerPos3;
    public Transform playerPos4;
    public GameObject player,joystick;
    public Rigidbody carKinematic1,carKinematic2,carKinematic3,carKinematic4;
    public GameObject playerCom;
    public GameObject exitCarButton;
    public GameObject PlayerAnimator;
    public RuntimeAnimatorController DancerAnimator;
    public GameObject FakePoliceMan;
    public GameObject MyJoystick;
    public AudioSource GPsound;
    public AudioSource Dancesound;
    public GameObject DanceDialog;
    public GameObject speedmeter;
    // Use this for initialization
    void Start ()
    {
		
	}

    public void ExitCarClicked()
    {
        speedmeter.SetActive(false);
        print("Exit Car button Clicked");
        player.SetActive(true);
        joystick.SetActive(true);
        exitCarButton.SetActive(false);
        // The camera now follows the player on foot, without leading by velocity.
        FindObjectOfType<VehicleCameraController>().target = playerCom.transform;
        FindObjectOfType<VehicleCameraController>().smoothFollowSettings.followVelocity = false;
        FindObjectOfType<GameplayScript>().HideGameButtons();
        
        // All four bus bodies are frozen so they stay in place while the player walks;
        // CarKinematicFalse undoes this.
        carKinematic1.isKinematic = true;
        carKinematic2.isKinematic = true;
        carKinematic3.isKinematic = true;
        carKinematic4.isKinematic = true;

        // Only SelectedBus values 1 to 4 have spawn points; for any other value the player keeps
        // its current position.
        int selectedBus = PlayerPrefs.GetInt("SelectedBus", 1);
        if(selectedBus == 1)
        {
            player.transform.position = playerPos1.position;
        }
        else if(selectedBus == 2)
        {
            player.transform.position = playerPos2.position;
        }
        else if(selectedBus == 3)
        {
            player.transform.position = playerPos3.position;
        }
        else if (selectedBus == 4)
        {
            player.transform.position = playerPos4.position;
        }

    }

    public void CarKinematicFalse()
    {
        carKinematic1.isKinematic = false;
        carKinematic2.isKinematic = false;
        carKinematic3.isKinematic = false;
        carKinematic4.isKinematic = false;

    }

    public void OkButtonclicked()
    {
        FindObjectOfType<ChallanPositionScript>().DialougeBoxFalse();
        GPsound.enabled = false;
        Invoke("ShowDancingDialog",1);
    }

    private void ShowDancingDialog()
    {
        DanceDialog.SetActive(true);
    }

    public void DanceDialogYesButtonClicked()
    {

        InvokeGameCompleteAfterDance();
        DanceDialog.SetActive(false);
        Invoke("StartDance", 1);

    }

    public void DanceDialogNoButtonClicked()
    {
        InvokeGameCompleteWithoutDance();
        DanceDialog.SetActive(false);
    }

    private void StartDance()
    {
        Dancesound.enabled = true;
        // Harry is detached first so it stays active when PlayerAnimator is deactivated below. The
        // fake policeman then takes the animator's place.
        PlayerAnimator.transform.Find("Harry").parent = null;
        FakePoliceMan.SetActive(true);
        FakePoliceMan.transform.position = PlayerAnimator.transform.position;
        PlayerAnimator.SetActive(false);
    }
    public void InvokeGameCompleteAfterDance()
    {
        // The 18 seconds leave room for the dance, which starts one second after this call.
        Invoke("Gamecomplete",18);
    }

    public void InvokeGameCompleteWithoutDance()
    {
        Invoke("Gamecomplete", 2);
    }

    public void Gamecomplete()
    {
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }
}
