using UnityEngine;

/// <summary>
/// The passenger walking to the parked bus: reaching it counts one passenger aboard, which
/// FinalPositionScript reads to end the level.
/// </summary>
public class PassengerScript : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
            FinalPositionScript.PassengerCount++;
            gameObject.SetActive(false);
        }
    }
}
