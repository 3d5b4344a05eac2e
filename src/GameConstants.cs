/*
 * Static flags and an environment number shared process-wide, starting at false, false and 1.
 */
using UnityEngine;

public static class GameConstants {

	public static bool animalPicked = false; 

	public static bool soomlaInit = false;

	public static int enviormentNo=1;

}
