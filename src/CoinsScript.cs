/*
 * Stores the coin total in PlayerPrefs under "PlayerCoins" and shows it in a Text on the first
 * child's first child; other scripts change it through static UpdateCoins.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsScript : MonoBehaviour {
	public static int coins;
	static Text coinsText;
	// Use this for initialization
	void Start () {
		coinsText = transform.GetChild (0).GetChild (0).GetComponent<Text> ();
		UpdateCoins (0);
	}
	
	// Update is called once per frame
	void Update () {
		coinsText.text = PlayerPrefs.GetInt("PlayerCoins").ToString();
	}

	/// <summary>
	/// coinsText is assigned only in Start, so this relies on Start having run.
	/// </summary>
	public static void UpdateCoins(int change){
		coins = PlayerPrefs.GetInt("PlayerCoins");
		coins += change;
		PlayerPrefs.SetInt("PlayerCoins", coins);
		coinsText.text = coins.ToString();
		PlayerPrefs.Save();
	}
}
