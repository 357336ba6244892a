/*
 * Shows the dream tutorial only until it is finished once. The saved DreamTutorialCompleted flag
 * then hides it at every later start.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {
	public static bool dreamTutorialCompleted;

	void Start () {
		dreamTutorialCompleted = PlayerPrefs.GetInt ("DreamTutorialCompleted") == 1;
		gameObject.SetActive (!dreamTutorialCompleted);
	}

	public void EndDreamTutorial(){
		dreamTutorialCompleted = true;
		PlayerPrefs.SetInt ("DreamTutorialCompleted", 1);
		PlayerPrefs.Save ();
		gameObject.SetActive (false);
	}
}
