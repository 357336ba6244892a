using UnityEngine;

public class Splash : MonoBehaviour {
	public float splashTime = 2f;

	void Start () {
		// Counts app starts 1 to 6, then 1 again; MenuManager picks the rate popup by this number.
		PlayerPrefs.SetInt ("appStartedNumber", PlayerPrefs.GetInt ("appStartedNumber") % 6 + 1);
		PlayerPrefs.Save ();
		Invoke ("LoadMainScene", splashTime);
	}

	void LoadMainScene(){
		Application.LoadLevel ("MainScene");
	}
}
