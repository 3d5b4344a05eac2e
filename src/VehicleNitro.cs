/*
 * Switches the NitroEffect object on in the down handler and off in the up handler.
 */
using UnityEngine;

public class VehicleNitro : MonoBehaviour {

    public GameObject NitroEffect;

    public void NitroButtonClickedDown1()
    {
        NitroEffect.SetActive(true);
    }

    public void NitroButtonClickedUp1()
    {
        NitroEffect.SetActive(false);
    }
}
