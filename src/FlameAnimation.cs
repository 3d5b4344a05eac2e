/*
 * Flashes a UI flame by showing four sprites in turn, 0.03 seconds each, then hiding it and
 * restarting, so one full cycle is five waits, 0.15 seconds of scaled time.
 */
using System.Collections;

using UnityEngine;

using UnityEngine.UI;



public class FlameAnimation : MonoBehaviour {


	public Sprite flame1;

	public Sprite flame2;

	public Sprite flame3;

	public Sprite flame4;



	public Image Flame;



	void Start()

	{





		time = 0.03f;



	

		StartCoroutine (Flaming());



	}



	IEnumerator Flaming()

	{

		yield return new WaitForSeconds(time);



		Flame.enabled = true;



		Flame.sprite = flame1;



		yield return new WaitForSeconds(time);



		Flame.sprite = flame2;



		yield return new WaitForSeconds(time);



		Flame.sprite = flame3;



		yield return new WaitForSeconds(time);



		Flame.sprite = flame4;



		yield return new WaitForSeconds(time);



		Flame.enabled = false;



		// Each run starts a fresh coroutine before it ends, so the loop continues until the
		// GameObject is deactivated or destroyed.
		StartCoroutine (Flaming());

	}

	void Update () {

	}



	private float time;

}
