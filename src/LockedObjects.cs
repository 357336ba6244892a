/*
 * Builds a lock string from three inspector lists: names within a list are joined by "#", and the
 * lists are separated by "!" in the order in-app, coins, videos.
 */
using UnityEngine;

public class LockedObjects : MonoBehaviour {
	public string lockString;

	[Space]public GameObject[] lockedForInApps;

	[Space]public GameObject[] lockedForCoins;

	[Space]public GameObject[] lockedForVideos;

	public void GenerateString(){
		string str1 = "";
		string str2 = "";
		string str3 = "";
		if (lockedForInApps.Length != 0){
			for(int i = 0; i < lockedForInApps.Length; i++) {
				str1 += lockedForInApps [i].name + "#";
			}
			// Removes the trailing "#"; e.g. A and B give "A#B!", and an empty list gives just
			// "!".
			str1 = str1.Remove (str1.Length-1);
		}
		str1 += "!";
		if (lockedForCoins.Length != 0){
			for(int i = 0; i < lockedForCoins.Length; i++) {
				str2 += lockedForCoins [i].name + "#";
			}
			str2 = str2.Remove (str2.Length-1);
		}
		str2 += "!";
		if (lockedForVideos.Length != 0){
			for(int i = 0; i < lockedForVideos.Length; i++) {
				str3 += lockedForVideos [i].name + "#";
			}
			str3 = str3.Remove (str3.Length-1);
		}
		lockString = str1 + str2 + str3;
		Debug.Log (lockString);
	}
}
