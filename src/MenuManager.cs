/*
 * Drives the menus, popups and scene changes for the main and gameplay scenes. Start hides
 * configured objects and seeds default PlayerPrefs keys. It then branches on the loaded scene
 * name: in MainScene it switches the music and picks a popup from
 * GlobalVariables.mainSceneLoadCount and the stored appStartedNumber, and in GameplayScene it
 * opens the menu named by GlobalVariables.gameMode. Update maps the Cancel button to closing the
 * topmost active popup or, failing that, to leaving the current screen. Menus and popups open and
 * close through their Menu component's IsOpen flag, and popups are deactivated only after a delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
    /// <summary>
    /// The Android player class and its current activity; both are filled only when running on
    /// Android and stay null on other platforms.
    /// </summary>
    AndroidJavaClass jc;
    AndroidJavaObject jo;


    /// <summary>
    /// The last menu opened through ShowMenu. CloseMenu does not reset it, so it can still point at
    /// a closed menu.
    /// </summary>
    public Menu currentMenu;
    /// <summary>
    /// The last popup opened through ShowPopUpMenu; it is not cleared when that popup closes.
    /// </summary>
    private Menu currentPopUpMenu;

    /// <summary>
    /// Every entry is deactivated in Start, so a null slot in this array would throw there.
    /// </summary>
    public GameObject[] disabledObjects;
    /// <summary>
    /// Paired by index with selectedObjects in CompareShoes; both arrays must have the same length
    /// or no score is computed.
    /// </summary>
    public GameObject[] targetObjects;
    public GameObject[] selectedObjects;
    public GameObject ratePopUp;
    public GameObject menuPreview;
    public GameObject winScreen;
    public GameObject loseScreen;
    /// <summary>
    /// Restarted by FireShoeSparkles each time it is called.
    /// </summary>
    public GameObject shoeSparkles;

    /// <summary>
    /// Plays "IdleTransition" on the first MainScene load and "ShowTransition" in
    /// LoadSceneWithTransition.
    /// </summary>
    public Animator transition;

    [Header("PopUps holder:")]
    public GameObject popUpsHolder;


    private GameObject modeObject;
    /// <summary>
    /// Scratch reference used only inside the CloseChildren loop.
    /// </summary>
    private GameObject childToClose;

	public static bool exitInterstitialShown = false;


    void Start() 
	{
        // The Java handles are fetched once, at start, and only on Android devices.
        if (Application.platform == RuntimePlatform.Android)
        {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }

        // With multi-touch off, only one finger drives UI input, so two buttons cannot be pressed
        // in the same frame.
        Input.multiTouchEnabled = false;


#region 始终隐藏未使用的object
		if(disabledObjects != null)
		{
			for(int i = 0; i < disabledObjects.Length; i++)
			{
				disabledObjects[i].SetActive(false);
				Debug.Log("disabled " + disabledObjects[i].name);
			}
		}
#endregion

#region 为未解锁的物品上锁
		// Locked items are loaded before ShopButtons runs, so any shop state it sets reflects the
		// stored unlocks.
		GlobalVariables.LoadLockedItems();
		ShopButtons();
#endregion

#region 检查PlayerPrefs是否保存了教程信息,如果没有则表示教程尚未完成。
        // Writes 0 only for keys that are missing; values already stored are left untouched.
        if (!PlayerPrefs.HasKey("DreamTutorialCompleted"))
        {
            PlayerPrefs.SetInt("DreamTutorialCompleted", 0);
        }

        if (!PlayerPrefs.HasKey("DesignTutorialCompleted"))
        {
            PlayerPrefs.SetInt("DesignTutorialCompleted", 0);
        }
        if (!PlayerPrefs.HasKey("PlayerCoins"))
        {
            PlayerPrefs.SetInt("PlayerCoins", 0);
        }
        #endregion

        #region PlayerPrefs and menus handling on MainScene
        // Each arrival in MainScene restarts the menu music and runs the popup schedule below.
        if (Application.loadedLevelName == "MainScene")
        {
            SoundManager.Instance.ForceStop_GameplayMusic();
            SoundManager.Instance.Play_MenuMusic();

			 //每次加载执行一次
			GlobalVariables.mainSceneLoadCount++; 
            // Clearing the mode forces a new GlobalVariables.gameMode to be chosen before
            // GameplayScene is entered again.
            GlobalVariables.gameMode = "";
            
            // The rated flag is re-read from PlayerPrefs on every MainScene load, so
            // Rate.alreadyRated mirrors the stored value.
            if (PlayerPrefs.HasKey("alreadyRated"))
            {
                Rate.alreadyRated = PlayerPrefs.GetInt("alreadyRated");
            }
            else
            {
                Rate.alreadyRated = 0;
            }

            // Because the counter is incremented just above, this branch runs only when it held -1
            // before this load.
            if (GlobalVariables.mainSceneLoadCount == 0) {
                transition.Play("IdleTransition");
                PlayerPrefs.Save();
            }
            else
            {

#region 用户首次进入MainScene
                if (GlobalVariables.mainSceneLoadCount == 1)
                {
                    // On the first visit the stored launch number picks the action. Only launch 5
                    // can open a popup, the rate popup, and only while the app is unrated; the
                    // other cases just log.
                    Rate.appStartedNumber = PlayerPrefs.GetInt("appStartedNumber");
                    switch (Rate.appStartedNumber)
                    {
                        case 1:
                            break;
                        case 2:
                            if (!GlobalVariables.unlockAll || !GlobalVariables.removeAds)
                            {
                                Debug.Log("notification for special offer is set");
                            }
                            break;
                        case 3:
                            if (!GlobalVariables.unlockAll || !GlobalVariables.removeAds)
                            {
                                Debug.Log("notification for special offer is canceled");
                            }
                            break;
                        case 4:
                            break;
                        case 5:
                            if (!GlobalVariables.unlockAll)
                            {
                                Debug.Log("notification for special offer is set");
                            }
                            if (Rate.alreadyRated == 0)
                            {
                                ShowPopUpMenu(ratePopUp);
                            }
                            break;
                        case 6:
                            Debug.Log("notification for special offer is canceled");
                            break;
                        default:
                            Debug.Log("Wrong appStartedNumber " + Rate.appStartedNumber);
                            break;
                    }
                }
#endregion

#region 用户每隔一次进入MainScene
                else if (Rate.alreadyRated == 0)
				{
					// Unrated app on a later visit: each launch number maps to a pair of visit
					// slots for ShowInitialPopUps. For example, launch 3 calls
					// ShowInitialPopUps(3, 1). Visit 1 does nothing, visit 2 opens the rate popup,
					// and visit 3 resets the counter to 0.
					Rate.appStartedNumber = PlayerPrefs.GetInt("appStartedNumber");
					Debug.Log("appStartedNumber " + Rate.appStartedNumber);
					Debug.Log("mainSceneLoadCount " + GlobalVariables.mainSceneLoadCount);

					switch (Rate.appStartedNumber) 
					{
						case 1: 
							ShowInitialPopUps(1, 3);
							break;
						case 2:
                            ShowInitialPopUps(1, 3);
                            break;
						case 3: 
							ShowInitialPopUps(3, 1);
							break;
						case 4: 
							ShowInitialPopUps(1, 3);
							break;
						case 5: 
							ShowInitialPopUps(2, 3);
							break;
						case 6: 
							ShowInitialPopUps(3, 1);
							break;
						default: 
							Debug.Log("Wrong appStartedNumber!" + Rate.appStartedNumber);
							break;
						
					}
				}
#endregion
				else
				{
					// Rated app: every third visit resets the counter to 0 while either unlockAll
					// or removeAds is false. For example, visit 3 sets it to 0, so the next load
					// increments it to 1 and runs the first-visit switch again.
					if(GlobalVariables.mainSceneLoadCount % 3 == 0)
					{
						if(!GlobalVariables.unlockAll || !GlobalVariables.removeAds)
						{
							GlobalVariables.mainSceneLoadCount = 0;
						}
					}

				}
            }
			
			
		}
		#endregion // MainScene
		
        // GlobalVariables.gameMode must name a child of Canvas/Menus. Otherwise FindChild returns
        // null and reading .gameObject throws.
        if (Application.loadedLevelName == "GameplayScene")
        {
			SoundManager.Instance.Stop_MenuMusic();
			SoundManager.Instance.Play_GameplayMusic();

            modeObject = GameObject.Find("Canvas").transform.FindChild("Menus/" + GlobalVariables.gameMode).gameObject;

			ShowMenu(modeObject); 
			
			//striktno za dizajn menije
			if(GlobalVariables.gameMode == "MenuDesign_1")
			{
				// The check list is emptied before the four categories are collected, so LockItems
				// sees only this scene's items.
				GlobalVariables.gameObjectsToCheck.Clear();
				GlobalVariables.ObjectsToCheck("Heels");
				GlobalVariables.ObjectsToCheck("Tops");
				GlobalVariables.ObjectsToCheck("Decos");
				GlobalVariables.ObjectsToCheck("Socks");
				GlobalVariables.LockItems(GlobalVariables.gameObjectsToCheck);
			}


			if(GlobalVariables.gameMode == "MenuDream_1")
			{
				//x.x striktno za Dream meni

				GameObject modeDreamPreview = GameObject.Find("Canvas/Menus").transform.FindChild("MenuPreview").gameObject;
				// The preview's back button is hidden before the preview opens over the Dream mode
				// menu. ShowMenu then runs a second time, leaving currentMenu pointing at the
				// preview.
				modeDreamPreview.transform.FindChild("AnimationHolder").FindChild("ButtonBack").gameObject.SetActive(false);

				ShowMenu(modeDreamPreview);
			}
		}



        
    }

    void Update() {
		// The Cancel button is the device back key on Android.
		if(Input.GetButtonDown("Cancel"))
		{
			bool popUpHandled = false;

			//Android nazad dugme
            for (int i = popUpsHolder.transform.childCount - 1; i >= 0; i--)
            {
                // Children are scanned last-first, so the topmost active popup is handled. The
                // loop breaks after the first active one, so one back press closes one popup.
                if (popUpsHolder.transform.GetChild(i).gameObject.activeInHierarchy)
                {
                    popUpHandled = true;
                    if (popUpsHolder.transform.GetChild(i).name == "PopUpDialog")
                    {
                        // For a dialog, the No button is pressed so that the dialog's own decline
                        // handler runs rather than a plain close.
                        popUpsHolder.transform.GetChild(i).transform.Find("AnimationHolder/Body/ButtonsHolder/ButtonNo").GetComponent<Button>().onClick.Invoke();
                        break;
                    }
                    else if (popUpsHolder.transform.GetChild(i).name == "PopUpMessage")
                    {
                        ClosePopUpMenu(popUpsHolder.transform.GetChild(i).gameObject);
                        break;
                    }
                    else
                    {
                        // Any other popup must have a ButtonExit at this path; its click handler
                        // does the closing.
                        popUpsHolder.transform.GetChild(i).transform.Find("AnimationHolder/Body/ButtonExit").GetComponent<Button>().onClick.Invoke();
                        break;
                    }

                }
            }


            // With no popup open, the back press leaves the current screen.
            if (!popUpHandled)
            {
                if (Application.loadedLevelName == "GameplayScene")
                {
                    // With the preview open, it closes back to the underlying menu only when
                    // MenuDream_2 is active and the dream tutorial is done; otherwise the game
                    // returns to MainScene.
                    if (menuPreview.activeInHierarchy)
                    {
                        //x.x Preview dugme
                        if (GameObject.Find("Canvas/Menus").transform.FindChild("MenuDream_2").gameObject.activeInHierarchy && TutorialController.dreamTutorialCompleted)
                        {
                            CloseMenu(menuPreview);
                        }
                        else
                        {
                            Application.LoadLevel("MainScene");
                        }
                    }
                    else {
                        Application.LoadLevel("MainScene");  
                    }


                    
                }
                else if (Application.loadedLevelName == "MainScene")
                {
                    
                    // Prefs are saved before the quit request; on platforms other than Android the
                    // back press only saves.
                    PlayerPrefs.Save();
                    //x.x exit main scene
                    if (Application.platform == RuntimePlatform.Android) 
                    { 
                        SDKManager.GetInstance().Quit_Unity();
                    }
                    
                   
                }
                else
                {
                    Application.LoadLevel("MainScene");

                }
            }


            Debug.Log("Exit");
        }
		
	}

    // Za disable/enable Prev dugmeta na Dream menijima
    public void EnableObject(GameObject gameObject)
    {
        // Null objects are ignored, and SetActive is called only when the state actually changes.
        if (gameObject != null && gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }
    }

    public void DisableObject(GameObject gameObject)
    {
        if (gameObject != null && gameObject.activeSelf == true)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// All buttons under Canvas/Menus, inactive ones included, are made non-interactable so that
    /// nothing can be pressed while the scene reloads.
    /// </summary>
    public void ReloadScene()
    {
        if (Application.loadedLevelName == "GameplayScene")
        {
            Button[] buttonsGameObject = GameObject.Find("Canvas/Menus").GetComponentsInChildren<Button>(true);
            foreach (Button btn in buttonsGameObject)
            {
                btn.interactable = false;
            }

        }
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// In GameplayScene the buttons are disabled first. A non-empty name then loads after a 0.1 s
	/// delay, and an empty name only logs.
	/// </summary>
	public void LoadScene(string levelName)
	{
        if (Application.loadedLevelName == "GameplayScene")
        {
            Button[] buttonsGameObject = GameObject.Find("Canvas/Menus").GetComponentsInChildren<Button>(true);
            foreach (Button btn in buttonsGameObject)
            {
                btn.interactable = false;
            }

        }

        if (levelName != "")
		{
			Debug.Log("Trying to load scene: " + levelName);
			StartCoroutine(LoadSceneCoroutine(levelName));
            
        }
		else
		{
			Debug.Log("Can't load scene: Level name to set");
		}
	}

    /// <summary>
    /// Only stores the target and plays the animation. AnimEvents.LoadSceneMethod later loads
    /// whatever GlobalVariables.sceneToLoad holds.
    /// </summary>
    public void LoadSceneWithTransition(string levelName)
    {
        GlobalVariables.sceneToLoad = levelName;
        transition.Play("ShowTransition");
    }



    IEnumerator LoadSceneCoroutine(string levelName)
    {
        yield return new WaitForSeconds(0.1f);
        Application.LoadLevel(levelName);
    }

	/// <summary>
	/// The returned async operation is discarded; any exception thrown while starting the load is
	/// logged instead of propagated.
	/// </summary>
	public void LoadSceneAsync(string levelName)
	{
		if(levelName != "")
		{
			try
			{
				Application.LoadLevelAsync(levelName);
			}
			catch(System.Exception e)
			{
				Debug.Log("Can't load scene: " + e.Message);
			}
		}
		else
		{
			Debug.Log("Can't load scene: Level name to set");
		}
	}

	public void ShowMenu(GameObject menu)
	{	
		// GameObject.ToString includes the object's name, so a click sounds for any menu whose
		// name contains "Scroll".
		if(menu.ToString().Contains("Scroll"))
		{
			SoundManager.Instance.Play_ButtonClick();
		}

		// The object is activated before IsOpen is set, so the Menu component is enabled when it
		// receives the open flag. The menu must carry a Menu component.
		menu.gameObject.SetActive(true);
		currentMenu = menu.GetComponent<Menu>();
		currentMenu.IsOpen = true;
	}

	public void CloseMenu(GameObject menu)
	{
		if(menu != null) 
		{
			// Only clears IsOpen; the object stays active, unlike popups closed through
			// ClosePopUpMenu.
			menu.GetComponent<Menu>().IsOpen = false;
		}
	}

	public void ShowPopUpMenu(GameObject menu)
	{
		Debug.Log("ShowPopUpMenu " + menu.name);
		// Same open sequence as ShowMenu, but it tracks the popup separately and always plays the
		// popup sound.
		menu.gameObject.SetActive(true);
		currentPopUpMenu = menu.GetComponent<Menu>();
		currentPopUpMenu.IsOpen = true;
		SoundManager.Instance.Play_PopupOpen();
	}

	public void ClosePopUpMenu(GameObject menu)
	{
		// Started by name, so the coroutine can be addressed by the string "HidePopUp".
		StartCoroutine("HidePopUp", menu);
		SoundManager.Instance.Play_PopupClose();
	}

	IEnumerator HidePopUp(GameObject menu)
	{
		// IsOpen turns false at once, while the object stays active for 1.2 s before it is
		// deactivated.
		menu.GetComponent<Menu>().IsOpen = false;

		yield return new WaitForSeconds(1.2f);
		menu.SetActive(false);
	}

	public void ShowMessage(string message)
	{
		Debug.Log(message);
	}

	public void ShowPopUpMessage(string messageTitleText, string messageText)
	{
		// The paths are relative to this object, which must hold the PopUps hierarchy.
		transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = messageTitleText;
		transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text = messageText;
		
		ShowPopUpMenu(transform.Find("PopUps/PopUpMessage").gameObject);
	}

	/// <summary>
	/// Sets the title without opening the popup. A later ShowPopUpMessageCustomMessageText call
	/// reuses this title.
	/// </summary>
	public void ShowPopUpMessageTitleText(string messageTitleText)
	{
		transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = messageTitleText;
	}

	public void ShowPopUpMessageCustomMessageText(string messageText)
	{
		// Only the body text is replaced, so the header keeps whatever title was set last.
		transform.Find("PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage").GetComponent<Text>().text = messageText;
		ShowPopUpMenu(transform.Find("PopUps/PopUpMessage").gameObject);
	}

	public void ShowPopUpDialog(string dialogTitleText, string dialogMessageText)
	{
		transform.Find("PopUps/PopUpDialog/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = dialogTitleText;
		transform.Find("PopUps/PopUpDialog/AnimationHolder/Body/ContentHolder/TextBG/TextDialog").GetComponent<Text>().text = dialogMessageText;
		ShowPopUpMenu(transform.Find("PopUps/PopUpDialog").gameObject);
	}

	public void ShowPopUpDialogTitleText(string dialogTitleText)
	{
		// Sets the dialog title without opening it.
		transform.Find("PopUps/PopUpDialog/AnimationHolder/Body/HeaderHolder/TextHeader").GetComponent<Text>().text = dialogTitleText;
	}

	public void ShowPopUpDialogCustomMessageText(string dialogMessageText)
	{
		// Replaces only the dialog body; the header keeps the previous title.
		transform.Find("PopUps/PopUpDialog/AnimationHolder/Body/ContentHolder/TextBG/TextDialog").GetComponent<Text>().text = dialogMessageText;
		ShowPopUpMenu(transform.Find("PopUps/PopUpDialog").gameObject);
	}

    public void ActionGameFinish()
    {
        SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// Activates direct children only; grandchildren keep their own active state.
    /// </summary>
    public void EnableChildren(GameObject gameObject)
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    public void CloseChildren(GameObject gameObject)
    {
        for(int i = 0; i < gameObject.transform.childCount; i++)
        {
            childToClose = gameObject.transform.GetChild(i).gameObject;
            if(childToClose != null)
            {
                // Each direct child must carry a Menu component. The children stay active and only
                // have IsOpen cleared.
                childToClose.GetComponent<Menu>().IsOpen = false;
            }
        }
    }

    public void EnableButtonOnPrevMenu(GameObject gameObject)
    {
        // Expects an AnimationHolder/ButtonBack path under the given object; this re-shows the
        // back button hidden in Start for Dream mode.
        gameObject.transform.FindChild("AnimationHolder").FindChild("ButtonBack").gameObject.SetActive(true);
    }

    public void FireShoeSparkles()
    {
        // Turning the object off and back on in one call restarts its enable-time effects, even if
        // it was already active.
        shoeSparkles.SetActive(false);
        shoeSparkles.SetActive(true); 
    }

    public void GameModeUpdate(string menuName)
    {
        // The stored name is used by the next GameplayScene Start to find the menu to open.
        GlobalVariables.gameMode = menuName;

      
        Debug.Log("Game mode je: " + GlobalVariables.gameMode);
    }

    public void ShopButtons () { 

    }

    public void CompareShoes()
    {
        GameObject star2Holder = GameObject.Find("Canvas/Menus").transform.FindChild("WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star2Holder").gameObject;
        GameObject star3Holder = GameObject.Find("Canvas/Menus").transform.FindChild("WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star3Holder").gameObject;

        GameObject scoreWinHolder = GameObject.Find("Canvas/Menus").transform.FindChild("WinHolder/AnimationHolder/Stand/InfoBG/YourScore/ScorelText").gameObject;
        GameObject scoreLoseHolder = GameObject.Find("Canvas/Menus").transform.FindChild("LoseHolder/AnimationHolder/Stand/InfoBG/YourScore/ScorelText").gameObject;

        // Each index pairs one selected item with its target; a pair counts when both show the
        // same sprite.
        if (selectedObjects.Length == targetObjects.Length)
        {
            int score = 0;
            for (int i = 0; i < selectedObjects.Length; i++)
            {
                Sprite selectedSprite = selectedObjects[i].GetComponent<Image>().sprite;
                Sprite targetSprite = targetObjects[i].GetComponent<Image>().sprite;

                // Sprites match when their texture names agree and their rects share a center,
                // which tells apart different sprites cut from one texture.
                if (selectedSprite.textureRect.center == targetSprite.textureRect.center && selectedSprite.texture.name == targetSprite.texture.name)
                {
                    score++;
                }
            }

            // Results are shown only after the dream tutorial is complete; before that nothing
            // happens.
            if (TutorialController.dreamTutorialCompleted)
            {
                // Each match is worth 5 coins. For example, a score of 2 gives 10 coins, shows
                // "10", and enables children 1 and 2 of the second star holder.
                if (score == 1)
                {
                    Debug.Log("Win! You have won 5 coins");

                    CoinsScript.UpdateCoins(5);
                    scoreWinHolder.GetComponent<Text>().text = "5";

                    ShowMenu(winScreen);
                    SoundManager.Instance.Play_WinSound();
                }
                else if (score == 2)
                {
                    Debug.Log("Win! You have won 10 coins");

                    CoinsScript.UpdateCoins(10);
                    scoreWinHolder.GetComponent<Text>().text = "10";

                    star2Holder.transform.GetChild(1).GetComponent<Image>().enabled = true;
                    star2Holder.transform.GetChild(2).GetComponent<Image>().enabled = true;

                    ShowMenu(winScreen);
                    SoundManager.Instance.Play_WinSound();
                }
                else if (score == 3)
                {
                    Debug.Log("Win! You have won 15 coins");

                    CoinsScript.UpdateCoins(15);
                    scoreWinHolder.GetComponent<Text>().text = "15";

                    star2Holder.transform.GetChild(1).GetComponent<Image>().enabled = true;
                    star2Holder.transform.GetChild(2).GetComponent<Image>().enabled = true;
                    star3Holder.transform.GetChild(1).GetComponent<Image>().enabled = true;
                    star3Holder.transform.GetChild(2).GetComponent<Image>().enabled = true;

                    ShowMenu(winScreen);
                    SoundManager.Instance.Play_WinSound();
                }
                else
                {
                    // Reached on a score of 0, and also on any score above 3 when the arrays hold
                    // more than three pairs.
                    Debug.Log("Lose! Try again?");
                    scoreLoseHolder.GetComponent<Text>().text = "0";

                    ShowMenu(loseScreen);
                    SoundManager.Instance.Play_LoseSound();
                }
            }
        }
        else
        {
            // With arrays of unequal length, the mismatch is only logged and no result screen
            // appears.
            Debug.Log("Nizovi selectedObjects i targetObjects moraju biti iste duzine!");
        }
    }

    public void BuyItem (string ID)
    {
        Debug.Log("BuyItem funkcija je pozvana");
    }

    /// <summary>
    /// Compares the visit counter with two slots. The interstitial slot is checked first, and
    /// whichever slot equals 3 resets the counter to 0. A visit matching neither slot opens the
    /// rate popup. For example, with (2, 3), visit 2 does nothing, visit 3 resets the counter, and
    /// visit 1 shows the rate popup.
    /// </summary>
    public void ShowInitialPopUps(int interstitialOrder, int specialOfferOrder)
	{
        if (GlobalVariables.mainSceneLoadCount == interstitialOrder)
        {
            if (interstitialOrder == 3)
            {
                GlobalVariables.mainSceneLoadCount = 0;
            }
        }
        else if (GlobalVariables.mainSceneLoadCount == specialOfferOrder)
        {
            if (specialOfferOrder == 3)
            {
                GlobalVariables.mainSceneLoadCount = 0;
            }
        }
        else
        {
            ShowPopUpMenu(ratePopUp);
        }
	}


    public void Play_DesignWinSound()
    {
        SoundManager.Instance.Play_DesignShoesWinSound();
    }

    public void Play_ItemSelect()
    {
        SoundManager.Instance.Play_ItemSelect();
    }

    public void TestBuy (string s)
    {
    }


	public bool PopUpIsActive()
	{
		// Starts as true, so a holder with no children reports an active popup.
		bool isActive = true;
	
		// Returns true as soon as any child is active. For example, with children [active,
		// inactive], the last child sets false and then the first sets true and stops.
		for(int i = popUpsHolder.transform.childCount-1; i >= 0; i--)
		{
			if(popUpsHolder.transform.GetChild(i).gameObject.activeInHierarchy)
			{
				isActive = true;
				break; 
			}
			else
			{
				isActive = false;
			}
		}
		return isActive;
	}

    public void OpenPrivacyPolicyLink()
    {

    }
}
