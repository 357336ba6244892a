/*
 * Each test starts the player afresh and then checks scene state, saved PlayerPrefs and printed
 * output. It drives the player with the same command lines Program reads (click, wait, back,
 * send). Scene loads pass through the transition, and popups and banners act on timed invokes, so
 * tests wait a set game time before they assert. Frames step by 0.05 seconds, so waits carry a
 * small margin past each deadline. Menus and Design are path prefixes into GameplayScene's menus.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// One short test a job of ../shared/JOBS.md, through the player's scenes.
public class JobTests
{
	[Fact]
	public void Start_counts_the_app_start_seeds_the_keys_and_shows_the_banner_2s_later()
	{
		Start();
		Assert.Equal("MainScene", Application.loadedLevelName);
		// Splash raises the unset count from 0 to 0 % 6 + 1 = 1 on this first start.
		Assert.Equal(1, PlayerPrefs.GetInt("appStartedNumber"));
		Assert.True(PlayerPrefs.HasKey("DreamTutorialCompleted") && PlayerPrefs.HasKey("PlayerCoins"));
		Assert.True(Get<AudioSource>("SoundManager/menuMusic").isPlaying);
		Assert.NotNull(GameObject.Find("SDKManager"));
		Assert.Contains("phone: reward video loaded", Output.ToString());
		Assert.DoesNotContain("phone: banner shown", Output.ToString());
		// Waiting 2.1 seconds passes the two-second mark by two frames, after which the banner
		// request must have reached the phone.
		Do("wait 2.1");
		Assert.Contains("phone: banner shown", Output.ToString());
	}

	[Fact]
	public void Coin_balance_is_shown_and_survives_a_restart()
	{
		Start();
		// The balance shown after a restart comes back from the saved coins, not from the live
		// text object.
		CoinsScript.UpdateCoins(35);
		Assert.Equal("35", Text("Canvas/Coins/CoinsBG/TextCoins"));
		Restart();
		Assert.Equal("35", Text("Canvas/Coins/CoinsBG/TextCoins"));
	}

	[Fact]
	public void A_video_click_or_close_gives_20_coins_once()
	{
		Start();
		// Clicking the ad twice after one video still pays only once: 0 + 20.
		Do("click Canvas/FreeCoins/ButtonVideo", "send SDKManager onAdClick x", "send SDKManager onAdClick x");
		Assert.Contains("phone: reward video shown", Output.ToString());
		Assert.Equal(20, Coins);
		// A close after a second video pays the second 20: 20 + 20 = 40.
		Do("click Canvas/FreeCoins/ButtonVideo", "send SDKManager onAdClose x");
		Assert.Equal(40, Coins);
		// ButtonAd shows an interstitial, so an ad click after it leaves the balance at 40.
		Do("click Canvas/FreeCoins/ButtonAd", "send SDKManager onAdClick x");
		Assert.Equal(40, Coins);
	}

	[Fact]
	public void Interstitials_and_banner_requests_reach_the_phone()
	{
		Start();
		Do("click Canvas/ButtonMoreGames", "click Canvas/FreeCoins/ButtonAd", "click Canvas/FreeCoins/ButtonAd2");
		// ButtonMoreGames, ButtonAd and ButtonAd2 each show exactly one interstitial, making three
		// in all.
		Assert.Equal(3, Regex.Matches(Output.ToString(), "phone: interstitial shown").Count);
		SDKManager.GetInstance().AdShowRequest_Unity(2);
		SDKManager.GetInstance().AdShowRequest_Unity(3, 7);
		SDKManager.GetInstance().AdShowRequest_Unity(4, 8);
		Assert.Contains("phone: banner closed", Output.ToString());
		Assert.Contains("phone: interstitial 7 shown", Output.ToString());
		Assert.Contains("phone: interstitial2 8 shown", Output.ToString());
	}

	[Fact]
	public void Ad_reports_are_logged_and_Quit_Unity_quits()
	{
		Start();
		Do("send SDKManager onAdReady a", "send SDKManager onAdClose b", "send SDKManager onShowMsg c");
		// The log order must follow the send order: ready, close, then message.
		Assert.Matches("onAdReady--obj:a(.|\n)*onAdClose--obj:b(.|\n)*onShowMsg--obj:c", Output.ToString());
		Do("send SDKManager Quit_Unity");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Design_mode_opens_after_the_transition_with_gameplay_music()
	{
		Start();
		// At 0.9 seconds the transition is still playing and MainScene is still loaded; the next
		// 0.2 seconds complete the load.
		Do("click Canvas/ButtonDesign", "wait 0.9");
		Assert.Equal("ShowTransition", Get<Animator>("Canvas/Transition").state);
		Assert.Equal("MainScene", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("GameplayScene", Application.loadedLevelName);
		Assert.True(IsOpen(Menus + "MenuDesign_1"));
		Assert.True(Get<AudioSource>("SoundManager/gameplayMusic").isPlaying);
		Assert.False(Get<AudioSource>("SoundManager/menuMusic").isPlaying);
	}

	[Fact]
	public void Dream_mode_opens_the_preview_with_its_back_button_hidden_until_next()
	{
		Start();
		Do("click Canvas/ButtonDream", "wait 1.1");
		Assert.True(IsOpen(Menus + "MenuDream_1") && IsOpen(Menus + "MenuPreview"));
		// The preview's back button stays hidden until Next has been pressed once.
		Assert.False(At(Menus + "MenuPreview/AnimationHolder/ButtonBack").activeSelf);
		Do("click " + Menus + "MenuPreview/AnimationHolder/ButtonNext");
		Assert.True(At(Menus + "MenuPreview/AnimationHolder/ButtonBack").activeSelf);
	}

	[Fact]
	public void Design_mode_locks_the_listed_items_with_their_group_icon()
	{
		Start();
		Do("click Canvas/ButtonDesign", "wait 1.1");
		// Item 3 shows the coin icon, Heels item 4 the video icon and Socks item 4 the shop icon,
		// matching the lock groups built in Scenes.
		Assert.Equal("lock_coins", Get<Image>(Design + "Heels/ButtonHeel3/Heel3/Lock/Icon").sprite.texture.name);
		Assert.Equal("lock_video", Get<Image>(Design + "Heels/ButtonHeel4/Heel4/Lock/Icon").sprite.texture.name);
		Assert.Equal("lock_shop", Get<Image>(Design + "Socks/ButtonSock4/Sock4/Lock/Icon").sprite.texture.name);
		Assert.False(Get<Button>(Design + "Heels/ButtonHeel3").interactable);
		Assert.True(Get<Button>(Design + "Heels/ButtonHeel1").interactable);
		// Item 1 is in no lock group, so its lock stays hidden and its button stays pressable.
		Assert.False(At(Design + "Heels/ButtonHeel1/Heel1/Lock").activeSelf);
	}

	[Fact]
	public void A_coin_unlock_takes_90_and_stays_after_a_visit_and_a_restart()
	{
		Start();
		CoinsScript.UpdateCoins(100);
		Do("click Canvas/ButtonDesign", "wait 1.1", "click " + Design + "Heels/ButtonHeel3/Heel3/Lock");
		// The coin unlock costs 90: 100 - 90 = 10.
		Assert.Equal(10, Coins);
		Assert.False(At(Design + "Heels/ButtonHeel3/Heel3/Lock").activeSelf);
		Assert.True(Get<Button>(Design + "Heels/ButtonHeel3").interactable);
		// A centre of (224, 32) is the Heel3 sprite's rect, so unlocking also put that heel on the
		// shoe.
		Assert.Equal(new Vector2(224, 32), Get<Image>(Design + "Shoe/Heel").sprite.textureRect.center);
		// The unlock must still hold after going home and reopening the menu, and again after a
		// full restart.
		Do("click Canvas/ButtonHome", "wait 0.2", "click Canvas/ButtonDesign", "wait 1.1");
		Assert.True(Get<Button>(Design + "Heels/ButtonHeel3").interactable);
		Restart();
		Do("click Canvas/ButtonDesign", "wait 1.1");
		Assert.True(Get<Button>(Design + "Heels/ButtonHeel3").interactable);
		// Only Heel3 was unlocked; Top3 is still locked for coins.
		Assert.False(Get<Button>(Design + "Tops/ButtonTop3").interactable);
	}

	[Fact]
	public void Design_tools_colour_switch_tabs_apply_items_and_finish()
	{
		Start();
		Do("click Canvas/ButtonDesign", "wait 1.1", "click " + Design + "ButtonPolish", "click " + Design + "Polishes/PolishMagenta");
		Assert.Equal(new Color(0.988f, 0f, 0.638f), Get<Image>(Design + "Shoe").color);
		Do("click " + Design + "Tabs/TabTops", "click " + Design + "Tops/ButtonTop1", "click " + Design + "ButtonFinish");
		Assert.True(Get<Animator>(Design + "Tabs/TabTops").GetBool("Alive"));
		Assert.Equal("tab_bg", Get<Image>(Design + "Tabs/TabHeels").sprite.texture.name);
		Assert.False(At(Design + "Heels").activeSelf);
		Assert.Equal("Tops", Get<Image>(Design + "Shoe/Top").sprite.texture.name);
		Assert.True(At(Design + "Shoe/Sparkles").activeSelf);
		// The sounds must play in the order of the clicks: item select, then button click, then
		// the design win sound.
		Assert.Matches("itemSelect(.|\n)*buttonClick(.|\n)*designShoesWinSound", Output.ToString());
	}

	[Fact]
	public void Dream_compare_wins_15_coins_and_all_stars_for_3_matches_after_the_tutorial()
	{
		Start();
		// Choosing option 0 for all three parts copies every target, giving three matches and a
		// 15-coin win.
		Do("click Canvas/ButtonDream", "wait 1.1", "click " + Menus + "MenuPreview/AnimationHolder/ButtonNext",
			"click " + Menus + "MenuDream_2/Tutorial/ButtonEnd", "click " + Menus + "MenuDream_2/Options/Part0_0",
			"click " + Menus + "MenuDream_2/Options/Part1_0", "click " + Menus + "MenuDream_2/Options/Part2_0", "click " + Menus + "MenuDream_2/ButtonCompare");
		Assert.Equal(1, PlayerPrefs.GetInt("DreamTutorialCompleted"));
		Assert.Equal(15, Coins);
		Assert.True(IsOpen(Menus + "WinHolder"));
		Assert.Equal("15", Text(Menus + "WinHolder/AnimationHolder/Stand/InfoBG/YourScore/ScorelText"));
		Assert.True(Get<Image>(Menus + "WinHolder/AnimationHolder/Stand/WinHeaderHolder/Star3Holder/Star2").enabled);
	}

	[Fact]
	public void Rating_from_the_rate_popup_saves_alreadyRated()
	{
		// The argument seeds a saved preference as tab-separated type, key and value. Splash then
		// raises it from 4 to 4 % 6 + 1 = 5 before MainScene loads.
		Start("int\tappStartedNumber\t4\n");
		Do("send Canvas LoadScene MainScene", "wait 0.2");
		Assert.True(IsOpen("Canvas/PopUps/PopUpRate"));
		Do("click Canvas/PopUps/PopUpRate/AnimationHolder/Body/ButtonRate");
		Assert.Equal(1, PlayerPrefs.GetInt("alreadyRated"));
		Assert.False(IsOpen("Canvas/PopUps/PopUpRate"));
	}

	[Fact]
	public void Popups_and_messages_show_their_texts_and_close_1_2s_later()
	{
		Start();
		MenuManager menus = GameObject.Find("Canvas").GetComponent<MenuManager>();
		menus.ShowPopUpMessage("Title", "Message");
		Assert.True(menus.PopUpIsActive());
		Assert.Equal("Message", Text("Canvas/PopUps/PopUpMessage/AnimationHolder/Body/ContentHolder/TextBG/TextMessage"));
		Do("send Canvas ShowPopUpDialogTitleText Head", "send Canvas ShowPopUpDialogCustomMessageText Body", "send Canvas ShowMessage hello");
		Assert.Equal("Head", Text("Canvas/PopUps/PopUpDialog/AnimationHolder/Body/HeaderHolder/TextHeader"));
		Assert.Equal("Body", Text("Canvas/PopUps/PopUpDialog/AnimationHolder/Body/ContentHolder/TextBG/TextDialog"));
		Assert.Contains("hello", Output.ToString());
		// One second after back, the message popup must still be up; it closes only once its 1.2
		// seconds have passed.
		Do("back", "wait 1.1");
		Assert.True(At("Canvas/PopUps/PopUpMessage").activeSelf);
		Do("wait 0.2", "back", "wait 1.3");
		Assert.False(menus.PopUpIsActive());
	}

	[Fact]
	public void Retry_closes_every_menu_and_shows_the_choice_again()
	{
		Start();
		Do("click Canvas/ButtonDream", "wait 1.1", "click " + Menus + "MenuPreview/AnimationHolder/ButtonNext",
			"click " + Menus + "MenuDream_2/Tutorial/ButtonEnd", "click " + Menus + "MenuDream_2/ButtonCompare",
			"click " + Menus + "LoseHolder/AnimationHolder/ButtonRetry");
		Assert.False(IsOpen(Menus + "LoseHolder") || IsOpen(Menus + "MenuDream_1") || IsOpen(Menus + "MenuPreview"));
		Assert.True(IsOpen(Menus + "MenuDream_2"));
	}

	[Fact]
	public void Back_leaves_GameplayScene_for_MainScene_and_quits_there()
	{
		Start();
		Do("click Canvas/ButtonDesign", "wait 1.1", "back");
		Assert.Equal("MainScene", Application.loadedLevelName);
		PlayerPrefs.SetInt("PlayerCoins", 7);
		// A back in MainScene quits, and the coins set just before must appear in the prefs file,
		// so quitting has saved the preferences.
		Do("back");
		Assert.True(Engine.quit);
		Assert.Contains("PlayerCoins\t7", System.IO.File.ReadAllText(PlayerPrefs.FilePath));
	}

	[Fact]
	public void LoadScene_disables_the_buttons_and_loads_0_1s_later()
	{
		Start();
		Do("click Canvas/ButtonDesign", "wait 1.1", "click Canvas/ButtonHome");
		// Buttons stop responding at once, while the scene itself changes only 0.1 seconds later.
		Assert.False(Get<Button>(Design + "Tabs/TabTops").interactable);
		Assert.Equal("GameplayScene", Application.loadedLevelName);
		Do("wait 0.1");
		Assert.Equal("MainScene", Application.loadedLevelName);
	}

	[Fact]
	public void addCoins_adds_20_opens_its_tip_and_formats_time()
	{
		Start();
		addCoins freeCoins = GameObject.Find("Canvas/FreeCoins").GetComponent<addCoins>();
		freeCoins.add();
		Assert.Equal(20, Coins);
		Do("click Canvas/FreeCoins/ButtonTip");
		Assert.True(At("Canvas/FreeCoins/Tip").activeSelf);
		Do("click Canvas/FreeCoins/Tip/ButtonClose");
		Assert.False(At("Canvas/FreeCoins/Tip").activeSelf);
		// 3725 seconds is 1 hour (3600), 2 minutes (120) and 5 seconds; 45296 is 43200 + 2040 +
		// 56, which gives 12:34:56.
		Assert.Equal("01:02:05", freeCoins.FormatTime(3725));
		Assert.Equal("12:34:56", freeCoins.FormatTime(45296));
		// GetCreatetime must agree with the seconds computed here to within 2 seconds behind and 1
		// second ahead.
		Assert.InRange(freeCoins.GetCreatetime() - (DateTime.Now - new DateTime(1970, 1, 1, 8, 0, 0)).TotalSeconds, -2, 1);
	}
}
