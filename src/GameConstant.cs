/*
 * Holds one static flag, shared across scenes and initially false.
 */
using UnityEngine;






public class GameConstant : MonoBehaviour {



	public static bool soomlaInit = false;


	

}
