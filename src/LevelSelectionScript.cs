/*
 * A level picker tied to the saved unlock count. On each enable it shows a lock over every level
 * beyond totalLevels and preselects the highest unlocked one. Its buttons store the chosen level
 * and load the "Level1" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class LevelSelectionScript : MonoBehaviour {

	GameObject[] locks;
	int selectedLevel;
	public GameObject LevelSelectionMenu;
	public GameObject CarSelectionMenu;


	void OnEnable()
	{
        Time.timeScale = 1.0f;
        locks = new GameObject[10];

		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);

		// Preselects the highest unlocked level, e.g. totalLevels 3 stores CurrentLevel 3, and
		// SelectButtonClicked loads with that value unchanged.
		selectedLevel = totalLevels - 1;
		PlayerPrefs.SetInt ("CurrentLevel", selectedLevel + 1);

		GameObject lockparent = GameObject.Find ("Locks");
		for (int i = 0; i < locks.Length; i++) {
			locks [i] = lockparent.transform.GetChild (i).gameObject;
		}

		for (int i = 0; i < locks.Length; i++) {
			locks [i].SetActive (true);
		}

		// For example, totalLevels 3 unlocks indexes 0 to 2 and leaves 3 to 9 locked, and the
		// bound on locks.Length keeps values above 10 in range.
		for (int i = 0; i < totalLevels && i < locks.Length; i++) {
			locks [i].SetActive (false);
		}
	}


	public void LevelButtonClicked(int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Buttons pass a 0-based index, while the saved level is 1-based.
		PlayerPrefs.SetInt ("CurrentLevel", level+1);

		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		Application.LoadLevel ("Level1");
		FindObjectOfType<AdsCalling> ().ShowInterstialAd ();
	}


	public void SelectButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		FindObjectOfType<AdsCalling> ().ShowInterstialAd ();
		Application.LoadLevel ("Level1");

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void BackButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		FindObjectOfType<AdsCalling> ().ShowInterstialAd ();
		LevelSelectionMenu.SetActive (false);
		CarSelectionMenu.SetActive (true);
		// Because this component is disabled here, OnEnable runs again and refreshes the locks
		// whenever it is enabled later.
		FindObjectOfType<LevelSelectionScript>().enabled = false;
	}




}
