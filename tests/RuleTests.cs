/*
 * Each test boots the player from its own fresh PlayerPrefs file, drives the scenes with typed
 * lines (click, wait, send, back), then checks scene objects, the stored coin balance and console
 * output. Two helpers reach shared starting screens: the design menu with a chosen balance, and
 * the second Dream page. Tests run one at a time, since Play clears every static field in the
 * game's assembly on each start.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	static void OpenDesign(int coins = 0)
	{
		// The balance is set only after Start, because Start replaces the PlayerPrefs file.
		Start();
		CoinsScript.UpdateCoins(coins);
		Do("click Canvas/ButtonDesign", "wait 1.1");
	}

	static void OpenDreamChoice()
	{
		Start();
		// ButtonNext moves past the preview so the tests begin on MenuDream_2.
		Do("click Canvas/ButtonDream", "wait 1.1", "click " + Menus + "MenuPreview/AnimationHolder/ButtonNext");
	}

	[Fact]
	public void Lock_list_joins_names_by_hash_and_groups_by_bang_even_when_a_group_is_empty()
	{
		OpenDesign();
		// Groups are split by '!' and names within a group by '#'.
		Assert.Equal("Deco4#Sock4!Heel3#Top3#Deco3#Sock3!Heel4#Top4", GlobalVariables.lockedItems);
		LockedObjects locked = GameObject.Find("LockedObjects").GetComponent<LockedObjects>();
		locked.lockedForInApps = new GameObject[0];
		locked.GenerateString();
		// With the first group emptied, the string still opens with its '!', so later groups keep
		// their places.
		Assert.Equal("!Heel3#Top3#Deco3#Sock3!Heel4#Top4", locked.lockString);
	}

	[Fact]
	public void CheckForRequirements_opens_the_shop_refuses_89_coins_and_unlocks_by_video_click_not_after_a_failure()
	{
		// 89 coins is not enough for Heel3, so a dialog opens and neither the balance nor the lock
		// changes.
		OpenDesign(89);
		Do("click " + Design + "Heels/ButtonHeel3/Heel3/Lock");
		Assert.True(IsOpen("Canvas/PopUps/PopUpDialog"));
		Assert.Equal("金币不足!", Text("Canvas/PopUps/PopUpDialog/AnimationHolder/Body/HeaderHolder/TextHeader"));
		Assert.Equal(89, Coins);
		Assert.True(At(Design + "Heels/ButtonHeel3/Heel3/Lock").activeSelf);
		// An ad click that follows a failure does not unlock Heel4.
		Do("click " + Design + "Heels/ButtonHeel4/Heel4/Lock", "send SDKManager onAdFailed x", "send SDKManager onAdClick x");
		Assert.True(At(Design + "Heels/ButtonHeel4/Heel4/Lock").activeSelf);
		// Only a new lock click followed by an ad click unlocks, recording the lock's path in
		// unlockPath.
		Do("click " + Design + "Heels/ButtonHeel4/Heel4/Lock", "send SDKManager onAdClick x");
		Assert.Equal(Design + "Heels/ButtonHeel4/Heel4/Lock", GlobalVariables.unlockPath);
		Assert.False(At(Design + "Heels/ButtonHeel4/Heel4/Lock").activeSelf);
		Assert.True(Get<Button>(Design + "Heels/ButtonHeel4").interactable);
		Assert.DoesNotContain("Heel4", PlayerPrefs.GetString("LockedItems"));
		Do("click " + Design + "Tabs/TabSocks", "click " + Design + "Socks/ButtonSock4/Sock4/Lock");
		Assert.True(IsOpen("Canvas/PopUps/PopUpShop"));
		// The successful video also paid 20 coins: 89 + 20 = 109. Sock4 sits in the first group,
		// so its lock opens the shop instead.
		Assert.Equal(109, Coins);
	}

	[Fact]
	public void A_failed_video_shows_the_toast_once_and_a_later_click_gives_nothing()
	{
		Start();
		// Two failures produce only one toast, and the later click adds no coins.
		Do("click Canvas/FreeCoins/ButtonVideo", "send SDKManager onAdFailed x", "send SDKManager onAdFailed x", "send SDKManager onAdClick x");
		Assert.Single(Regex.Matches(Output.ToString(), "phone: toast 今日次数已达上限"));
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void CompareShoes_gives_nothing_before_the_tutorial_then_scores_0_1_2_and_logs_unequal_arrays()
	{
		OpenDreamChoice();
		string compare = "click " + Menus + "MenuDream_2/ButtonCompare", retry = "click " + Menus + "LoseHolder/AnimationHolder/ButtonRetry";
		Do(compare);
		// Before the tutorial ends, Compare opens neither result screen.
		Assert.False(At(Menus + "LoseHolder").activeSelf || At(Menus + "WinHolder").activeSelf);
		Do("click " + Menus + "MenuDream_2/Tutorial/ButtonEnd", "click " + Menus + "MenuDream_2/Options/Part0_1", compare);
		Assert.True(IsOpen(Menus + "LoseHolder"));
		Assert.Equal(0, Coins);
		// Selections carry over between retries: Part0_0 scores 1 (5 coins), and adding Part1_0
		// scores 2 (10 more, 15 in all).
		Do(retry, "click " + Menus + "MenuDream_2/Options/Part0_0", compare);
		Assert.Equal(5, Coins);
		Assert.False(Get<Image>(Menus + "WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star2Holder/Star1").enabled);
		Do("click " + Menus + "WinHolder/AnimationHolder/ButtonRetry", "click " + Menus + "MenuDream_2/Options/Part1_0", compare);
		Assert.Equal(15, Coins);
		Assert.True(Get<Image>(Menus + "WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star2Holder/Star1").enabled);
		Assert.False(Get<Image>(Menus + "WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star3Holder/Star1").enabled);
		MenuManager menus = GameObject.Find("Canvas").GetComponent<MenuManager>();
		// An array whose length differs from the answers logs a message and pays nothing.
		menus.selectedObjects = new GameObject[2];
		menus.CompareShoes();
		Assert.Equal(15, Coins);
		Assert.Contains("moraju biti iste duzine", Output.ToString());
	}

	[Fact]
	public void Rate_popup_follows_the_app_start_schedule_until_rated()
	{
		Start("int\tappStartedNumber\t6\n");
		// Even though the file seeds 6, the count reads 1 after the first boot.
		Assert.Equal(1, PlayerPrefs.GetInt("appStartedNumber"));
		string shown = "";
		for (int visit = 2; visit <= 6; visit++)
		{
			Do("send Canvas LoadScene MainScene", "wait 0.2");
			shown += IsOpen("Canvas/PopUps/PopUpRate") ? "Y" : "n";
		}
		// The popup appears on visits 3 and 6.
		Assert.Equal("nYnnY", shown);
		Do("click Canvas/PopUps/PopUpRate/AnimationHolder/Body/ButtonRate");
		for (int visit = 7; visit <= 10; visit++)
		{
			Do("send Canvas LoadScene MainScene", "wait 0.2");
			Assert.False(IsOpen("Canvas/PopUps/PopUpRate"));
		}
	}

	[Fact]
	public void Back_presses_the_topmost_popups_own_close()
	{
		Start();
		// The dialog opens over the shop, and back closes only the topmost popup.
		Do("click Canvas/ButtonShop", "send Canvas ShowPopUpDialogCustomMessageText x", "back");
		Assert.False(IsOpen("Canvas/PopUps/PopUpDialog"));
		Assert.True(IsOpen("Canvas/PopUps/PopUpShop"));
		Do("wait 1.3", "back");
		Assert.False(IsOpen("Canvas/PopUps/PopUpShop"));
		Do("wait 1.3", "send Canvas ShowPopUpMessageCustomMessageText x", "back");
		Assert.False(IsOpen("Canvas/PopUps/PopUpMessage"));
	}

	[Fact]
	public void Back_in_the_Dream_preview_closes_it_only_after_the_tutorial_on_MenuDream_2()
	{
		OpenDreamChoice();
		// After the tutorial, back closes the preview without leaving GameplayScene.
		Do("click " + Menus + "MenuDream_2/Tutorial/ButtonEnd", "click " + Menus + "MenuDream_2/ButtonPreview", "back");
		Assert.Equal("GameplayScene", Application.loadedLevelName);
		Assert.False(IsOpen(Menus + "MenuPreview"));
		Restart();
		// Before the tutorial, back from the preview returns to MainScene.
		Do("click Canvas/ButtonDream", "wait 1.1", "back");
		Assert.Equal("MainScene", Application.loadedLevelName);
	}

	[Fact]
	public void Back_in_MainScene_off_Android_only_saves()
	{
		Start();
		// On a platform other than Android, back neither quits nor changes the scene.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Do("back");
		Assert.False(Engine.quit);
		Assert.Equal("MainScene", Application.loadedLevelName);
	}

	[Fact]
	public void An_empty_or_unknown_scene_name_loads_nothing()
	{
		Start();
		// Three bad loads log two errors and leave the scene where it was.
		Do("send Canvas LoadScene", "send Canvas LoadSceneAsync", "send Canvas LoadSceneAsync Nowhere", "wait 0.2");
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.Equal(2, Regex.Matches(Output.ToString(), "Can't load scene: Level name to set").Count);
		Do("send Canvas GameModeUpdate MenuDesign_1", "send Canvas LoadSceneAsync GameplayScene");
		Assert.Equal("GameplayScene", Application.loadedLevelName);
	}
}
