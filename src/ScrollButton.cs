/*
 * Caches the Animator in Start to set its Alive flag, and gives every child of this object's
 * parent, this one included, the given Image sprite.
 */
using UnityEngine;

public class ScrollButton : MonoBehaviour {

	Animator _animator;

	// Use this for initialization
	void Start () {
		_animator = GetComponent<Animator> ();
	}

	public void SetAlive(){
		_animator.SetBool ("Alive", true);
	}

	public void ActivateIconBg(Sprite bg){
		Debug.Log ("parent name: " + transform.parent.name);
		for (int i = 0; i < transform.parent.childCount; i++)
			transform.parent.GetChild (i).GetComponent<UnityEngine.UI.Image> ().sprite = bg;
	}
}
