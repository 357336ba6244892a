// The host's part of the Unity player: it registers the game's scenes in build order and builds each
// from the game's own classes, with only the objects, paths and button wiring that the code looks up,
// as the Unity scenes hold them. No art: a sprite is a blank one with a texture name and a rect.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from code. Every builder creates its objects by slash path under a root
/// object, attaches the game's components and wires button clicks to game methods. This lets the
/// game's GameObject.Find and Transform.Find lookups resolve to these objects.
/// </summary>
public static class Scenes
{
	public static void Boot()
	{
		Engine.Reset();
		// The order of these adds is the build order: Intro is index 0, Splash 1, MainScene 2 and
		// GameplayScene 3. LoadLevel(0) below therefore starts Intro.
		Engine.scenes.Add(new KeyValuePair<string, Action>("Intro", Intro));
		Engine.scenes.Add(new KeyValuePair<string, Action>("Splash", () => new GameObject("Splash").AddComponent<Splash>()));
		Engine.scenes.Add(new KeyValuePair<string, Action>("MainScene", MainScene));
		Engine.scenes.Add(new KeyValuePair<string, Action>("GameplayScene", GameplayScene));
		Application.LoadLevel(0);
		// Runs one frame with a zero time step straight after the first load.
		Engine.Frame(0);
	}

