using UnityEngine;
using UnityEngine.SceneManagement;


public class EnvironmentHandler : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void BackButtonClicked()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void EnvironmentButtonClicked(int index)
    {
        // Kept in a static field, so the choice survives the load of BusSelection.
        GameConstants.enviormentNo = index;
        SceneManager.LoadScene("BusSelection");
    }

}
