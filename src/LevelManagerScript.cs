using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelManagerScript : MonoBehaviour {


	GameObject LevelParent;
	public Text LevelText;
	// Use this for initialization
	void Start () {
		LevelParent = GameObject.Find ("Levels");

		// Neither value read here is used.
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
