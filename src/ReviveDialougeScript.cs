/*
 * Stores the saved 1-based SelectedBus at start; the OK button handler is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;

public class ReviveDialougeScript : MonoBehaviour {

    int selectedCar;
	// Use this for initialization
	void Start ()
    {
        selectedCar = PlayerPrefs.GetInt("SelectedBus");
    }

    public void OkBtnClick()
    {

    }
	
}
