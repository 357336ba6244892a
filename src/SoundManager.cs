/*
 * Holds the game's audio sources and plays each through its own method. The last SoundManager to
 * wake becomes the static Instance and survives scene loads, so the two music tracks can keep
 * playing from one scene into the next. The music methods start a track only when it is not
 * already playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager Instance;

	public AudioSource menuMusic;
	public AudioSource gameplayMusic;
	public AudioSource buttonClick;
	public AudioSource popupOpen;
	public AudioSource popupClose;
	public AudioSource lockedItem;
	public AudioSource coins;
	public AudioSource noCoins;
	public AudioSource itemSelect;
	public AudioSource winSound;
	public AudioSource loseSound;
	public AudioSource designShoesWinSound;

	void Awake () {
		// Each new SoundManager overwrites Instance, so the last one to wake is the one that
		// callers reach.
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	// The musics keep playing across scenes, so they start only when not already playing.
	public void Play_MenuMusic(){
		if (!menuMusic.isPlaying) menuMusic.Play ();
	}

	public void Stop_MenuMusic(){
		menuMusic.Stop ();
	}

	public void Play_GameplayMusic(){
		if (!gameplayMusic.isPlaying) gameplayMusic.Play ();
	}

	public void ForceStop_GameplayMusic(){
		gameplayMusic.Stop ();
	}

	/// <summary>
	/// The one-shot effects below call Play on every request, with no isPlaying check.
	/// </summary>
	public void Play_ButtonClick(){ buttonClick.Play (); }
	public void Play_PopupOpen(){ popupOpen.Play (); }
	public void Play_PopupClose(){ popupClose.Play (); }
	public void Play_LockedItem(){ lockedItem.Play (); }
	public void Play_Coins(){ coins.Play (); }
	public void Play_NoCoins(){ noCoins.Play (); }
	public void Play_ItemSelect(){ itemSelect.Play (); }
	public void Play_WinSound(){ winSound.Play (); }
	public void Play_LoseSound(){ loseSound.Play (); }
	public void Play_DesignShoesWinSound(){ designShoesWinSound.Play (); }
}
