/*
 * Checks the splash screen, main menu, about-us panel and level select screen by calling their
 * button handlers, then reading back object visibility, saved preferences, requested scenes,
 * opened URLs and log lines. Menu and LevelSelect set every field on an inactive script before
 * activating it, so Start sees the full setup after the first Engine.Step. Level buttons start
 * non-interactable, and Unlocked counts how many the script turned on. The purchase tests mark
 * payment as made with SetPaidForTest before pressing the buy buttons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
	static Main_Menu_Script Menu ()
	{
		// Built inactive until every field is set; Remove Ads and the dialogs start hidden so the
		// tests can see which ones Start turns on.
		var menu = Add<Main_Menu_Script>("MainMenu", null, false);
		menu.RemoveAdsButton = Make("RemoveAds", null, false);
		menu.RateDialog = Make("RateDialog", null, false);
		menu.SettingsDialoug = Make("Settings", null, false);
		menu.PlayButton = Make("Play");
		menu.inAppSheetIOS = Make("InAppSheet");
		menu.MM = Make("MM");
		menu.gameObject.SetActive(true);
		return menu;
	}

	static LSS_Script LevelSelect ()
	{
		var lss = Add<LSS_Script>("LSS", null, false);
		// Button counts per mode are 20 career, 5 stealth, 13 assault and 4 one-shot, the most
		// each mode can unlock.
		lss.levels = Buttons(20);
		lss.StealthLevels = Buttons(5);
		lss.AssaultLevels = Buttons(13);
		lss.OneShotLevels = Buttons(4);
		lss.unlock_levels = Make("UnlockAll");
		lss.unlockAllInStealthMode = Make("UnlockAllStealth");
		lss.unlockAllInAssaultMode = Make("UnlockAllAssault");
		lss.unlockAllOneShotMode = Make("UnlockAllOneShot");
		lss.freeModeBG = Make("FreeModeBG");
		lss.LevelSelectionBG = Make("LevelSelectionBG");
		lss.modeSelection = Make("ModeSelection", null, false);
		lss.stealthMode = Make("StealthMode");
		lss.AssaultMode = Make("AssaultMode");
		lss.OneShotMode = Make("OneShotMode");
		lss.Loading = Make("Loading", null, false);
		lss.inAppSheetIOS = Make("InAppSheet");
		lss.gameObject.SetActive(true);
		return lss;
	}

	static GameObject[] Buttons (int count)
	{
		GameObject[] buttons = Many("Button", count);
		// All start locked, so any interactable button was unlocked by the level select script.
		foreach (GameObject b in buttons) b.AddComponent<Button>().interactable = false;
		return buttons;
	}

	static int Unlocked (GameObject[] buttons)
	{
		return buttons.Count(b => b.GetComponent<Button>().interactable);
	}

	static GameObject[] Panels (LSS_Script lss)
	{
		// Fixed order used by the panel asserts: mode selection, level selection, free mode,
		// stealth, assault, one-shot.
		return new[] { lss.modeSelection, lss.LevelSelectionBG, lss.freeModeBG, lss.stealthMode, lss.AssaultMode, lss.OneShotMode };
	}

	[Fact]
	public void SplashAsksForItsLevelAfterThreeSeconds ()
	{
		Add<SplashScreenScript>("Splash");
		// No scene is requested at 2.9 seconds; the request is made by 3.1.
		Engine.Run(2.9f);
		Assert.Null(Application.requestedLevel);
		Engine.Run(0.2f);
		Assert.Equal("Level1_BankRobbery", Application.requestedLevel);
	}

	[Fact]
	public void MainMenuOpensWithRemoveAdsBannerAndSignIn ()
	{
		// Setting the time scale to 0 beforehand shows that the menu restores it to 1 on start.
		Time.timeScale = 0;
		Main_Menu_Script menu = Menu();
		Engine.Step();
		Assert.True(menu.RemoveAdsButton.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Logged("beginSignIn"));
		// The banner request comes between 4.9 and 5.1 seconds after start, and the rate dialog
		// stays closed.
		Engine.Run(4.9f);
		Assert.False(Logged("ShowBanner"));
		Engine.Run(0.2f);
		Assert.True(Logged("ShowBanner"));
		Assert.False(menu.RateDialog.activeSelf);
	}

	[Fact]
	public void RateDialogOpensOnEveryEighthStartUnlessRated ()
	{
		// The start counter is read before it is raised: a stored 7 shows nothing and saves 8, and
		// the next start reads 8 and opens the dialog, hiding Play and Remove Ads.
		PlayerPrefs.SetInt("ShowRateDialog", 7);
		Main_Menu_Script seventh = Menu();
		Engine.Step();
		Assert.False(seventh.RateDialog.activeSelf);
		Assert.Equal(8, PlayerPrefs.GetInt("ShowRateDialog"));
		Main_Menu_Script eighth = Menu();
		Engine.Step();
		Assert.True(eighth.RateDialog.activeSelf);
		Assert.False(eighth.PlayButton.activeSelf);
		Assert.False(eighth.RemoveAdsButton.activeSelf);
		// After rating, a later multiple of 8 no longer opens the dialog.
		eighth.rateUSButton();
		PlayerPrefs.SetInt("ShowRateDialog", 16);
		Main_Menu_Script rated = Menu();
		Engine.Step();
		Assert.False(rated.RateDialog.activeSelf);
	}

	[Fact]
	public void MainMenuButtons ()
	{
		Main_Menu_Script menu = Menu();
		Engine.Step();
		menu.SettingButtonClicked();
		Assert.True(menu.SettingsDialoug.activeSelf);
		menu.CrossButtonSettingDailoug();
		Assert.False(menu.SettingsDialoug.activeSelf);
		menu.RateDialog.SetActive(true);
		menu.PlayButton.SetActive(false);
		// Rating opens the store page, closes the dialog and brings Play and Remove Ads back.
		menu.rateUSButton();
		Assert.Contains("play.google.com/store/apps/details", Application.openedURL);
		Assert.False(menu.RateDialog.activeSelf);
		Assert.True(menu.PlayButton.activeSelf && menu.RemoveAdsButton.activeSelf);
		menu.RateDialog.SetActive(true);
		menu.NotNowButtonClicked();
		Assert.False(menu.RateDialog.activeSelf);
		// Escape on the main menu logs an ad request with argument 2.
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Step();
		Assert.True(Logged("ShowAd 2"));
		// Leaderboard and achievements log nothing in this setup.
		menu.leaderboardfunction();
		menu.achievementsfunction();
		Assert.False(Logged("showLeaderboard") || Logged("showAcievements"));
		// Play requests the level select scene.
		menu.playButton();
		Assert.False(menu.MM.activeSelf);
		Assert.Equal("LSS", Application.requestedLevel);
	}

	[Fact]
	public void RemoveAdsUnpaidClosesTheSheetOnly ()
	{
		Main_Menu_Script menu = Menu();
		Engine.Step();
		// Without payment, the sheet closes while the ads and the button stay.
		menu.RemoveAdsButtonPressed();
		Assert.False(menu.inAppSheetIOS.activeSelf);
		Assert.True(menu.RemoveAdsButton.activeSelf);
		Assert.False(ConsoliPELDERIXUtills.areAdsRemoved());
	}

	[Fact]
	public void RemoveAdsPaidRemovesAdsEverywhere ()
	{
		Main_Menu_Script menu = Menu();
		Engine.Step();
		// Payment is marked as made before the button press.
		PELDERIXInAppPurchases.SetPaidForTest(true);
		menu.RemoveAdsButtonPressed();
		Assert.False(menu.RemoveAdsButton.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
		Assert.True(ConsoliGSSUtills.areAdsRemoved());
		// A freshly started menu reads the saved flag and hides the button as well.
		Assert.False(Menu().RemoveAdsButton.activeSelf);
		PlayerPrefs.SetInt("AdsF", 2);
		PlayerPrefs.SetInt("Ads", 2);
		var fail = Add<FailScript>("LevelFail");
		fail.GP_Controls = Make("Controls");
		fail.FailDialog = Make("FailDialog");
		fail.FailClick();
		var complete = Add<LevelCompleteScript>("LevelComplete");
		complete.GP_Controls = fail.GP_Controls;
		complete.CompleteDialog = fail.FailDialog;
		complete.CompleteCall();
		Make("Controls");
		Add<Canvas>("Canvas");
		Make("Pause").transform.parent = Add<AudioSource>("PauseRoot").transform;
		GameObject.Find("Pause").AddComponent<PauseScript>().PauseButtonClick();
		Engine.Run(6);
		// With both ad counters at 2, the fail, complete and pause handlers each log that ads are
		// removed, three lines in all, and over the 6 seconds only one banner request and no full
		// ad appear.
		Assert.Equal(3, Engine.Log.Count(line => line.Contains("But Ads Removed")));
		Assert.Equal(1, Engine.Log.Count(line => line.Contains("ShowBanner")));
		Assert.False(Logged("ShowAd"));
	}

	[Fact]
	public void AboutUsDialogAndLinks ()
	{
		var about = Add<aboutUsScript>("AboutUs");
		about.aboutUsDialogue = Make("AboutUsDialogue", null, false);
		about.aboutUsButtonClicked();
		Assert.True(Logged("LogScreen about us"));
		Assert.True(about.aboutUsDialogue.activeSelf);
		about.crossButtonClicked();
		Assert.False(about.aboutUsDialogue.activeSelf);
		var urls = new HashSet<string>();
		// Social links use a ButtonClicked handler and game links a Clicked one; the nine calls
		// must open nine distinct URLs.
		foreach (string link in new[] { "facebook", "twitter", "gPlus", "youtube", "more", "game1", "game2", "game3", "game4" })
		{
			about.SendMessage(link + (link.StartsWith("game") ? "Clicked" : "ButtonClicked"));
			urls.Add(Application.openedURL);
		}
		Assert.Equal(9, urls.Count);
	}

	[Fact]
	public void LevelSelectUnlocksFromSavedProgress ()
	{
		// Saved progress of 3, 2 and 4 unlocks that many buttons, while 9 for one-shot is capped
		// at its 4 buttons and saved back as 4.
		PlayerPrefs.SetInt("LevelCompleted", 3);
		PlayerPrefs.SetInt("StealthLevelCompleted", 2);
		PlayerPrefs.SetInt("AssaultLevelCompleted", 4);
		PlayerPrefs.SetInt("OneShotOneKillLevelCompleted", 9);
		LSS_Script lss = LevelSelect();
		Engine.Step();
		Assert.Equal(new[] { 3, 2, 4, 4 }, new[] { lss.levels, lss.StealthLevels, lss.AssaultLevels, lss.OneShotLevels }.Select(Unlocked));
		Assert.Equal(4, PlayerPrefs.GetInt("OneShotOneKillLevelCompleted"));
		// Unlock-all buttons show while modes are incomplete, and only the mode selection panel is
		// open.
		Assert.True(lss.unlock_levels.activeSelf && lss.unlockAllInStealthMode.activeSelf && lss.unlockAllInAssaultMode.activeSelf);
		Assert.Equal(new[] { true, false, false, false, false, false }, Panels(lss).Select(p => p.activeSelf));
		// Values one below each mode's button count (19, 4, 12) already hide the unlock-all
		// buttons.
		PlayerPrefs.SetInt("LevelCompleted", 19);
		PlayerPrefs.SetInt("StealthLevelCompleted", 4);
		PlayerPrefs.SetInt("AssaultLevelCompleted", 12);
		lss = LevelSelect();
		Engine.Step();
		Assert.False(lss.unlock_levels.activeSelf || lss.unlockAllInStealthMode.activeSelf || lss.unlockAllInAssaultMode.activeSelf);
	}

	[Fact]
	public void LevelSelectChoices ()
	{
		LSS_Script lss = LevelSelect();
		Engine.Step();
		// Each mode button shows only its own panel.
		lss.StealthModeButtonPressed();
		Assert.Equal(new[] { false, false, false, true, false, false }, Panels(lss).Select(p => p.activeSelf));
		lss.AssaultModeButtonPressed();
		Assert.Equal(new[] { false, false, false, false, true, false }, Panels(lss).Select(p => p.activeSelf));
		lss.OneShotOneKillModeButtonPressed();
		Assert.Equal(new[] { false, false, false, false, false, true }, Panels(lss).Select(p => p.activeSelf));
		lss.FreeModeButtonPressed();
		Assert.Equal(new[] { false, false, true, false, false, false }, Panels(lss).Select(p => p.activeSelf));
		// Assault mode, set beforehand, is cleared by going back to the main screen and opening
		// level selection.
		arbazstaticclass.assaultmode = true;
		lss.goToMainScreen();
		lss.LevelSelectionButtonPressed();
		Assert.Equal(new[] { false, true, false, false, false, false }, Panels(lss).Select(p => p.activeSelf));
		Assert.False(arbazstaticclass.assaultmode);

		// A stealth card sets the stealth flag, shows Loading and requests the gun selection
		// scene.
		lss.levelCardClickedStealthMode(3);
		Assert.True(SniperGamesConstant.isStealthMode && lss.Loading.activeSelf);
		Assert.Equal("gunSelection", Application.requestedLevel);
		// An assault card clears the other mode flags and saves its number as levelNumber.
		lss.levelCardClickedAssaultMode(5);
		Assert.True(arbazstaticclass.assaultmode && !arbazstaticclass.oneShotOneKillMode && !SniperGamesConstant.isStealthMode);
		Assert.Equal(5, PlayerPrefs.GetInt("levelNumber"));
		// A one-shot card clears assault mode, and its scene request reads gunSelection 1.
		lss.levelCardClickedOneShotMode(2);
		Assert.True(arbazstaticclass.oneShotOneKillMode && !arbazstaticclass.assaultmode);
		Assert.Equal("gunSelection 1", Application.requestedLevel);
		// A career card clears the stealth and one-shot flags and saves 7.
		lss.levelCardClicked(7);
		Assert.False(SniperGamesConstant.isStealthMode || arbazstaticclass.oneShotOneKillMode);
		Assert.Equal(7, PlayerPrefs.GetInt("levelNumber"));

		// The easy-mode top scorer button starts sign-in, and Escape returns to the main menu
		// scene.
		lss.TopScorerInEasyMode();
		Assert.True(Logged("beginSignIn"));
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Step();
		Assert.Equal("MainMenu", Application.requestedLevel);
	}

	[Fact]
	public void UnlockAllUnpaidUnlocksNothing ()
	{
		LSS_Script lss = LevelSelect();
		Engine.Step();
		// Unpaid, the button only closes the sheet: with no saved progress one career level is
		// open and nothing is saved.
		lss.unlock_allButtonPressed();
		Assert.False(lss.inAppSheetIOS.activeSelf);
		Assert.Equal(1, Unlocked(lss.levels));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelCompleted"));
	}

	[Fact]
	public void UnlockAllPaidUnlocksEachMode ()
	{
		LSS_Script lss = LevelSelect();
		Engine.Step();
		// Paid, each of the four buttons unlocks its whole mode, saves the full count and hides
		// itself.
		PELDERIXInAppPurchases.SetPaidForTest(true);
		lss.unlock_allButtonPressed();
		lss.unlock_allInStealthModeButtonPressed();
		lss.unlock_allInAssaultModeButtonPressed();
		lss.unlock_allInOneShotModeButtonPressed();
		Assert.Equal(new[] { 20, 5, 13, 4 }, new[] { lss.levels, lss.StealthLevels, lss.AssaultLevels, lss.OneShotLevels }.Select(Unlocked));
		Assert.Equal(new[] { 20, 5, 13, 4 }, new[] { "LevelCompleted", "StealthLevelCompleted", "AssaultLevelCompleted", "OneShotOneKillLevelCompleted" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.False(lss.unlock_levels.activeSelf || lss.unlockAllInStealthMode.activeSelf || lss.unlockAllInAssaultMode.activeSelf || lss.unlockAllOneShotMode.activeSelf);
	}
}
