/*
 * Hosts the level's objective dialog, and its OK button starts play.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject ObjectiveDialog;

	// Use this for initialization
	void Start () {
	
	}
	
	public void ShowObjectiveDialog()
	{
		ObjectiveDialog.SetActive (true);
	}

	public void HideObjectiveDialog()
	{
		ObjectiveDialog.SetActive (false);
	}

	public void OkButtonClicked()
	{
        // Restoring time, showing the controls and setting isGameStarted lets the countdown in
        // GameplayScript begin.
        Time.timeScale = 1.0f;

		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		FindObjectOfType<GameplayScript>().ShowGameButtons ();
		GameplayScript.isGameStarted = true;

		HideObjectiveDialog ();
	}
}