	static void Intro()
	{
		// The intro animation calls LoadSpashScreen when it ends.
		new GameObject("IntroLoading").AddComponent<IntroLoading>().Invoke("LoadSpashScreen", 1f);
		new GameObject("SDK").AddComponent<SDKManager>();
		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		// Gives every public AudioSource field of SoundManager its own child object, named after
		// the field. So menuMusic lives at SoundManager/menuMusic, and playing it prints the field
		// name. A new AudioSource field gets its object with no change here.
		foreach (FieldInfo field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			field.SetValue(sound, Make(sound.gameObject, field.Name).AddComponent<AudioSource>());
	}

	/// <summary>
	/// Each mode button first sets the game mode to the name of the design or dream menu to open,
	/// then loads GameplayScene through the transition.
	/// </summary>
	static void MainScene()
	{
		MenuManager menus = Canvas();
		GameObject canvas = menus.gameObject;
		Make(canvas, "ButtonDesign", () => { menus.GameModeUpdate("MenuDesign_1"); menus.LoadSceneWithTransition("GameplayScene"); });
		Make(canvas, "ButtonDream", () => { menus.GameModeUpdate("MenuDream_1"); menus.LoadSceneWithTransition("GameplayScene"); });
		// Make reuses any child with a matching name, so this finds the PopUpShop that Canvas
		// already built rather than making a second one.
		Make(canvas, "ButtonShop", () => menus.ShowPopUpMenu(Make(canvas, "PopUps/PopUpShop")));
		addCoins freeCoins = Make(canvas, "FreeCoins").AddComponent<addCoins>();
		freeCoins.tip = Make(canvas, "FreeCoins/Tip");
		// The tip starts hidden; ButtonTip shows it and the tip's own ButtonClose hides it again.
		freeCoins.tip.SetActive(false);
		Make(freeCoins.tip, "ButtonClose", freeCoins.CloseTip);
		Make(canvas, "FreeCoins/ButtonTip", freeCoins.OpenTip);
		Make(canvas, "FreeCoins/ButtonVideo", freeCoins.AddCoin);
		Make(canvas, "FreeCoins/ButtonAd", freeCoins.ShowAdsoppo);
		Make(canvas, "FreeCoins/ButtonAd2", freeCoins.ShowAdsoppo2);
		// The inner Make runs first and creates ButtonMoreGames with its buttonScripts. The outer
		// call then finds that same object and adds the Image and the Button whose click calls
		// ShowAds.
		Make(canvas, "ButtonMoreGames", Make(canvas, "ButtonMoreGames").AddComponent<buttonScripts>().ShowAds);
		new GameObject("Banner").AddComponent<banner>();
	}

	static void GameplayScene()
	{
		// The menus of both game modes are built here, and MakeMenu hides each of them at first.
		MenuManager menus = Canvas();
		GameObject canvas = menus.gameObject;
		Make(canvas, "ButtonHome", () => menus.LoadScene("MainScene"));
		DesignMenu(menus, MakeMenu(canvas, "Menus/MenuDesign_1"));

		MakeMenu(canvas, "Menus/MenuDream_1");
		GameObject dream = MakeMenu(canvas, "Menus/MenuDream_2");
		GameObject preview = menus.menuPreview = MakeMenu(canvas, "Menus/MenuPreview");
		Make(preview, "AnimationHolder/ButtonBack", () => menus.CloseMenu(preview));
		// Next closes the preview, opens the second dream menu and then calls
		// EnableButtonOnPrevMenu on the preview. The dream test expects the preview's back button
		// to show only after this step.
		Make(preview, "AnimationHolder/ButtonNext", () => { menus.CloseMenu(preview); menus.ShowMenu(dream); menus.EnableButtonOnPrevMenu(preview); });
		Make(dream, "ButtonPreview", () => menus.ShowMenu(preview));
		Make(dream, "ButtonCompare", menus.CompareShoes);
		TutorialController tutorial = Make(dream, "Tutorial").AddComponent<TutorialController>();
		Make(dream, "Tutorial/ButtonEnd", tutorial.EndDreamTutorial);
		// There are three outfit parts. Each has a target image in the preview, a selected image
		// in the dream menu that starts on the empty sprite, and two option buttons.
		menus.targetObjects = new GameObject[3];
		menus.selectedObjects = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			menus.targetObjects[i] = Make(preview, "AnimationHolder/Target/Part" + i);
			menus.targetObjects[i].AddComponent<Image>().sprite = Blank("dream" + i, 0);
			Image selected = Make(dream, "Selected/Part" + i).AddComponent<Image>();
			selected.sprite = Blank("empty", 0);
			menus.selectedObjects[i] = selected.gameObject;
			for (int k = 0; k < 2; k++)
			{
				// Option 0 repeats its target's texture and rect (x 0), while option 1 starts at x
				// 64. So only Part0_0, Part1_0 and Part2_0 copy all three targets exactly.
				Sprite option = Blank("dream" + i, 64 * k);
				// option and selected are declared inside the loop body, so each click handler
				// keeps its own copies. Capturing the for variables i or k instead would give
				// every handler their final values.
				Make(dream, "Options/Part" + i + "_" + k, () => { selected.sprite = option; menus.Play_ItemSelect(); });
			}
		}

		// The win and lose screens share one layout; only the holder name and the MenuManager
		// field that receives the screen differ.
		foreach (string holder in new[] { "WinHolder", "LoseHolder" })
		{
			GameObject screen = MakeMenu(canvas, "Menus/" + holder);
			Make(screen, "AnimationHolder/Stand/InfoBG/YourScore/ScorelText").AddComponent<Text>();
			Make(screen, "AnimationHolder/ButtonHome", () => menus.LoadSceneAsync("MainScene"));
			Make(screen, "AnimationHolder/ButtonReplay", menus.ReloadScene);
			// Make(canvas, "Menus") returns the existing Menus object, so Retry closes every menu
			// under it before reopening the second dream menu.
			Make(screen, "AnimationHolder/ButtonRetry", () => { menus.CloseChildren(Make(canvas, "Menus")); menus.ShowMenu(dream); });
			if (holder == "WinHolder") menus.winScreen = screen; else menus.loseScreen = screen;
		}
		// Star2Holder and Star3Holder each get three star images, with only Star0 enabled at the
		// start.
		for (int star = 2; star <= 3; star++)
			for (int k = 0; k < 3; k++)
				Make(menus.winScreen, "AnimationHolder/Stand/WinHeaderHolder/Star" + star + "Holder/Star" + k).AddComponent<Image>().enabled = k == 0;
	}

