/*
 * Checks boot and the menus outside the levels: Splash setting up store goods and worlds, the
 * intro, level sections with gates and purchases, options and sound, push notifications, Play
 * Games and navigation. Buttons are pressed by invoking onClick and scene changes are read at
 * once. Results come from the lists kept by GameAnalytics, SoomlaStore, PlayGamesPlatform and
 * Application.
 */
using System.Collections.Generic;
using System.Globalization;
using Cyvizo.Sound;
using GameAnalyticsSDK;
using GooglePlayGames;
using OneSignalPush;
using Scripts.Game;
using Scripts.SoomlaImpl;
using Soomla.Levelup;
using Soomla.Store;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host {
	[Fact]
	public void J1_Boot () {
		// timeScale starts at 0 so the later check shows Splash sets it back to 1.
		Time.timeScale = 0;
		Boot();
		Assert.Equal(10, StoreInfo.Goods.Count);
		for (int i = 1; i <= 10; i++) {
			World level = SoomlaLevelUp.GetWorld("Level" + i);
			Assert.Equal(5, level.Scores.Count);
			// Only Level1 may lack a gate or have an open one. For i 1 both sides are false; for 2
			// to 10 the gate must exist and be closed.
			Assert.Equal(i > 1, level.Gate != null && !level.Gate.IsOpen());
		}
		Assert.Equal(0, SoomlaLevelUp.GetWorld("MainWorld").Scores["MainScore"].Record);
		Assert.True(Vungle.initialized);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(1, Time.timeScale);
		// Splash still shows after 95 frames and gives way to Intro within 10 more.
		Engine.Frames(95);
		Assert.Equal("Splash", Scene);
		Engine.Frames(10);
		Assert.Equal("Intro", Scene);
		SceneManager.LoadScene("Splash");
		// After Splash loads again, each object kept across scenes exists once, not twice.
		foreach (string kept in new[] { "SoundFX", "GameMusic", "SoundManager", "AppQuit", "PushNotifications", "Ads" })
			Assert.Single(Engine.Objects, o => o.name == kept);
		Assert.Single(Engine.Objects, o => o.GetComponent<SocialCenter>() != null);
	}

	[Fact]
	public void J2_Intro () {
		Boot("Intro");
		Assert.False(Obj("SkipButton").activeSelf);
		// On a first visit the skip button is hidden and the intro leads into Level000. On a later
		// visit, after skipping, it leads to Main.
		Get<IntroController>("IntroController").LoadGoomswood();
		Assert.Equal("Level000", Scene);
		SceneManager.LoadScene("Intro");
		Engine.Frame();
		Assert.True(Obj("SkipButton").activeSelf);
		Click("SkipButton");
		Assert.Equal(new[] { "SkipEvent" }, GameAnalytics.events);
		Get<IntroController>("IntroController").LoadGoomswood();
		Assert.Equal("Main", Scene);
		SceneManager.LoadScene("Intro");
		Animator intro = Get<Animator>("IntroAnimator");
		// Entering the intro animation's end state also loads Main.
		intro.GetBehaviour<LoadMainAtEnd>().OnStateEnter(intro, new AnimatorStateInfo(), 0);
		Assert.Equal("Main", Scene);
	}

	[Fact]
	public void J3_LevelGatesInTheMenu () {
		Boot();
		SoomlaScoreManager first = new SoomlaScoreManager(1);
		first.SavePercentage(42);
		first.SetWaterDropAchieved();
		SceneManager.LoadScene("Main");
		Engine.Frame();
		LevelSectionManager one = Get<LevelSectionManager>("Level1Section"), two = Get<LevelSectionManager>("Level2Section"), three = Get<LevelSectionManager>("Level3Section");
		Assert.Equal("Goomswood", one.LevelName.text);
		// World 1 shows its saved 42% and a full drop. Level2 is locked with a key button, and
		// Level3 shows no key yet.
		Assert.Equal("42%", one.levelSummary.GetComponent<LevelSummary>().percentageText.text);
		Assert.True(one.levelSummary.GetComponent<LevelSummary>().dropFull.gameObject.activeSelf);
		Assert.False(two.levelSummary.gameObject.activeSelf);
		Assert.True(two.levelLock.gameObject.activeSelf);
		Assert.True(two.keyButton.gameObject.activeSelf);
		Assert.False(three.keyButton.gameObject.activeSelf);

		first.CompleteWorld();
		// Completing world 1 unlocks Level2 at once, without a frame, and shows Level3's key.
		// Giving the elvin_lvl3 item then unlocks Level3.
		Assert.True(two.levelSummary.gameObject.activeSelf);
		Assert.False(two.levelLock.gameObject.activeSelf);
		Assert.False(two.buyPopup.gameObject.activeSelf);
		Assert.True(three.keyButton.gameObject.activeSelf);
		StoreInventory.GiveItem("elvin_lvl3", 1);
		Assert.True(three.levelSummary.gameObject.activeSelf);
		Engine.Frame();
		// Level2 has nothing saved, so after a frame it shows 0% and an empty drop.
		Assert.Equal("0%", two.levelSummary.GetComponent<LevelSummary>().percentageText.text);
		Assert.False(two.levelSummary.GetComponent<LevelSummary>().dropFull.gameObject.activeSelf);
	}

	[Fact]
	public void J4_Buying () {
		Boot("Main");
		Engine.Frame();
		LevelSectionManager two = Get<LevelSectionManager>("Level2Section");
		two.keyButton.GetComponent<Button>().onClick.Invoke();
		Assert.True(two.buyPopup.gameObject.activeSelf);
		BuyButton buy = two.buyPopup.GetComponentInChildren<BuyButton>();
		// The price follows the current culture's currency format, e.g. $0.99 under en-US.
		Assert.Equal(0.99.ToString("C", CultureInfo.CurrentCulture), buy.price.text);
		Engine.Frame();
		buy.GetComponent<Button>().onClick.Invoke();
		// Buying only asks the store. Nothing is granted yet, so the balance stays 0 and the lock
		// stays shown.
		Assert.Equal(new[] { "elvin_lvl2" }, SoomlaStore.purchasesAsked);
		Assert.Equal(0, StoreInventory.GetItemBalance("elvin_lvl2"));
		Assert.True(two.levelLock.gameObject.activeSelf);
		two.keyButton.GetComponent<OpenBuyPopup>().CloseButton.onClick.Invoke();
		Assert.False(two.buyPopup.gameObject.activeSelf);
		// Three clicks, three clickSounds: key, buy and close.
		Assert.Equal(3, Played("clickSound"));
		ItemData unknown = ElvinStoreAssets.GetItemDataById("elvin_lvl11");
		// An unknown id yields an empty ItemData rather than null.
		Assert.Null(unknown.Id);
		Assert.Null(unknown.Price);
	}

	[Fact]
	public void J5_OptionsAndSound () {
		PlayerPrefs.SetFloat(IdBuilder.Build("MusicVolume"), -80);
		Boot("Main");
		AudioMixer mixer = SoundManager.Instance.master;
		float volume;
		Assert.True(mixer.GetFloat("MusicVolume", out volume) && volume == -80);
		OptionsPanel options = Get<OptionsPanel>("OptionsPanel");
		// isOn means audible: music stored at -80 shows off, while FX shows on. Unticking FX sets
		// -80, and ticking sets 0 and saves 0; the -1 default tells a missing key from that 0.
		Assert.False(options.muteSound.isOn);
		Assert.True(options.muteFX.isOn);
		options.muteFX.isOn = false;
		Assert.True(mixer.GetFloat("FxVolume", out volume) && volume == -80);
		options.muteFX.isOn = true;
		Assert.True(mixer.GetFloat("FxVolume", out volume) && volume == 0);
		Assert.Equal(0, PlayerPrefs.GetFloat(IdBuilder.Build("FxVolume"), -1));

		Get<PanelManager>("PanelManager").OpenOptionsPanel();
		Get<PanelManager>("PanelManager").OpenHelpPanel();
		options.ShowHelp.onClick.Invoke();
		options.showStats.onClick.Invoke();
		options.showCredits.onClick.Invoke();
		options.closeButton.onClick.Invoke();
		Get<HelpPanel>("HelpPanel").closeButton.onClick.Invoke();
		Animator anim = Get<Animator>("PanelManager");
		foreach (string trigger in new[] { "OptionsPanelIn", "HelpPanelIn", "StatsPanelIn", "CreditsPanelIn", "OptionsPanelOut", "HelpPanelOut" })
			Assert.True(anim.GetBool(trigger), trigger);
		// Only the three options buttons send analytics events; opening and closing panels send
		// none.
		Assert.Equal(new[] { "ShowHelpEvent", "ShowStatsEvent", "ShowCreditsEvent" }, GameAnalytics.events);

		List<object> opened = Heard<PanelOpen>(), closed = Heard<PanelClose>();
		CreditsPanel credits = Get<CreditsPanel>("CreditsPanel");
		credits.gameObject.SetActive(true);
		// Enabling credits swaps the menu source to the credits clip and plays it. Disabling swaps
		// it back to menu.
		Assert.Equal("credits", credits.menuSource.clip.name);
		Assert.True(credits.menuSource.isPlaying);
		Engine.Frame();
		credits.closeButton.onClick.Invoke();
		Assert.True(anim.GetBool("CreditsPanelOut"));
		credits.gameObject.SetActive(false);
		Assert.Equal("menu", credits.menuSource.clip.name);
		Assert.Single(opened);
		Assert.Single(closed);
	}

	[Fact]
	public void J6_PushNotifications () {
		Boot("Main");
		GameObject button = Obj("NotificationsButton");
		NotificationsPopUp popUp = Get<NotificationsPopUp>("NotificationsPopUp");
		Assert.False(button.activeSelf);
		List<object> heard = Heard<PushNotificationEvent>();
		OneSignal.Deliver("New levels!");
		Assert.Single(heard);
		Assert.True(button.activeSelf);
		button.GetComponent<Button>().onClick.Invoke();
		Assert.False(button.activeSelf);
		Assert.True(popUp.gameObject.activeSelf);
		Assert.Equal("New levels!", popUp.messageTest.text);
		popUp.confirmButton.onClick.Invoke();
		Assert.Equal(new[] { "market://details?id=com.cyvizo.elvin" }, Application.openedURLs);
		popUp.closeButton.onClick.Invoke();
		Assert.False(popUp.gameObject.activeSelf);
		popUp.gameObject.SetActive(true);
		// The message is consumed, so reopening the popup shows No messages.
		Assert.Equal("No messages", popUp.messageTest.text);
	}

	[Fact]
	public void J7_PlayGames () {
		Assert.False(Social.localUser.authenticated);
		Boot("Main");
		Assert.True(Social.localUser.authenticated);
		Click("LeaderBoardButton");
		Assert.Equal(new[] { "YOUR_LEADERBOARD_ID" }, PlayGamesPlatform.Instance.leaderboardsShown);
		Assert.Equal(new[] { "ShowLeaderBoardEvent" }, GameAnalytics.events);
		SocialCenter center = Get<SocialCenter>("SocialCenter");
		center.AddScoreToLeaderBorad(120);
		Assert.Equal(120, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		center.BadgeAchieved(9);
		center.BadgeAchieved(10);
		// BadgeAchieved(9) reports nothing; only the achievement for 10 is recorded.
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_LEVEL_10" }, PlayGamesPlatform.Instance.progress.Keys);
	}

	[Fact]
	public void J8_MenuNavigation () {
		Boot("Main");
		TapToPlay tap = Get<TapToPlay>("TapToPlay");
		ScrollMenuWithAnimator scroll = Get<ScrollMenuWithAnimator>("ScrollMenu");
		scroll.beginDrag = true;
		tap.OnPointerUp(new PointerEventData());
		// A tap during a drag does not move the menu.
		Assert.Equal(0, scroll.index);
		scroll.beginDrag = false;
		tap.OnPointerUp(new PointerEventData());
		tap.OnPointerUp(new PointerEventData());
		// Two taps after the drag leave index 1, mirrored in the animator's Index.
		Assert.Equal(1, scroll.index);
		Assert.Equal(1, Get<Animator>("ScrollMenu").GetInteger("Index"));
		Get<OpenULR>("OpenULR").OpenURL(" http://elvin.cyvizo.com\n");
		// OpenURL trims the surrounding space and line break before opening.
		Assert.Equal(new[] { "http://elvin.cyvizo.com" }, Application.openedURLs);
		Input.keysDown.Add("escape");
		Engine.Frame();
		Assert.True(Engine.quit);

		Get<LoadLevel>("LoadLevel").Load("Level000");
		Assert.Equal("Level000", Scene);
		Assert.Empty(Engine.exceptions);
		GameObject elvin = Obj("Elvin");
		// Reload restarts the current level at once and destroys the old Elvin.
		LevelLoader.Reload();
		Assert.Equal("Level000", Scene);
		Assert.True(elvin == null);
		LevelLoader.LoadLevel(2);
		Get<LoadLevel>("LoadLevel").Load(4);
		Assert.Equal("Level001", Scene);
	}
}
