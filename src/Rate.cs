/*
 * Records that the player rated the game, saving alreadyRated as 1 immediately.
 */
using UnityEngine;

public class Rate : MonoBehaviour {
	public static int alreadyRated;
	public static int appStartedNumber;

	public void RateGame(){
		alreadyRated = 1;
		PlayerPrefs.SetInt ("alreadyRated", alreadyRated);
		PlayerPrefs.Save ();
	}
}
