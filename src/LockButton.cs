/*
 * Drives a lock overlay on an item: UpdateByState picks one of three sprites for how the item is
 * unlocked (0 store, 1 coins, 2 video), and CheckForRequirements acts on the stored state when
 * clicked. Each click first records this object's full hierarchy path in
 * GlobalVariables.unlockPath. A successful coin purchase calls unlockThisItem, which hides the
 * lock, drops the parent's name from the saved lock list and clicks the item's button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockButton : MonoBehaviour {
	public Sprite[] sprites;
	[SerializeField]
	int state;
	/// <summary>
	/// A value outside 0 to 2 only logs, yet is still stored in state, so CheckForRequirements then
	/// logs as well.
	/// </summary>
	public void UpdateByState(int st){
		switch (st) {
		case 0:
			gameObject.SetActive (true);
			transform.GetChild (0).GetComponent<Image> ().sprite = sprites [0];
			break;
		case 1:
			gameObject.SetActive (true);
			transform.GetChild (0).GetComponent<Image> ().sprite = sprites [1];
			break;
		case 2:
			gameObject.SetActive (true);
			transform.GetChild (0).GetComponent<Image> ().sprite = sprites [2];
			break;
		default:
			Debug.Log ("Invalid state!!! Only 0,1 and 2 are allowed."+st);
			break;
		}
		state = st;
	}

	public void CheckForRequirements(){
		SetUnlockPath();
		GameObject cnv = GameObject.Find ("Canvas");
		switch (state) {
		case 0:
                SoundManager.Instance.Play_LockedItem();
			//show info on how to unlock this item : premium store
			cnv.GetComponent<MenuManager> ().ShowPopUpMenu (cnv.transform.FindChild ("PopUps").transform.FindChild ("PopUpShop").gameObject);
			break;
		case 1:
			//show window that may allow you to spend coins
			//if success, Unlock this item
			if (PlayerPrefs.GetInt ("PlayerCoins") >= 90) {
				CoinsScript.UpdateCoins (-90);
				unlockThisItem ();
                    SoundManager.Instance.Play_Coins();
                }
			else
                {
                    SoundManager.Instance.Play_NoCoins();
                    cnv.GetComponent<MenuManager>().ShowPopUpDialog("金币不足!", "赚取更多金币。");
			}
			break;
		case 2:
			//show window that may explain videos
			SDKManager.GetInstance().ShowV3RewardVideoAD();

                // After the ad request three static addCoins flags are raised; the item itself is
                // not unlocked here.
                addCoins.jili = true;

                addCoins.jili2 = true;
                addCoins.jili3 = true;
                SoundManager.Instance.Play_LockedItem();
			break;
		default:
			Debug.Log("Invalid state!!! Only 0,1 and 2 are allowed."+state);
			break;
		}
	}

	public void unlockThisItem(){
		gameObject.SetActive (false);
		// The parent's whole name (between "#" and "!" separators) is cut from the lock list, which
		// is then saved and reloaded.
		GlobalVariables.lockedItems = System.Text.RegularExpressions.Regex.Replace (GlobalVariables.lockedItems, "(?<![^#!])" + System.Text.RegularExpressions.Regex.Escape (transform.parent.name) + "(?![^#!])", "");
		PlayerPrefs.SetString ("LockedItems", GlobalVariables.lockedItems);
		GlobalVariables.LoadLockedItems ();
		// The button two levels up is made interactable and then clicked, so the unlocked item is
		// selected at once.
		transform.parent.parent.GetComponent<Button> ().interactable = true;
		transform.parent.parent.GetComponent<Button> ().onClick.Invoke ();
	}

	/// <summary>
	/// Walks parents up to the root, prepending each name; e.g. Lock under Item under Canvas gives
	/// "Canvas/Item/Lock".
	/// </summary>
	public void SetUnlockPath(){
		Transform ts = transform;
		string name = transform.name;
		while (ts.parent != null) {
			ts = ts.parent;
			name = ts.name + "/" + name;
		}
		GlobalVariables.unlockPath = name;
		Debug.Log (name);
	}
}
