/*
 * Blinks two lens flares in turn. The blue flare flashes twice at 0.1-second steps and pauses 0.2
 * seconds, then the red flare does the same, so each colour takes 0.5 seconds of scaled time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EVP;

public class LensFlayerHandlerScript : MonoBehaviour {
    // Use this for initialization
    public LensFlare car1BL;
    public LensFlare car1RL;

    void Start () {

        StartCoroutine(blueLight());
    }
	
	// Update is called once per frame
	void Update () {
	}
    IEnumerator blueLight()
    {
        this.car1BL.enabled = true;
        yield return new WaitForSeconds(.1f);
        this.car1BL.enabled = false;
        yield return new WaitForSeconds(.1f);
        this.car1BL.enabled = true;
        yield return new WaitForSeconds(.1f);
        this.car1BL.enabled = false;
        yield return new WaitForSeconds(.2f);
        // Each coroutine starts the other before it ends, so the alternation repeats until the
        // GameObject is deactivated or destroyed.
        StartCoroutine(redLight());
    }
    IEnumerator redLight()
    {
        this.car1RL.enabled = true;
        yield return new WaitForSeconds(.1f);
        this.car1RL.enabled = false;
        yield return new WaitForSeconds(.1f);
        this.car1RL.enabled = true;
        yield return new WaitForSeconds(.1f);
        this.car1RL.enabled = false;
        yield return new WaitForSeconds(.2f);
        StartCoroutine(blueLight());
    }
}
