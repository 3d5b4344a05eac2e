/*
 * Hides every level, then shows the one for the saved level number (or the test number) and moves
 * the cars to that level's start point.
 */
using UnityEngine;
using UnityEngine.UI;
public class SceneManagetScript : MonoBehaviour {
	public bool TestingMood;
	public int TestingLevelNo;

	public GameObject[] levels;
	public Transform[] CarsPos;
	public GameObject Mycars;
	public Text leveltext;

	// Use this for initialization
	void Start () {
	foreach (GameObject l in levels) {
			l.SetActive (false);
		}
		int levelno = PlayerPrefs.GetInt ("CurrentLevel", 1);
		leveltext.text = "Level " + levelno.ToString ();
		if (TestingMood) {
			levelno = TestingLevelNo;
		}
		// Level numbers start at 1, so level 1 uses index 0 of both levels and CarsPos, which must
		// be in the same order.
		levels [levelno - 1].SetActive (true);
		Mycars.transform.position = CarsPos [levelno - 1].position;
		Mycars.transform.rotation = CarsPos [levelno - 1].rotation;
	}
}
