using UnityEngine;

public class Menu : MonoBehaviour {
	// Kept as the Animator's "IsOpen" bool, which plays the open and close animations.
	public bool IsOpen {
		get { return GetComponent<Animator> ().GetBool ("IsOpen"); }
		set { GetComponent<Animator> ().SetBool ("IsOpen", value); }
	}
}
