using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GlobalVariables {
	public static string sceneToLoad;
	public static string gameMode;
	public static string unlockPath;
	// In-app names, "!", coin names, "!", video names, with "#" between names in a group.
	public static string lockedItems;
	// -1 until MainScene's first load counts it.
	public static int mainSceneLoadCount = -1;
	public static bool unlockAll;
	public static bool removeAds;
	public static List<GameObject> gameObjectsToCheck = new List<GameObject>();

	/// <summary>
	/// The saved lock list; before any unlock saves one, the scene's LockedObjects gives it.
	/// </summary>
	public static void LoadLockedItems(){
		if (PlayerPrefs.HasKey ("LockedItems")) {
			lockedItems = PlayerPrefs.GetString ("LockedItems");
		} else {
			GameObject holder = GameObject.Find ("LockedObjects");
			if (holder != null) {
				LockedObjects lockedObjects = holder.GetComponent<LockedObjects> ();
				lockedObjects.GenerateString ();
				lockedItems = lockedObjects.lockString;
			}
		}
	}

	/// <summary>
	/// Adds the lock of each item under the category of the open design menu.
	/// </summary>
	public static void ObjectsToCheck(string category){
		foreach (LockButton lockButton in GameObject.Find ("Canvas/Menus/" + gameMode).transform.FindChild (category).GetComponentsInChildren<LockButton> (true)) {
			gameObjectsToCheck.Add (lockButton.gameObject);
		}
	}

	/// <summary>
	/// Each item that the lock list names gets the lock state of its group (0 in-app, 1 coins,
	/// 2 video), and its button can't be pressed.
	/// </summary>
	public static void LockItems(List<GameObject> locks){
		string[] groups = lockedItems.Split ('!');
		foreach (GameObject lockObject in locks) {
			for (int i = 0; i < groups.Length; i++) {
				if (System.Array.IndexOf (groups [i].Split ('#'), lockObject.transform.parent.name) >= 0) {
					lockObject.GetComponent<LockButton> ().UpdateByState (i);
					lockObject.transform.parent.parent.GetComponent<Button> ().interactable = false;
				}
			}
		}
	}
}