	// Heels, Tops, Decos and Socks: items 3 are locked for coins, items 4 for a video (Heels, Tops) or in-app.
	static void DesignMenu(MenuManager menus, GameObject design)
	{
		// The shoe image carries Polish, so a polish colours the shoe itself. The shoe's parts are
		// child images added per category below.
		Image shoe = Make(design, "Shoe").AddComponent<Image>();
		Polish polish = shoe.gameObject.AddComponent<Polish>();
		menus.shoeSparkles = Make(design, "Shoe/Sparkles");
		menus.shoeSparkles.SetActive(false);
		GameObject polishes = Make(design, "Polishes");
		// Makes one hidden button per public instance method declared on Polish, named after the
		// method (for example PolishMagenta), and ButtonPolish shows them all. The foreach
		// variable is fresh on each pass, so each handler invokes its own method.
		foreach (MethodInfo method in typeof(Polish).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			Make(polishes, method.Name, () => method.Invoke(polish, null)).SetActive(false);
		Make(design, "ButtonPolish", () => menus.EnableChildren(polishes));
		Make(design, "ButtonFinish", () => { menus.ActionGameFinish(); menus.Play_DesignWinSound(); menus.FireShoeSparkles(); });

		// The name matters: GlobalVariables.LoadLockedItems looks this object up as LockedObjects
		// when no lock list has been saved.
		LockedObjects locked = new GameObject("LockedObjects").AddComponent<LockedObjects>();
		List<GameObject> inApps = new List<GameObject>(), coins = new List<GameObject>(), videos = new List<GameObject>();
		Sprite[] lockSprites = { Blank("lock_shop", 0), Blank("lock_coins", 0), Blank("lock_video", 0) };
		Sprite tabBg = Blank("tab_bg", 0);
		string[] categories = { "Heels", "Tops", "Decos", "Socks" };
		foreach (string category in categories)
		{
			GameObject items = Make(design, category);
			// Only the Heels list starts visible; the tabs switch between the lists.
			items.SetActive(category == "Heels");
			// Each shoe part is named after its category without the trailing s, so Heels gives
			// Heel and Decos gives Deco.
			Image part = Make(shoe.gameObject, category.TrimEnd('s')).AddComponent<Image>();
			// The tab path is made twice. This call adds ScrollButton and an Animator; the click
			// Make below finds the same object and adds the Button.
			ScrollButton tab = Make(design, "Tabs/Tab" + category).AddComponent<ScrollButton>();
			tab.gameObject.AddComponent<Animator>();
			Make(design, "Tabs/Tab" + category, () =>
			{
				// Here Make only finds the existing category lists. It hides all four before
				// showing this category's list.
				foreach (string other in categories) menus.DisableObject(Make(design, other));
				menus.EnableObject(items);
				tab.SetAlive();
				tab.ActivateIconBg(tabBg);
			});
			// Items run from 1 to 4, and each sprite's rect starts at 64 times the item number.
			// For example, item 3 spans x 192 to 256, with its centre at (224, 32).
			for (int i = 1; i <= 4; i++)
			{
				string name = category.TrimEnd('s') + i;
				Sprite sprite = Blank(category, 64 * i);
				GameObject item = Make(items, "Button" + name + "/" + name);
				Make(items, "Button" + name, () => { part.sprite = sprite; menus.Play_ItemSelect(); menus.FireShoeSparkles(); });
				// The lock sprites are in group order (in-app, coins, video). This matches the
				// group index 0, 1, 2 that GlobalVariables.LockItems passes to UpdateByState.
				LockButton lockButton = Make(item, "Lock").AddComponent<LockButton>();
				lockButton.sprites = lockSprites;
				Make(item, "Lock/Icon").AddComponent<Image>();
				// The lock starts hidden, and clicking it runs CheckForRequirements.
				Make(item, "Lock", lockButton.CheckForRequirements).SetActive(false);
				if (i == 3) coins.Add(item);
				if (i == 4) (category == "Heels" || category == "Tops" ? videos : inApps).Add(item);
			}
		}
		locked.lockedForInApps = inApps.ToArray();
		locked.lockedForCoins = coins.ToArray();
		locked.lockedForVideos = videos.ToArray();
	}

	// Canvas with MenuManager, the popups, the coins display and the transition, as both menu scenes have them.
	static MenuManager Canvas()
	{
		GameObject canvas = new GameObject("Canvas");
		MenuManager menus = canvas.AddComponent<MenuManager>();
		menus.popUpsHolder = Make(canvas, "PopUps");
		// A null message text gives a popup with no header or content texts.
		GameObject shop = PopUp(canvas, "PopUpShop", null);
		Make(shop, "AnimationHolder/Body/ButtonExit", () => menus.ClosePopUpMenu(shop));
		GameObject dialog = PopUp(canvas, "PopUpDialog", "TextDialog");
		Make(dialog, "AnimationHolder/Body/ButtonsHolder/ButtonNo", () => menus.ClosePopUpMenu(dialog));
		PopUp(canvas, "PopUpMessage", "TextMessage");
		// The rate popup is kept in MenuManager.ratePopUp. Its Rate button saves the rating first
		// and then closes the popup.
		GameObject rate = menus.ratePopUp = PopUp(canvas, "PopUpRate", null);
		Rate rating = rate.AddComponent<Rate>();
		Make(rate, "AnimationHolder/Body/ButtonRate", () => { rating.RateGame(); menus.ClosePopUpMenu(rate); });
		Make(rate, "AnimationHolder/Body/ButtonExit", () => menus.ClosePopUpMenu(rate));
		Make(canvas, "Coins/CoinsBG/TextCoins").AddComponent<Text>();
		Make(canvas, "Coins").AddComponent<CoinsScript>();
		GameObject transition = Make(canvas, "Transition");
		menus.transition = transition.AddComponent<Animator>();
		// When the Animator plays ShowTransition, it sends LoadScene to the Transition object,
		// where AnimEvents receives it. This mapping is what turns the transition animation into a
		// scene load.
		menus.transition.events["ShowTransition"] = "LoadScene";
		transition.AddComponent<AnimEvents>();
		return menus;
	}

	static GameObject PopUp(GameObject canvas, string name, string messageText)
	{
		// Every popup is a hidden menu under PopUps. messageText names the content text object,
		// for example TextDialog under ContentHolder/TextBG.
		GameObject popUp = MakeMenu(canvas, "PopUps/" + name);
		if (messageText != null)
		{
			Make(popUp, "AnimationHolder/Body/HeaderHolder/TextHeader").AddComponent<Text>();
			Make(popUp, "AnimationHolder/Body/ContentHolder/TextBG/" + messageText).AddComponent<Text>();
		}
		return popUp;
	}

	// A menu starts hidden; its Animator's IsOpen plays its animations.
	static GameObject MakeMenu(GameObject parent, string path)
	{
		GameObject menu = Make(parent, path);
		menu.AddComponent<Animator>();
		menu.AddComponent<Menu>();
		menu.SetActive(false);
		return menu;
	}

	// Finds or makes the object at the path under parent; with onClick it becomes a button.
	static GameObject Make(GameObject parent, string path, UnityAction onClick = null)
	{
		// Each segment is looked up with Transform.Find, which also finds inactive children, so
		// hidden objects are reused rather than duplicated. Any missing segment is created and
		// parented in turn.
		foreach (string name in path.Split('/'))
		{
			Transform child = parent.transform.Find(name);
			if (child == null)
			{
				// A new GameObject starts as a root; SetParent then moves it under the current
				// parent and out of the root list.
				child = new GameObject(name).transform;
				child.SetParent(parent.transform);
			}
			parent = child.gameObject;
		}
		if (onClick != null)
		{
			// Each call with onClick adds another Image and Button to the object; GetComponent
			// returns the first Button.
			parent.AddComponent<Image>();
			parent.AddComponent<Button>().onClick.AddListener(onClick);
		}
		return parent;
	}

	static Sprite Blank(string texture, float x)
	{
		// The sprite and its texture share the given name, and the rect is 64 by 64 at (x, 0). For
		// example, Blank("Heels", 192) has its centre at (224, 32).
		return new Sprite { name = texture, texture = new Texture2D { name = texture }, textureRect = new Rect(x, 0, 64, 64) };
	}
}
