/*
 * Drives the level-selection screen. On Start it reads each mode's saved progress count from
 * PlayerPrefs, enables that many level buttons in the matching array, hides an unlock-all offer
 * once progress passes that mode's threshold, and opens on the mode-selection panel. The mode
 * buttons switch which panel is visible. Level card handlers store the chosen index under
 * "levelNumber", set static mode flags and load a gun-selection scene. The unlock-all buttons
 * start a purchase with this object as the callback, and PurchaseSuccessful raises the stored
 * progress for the matching product and enables its buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class LSS_Script : MonoBehaviour,IGSSInAppPurchases
{

	public GameObject unlock_levels;
	public GameObject select_level;
	public GameObject unlockAllInStealthMode;
	public GameObject unlockAllInAssaultMode;
	public GameObject unlockAllOneShotMode;
	public GameObject freeModeBG;
	public GameObject LevelSelectionBG;
	public GameObject modeSelection;
	public GameObject stealthMode;
	public GameObject AssaultMode;
	public GameObject OneShotMode;

	public bool Ep2_Once;

	public ScrollRect scroll;
	public RectTransform target;
	RectTransform targetTransform;
	public GameObject[] levels;
	public GameObject[] StealthLevels;
	public GameObject[] AssaultLevels;
	public GameObject[] OneShotLevels;
	public GameObject Loading;
	public GameObject inAppSheetIOS;
	int levelsCompleted;
	int count;
	int countEp2;
	GameCenter gameCenter;

	public StoreScript storeScript;

	float targetH = -5.999966f;
	void Start ()
	{
		count = 0;
		// The default of 1 keeps the first level playable on a fresh install; a count of N enables
		// buttons 0 through N-1.
		levelsCompleted = PlayerPrefs.GetInt ("LevelCompleted", 1);
		for (int i = 0; i<levelsCompleted; i++) {
			levels [i].GetComponent<Button> ().interactable = true;
		}
		// This read has no default, so a missing key reads as 0 and the offer stays visible; a
		// count of 19 or more hides the free-mode unlock offer.
		if (PlayerPrefs.GetInt ("LevelCompleted") >= 19) {
			unlock_levels.SetActive (false);
		}
		int stealthModeLevelsCompleted=PlayerPrefs.GetInt("StealthLevelCompleted", 1);
		int assaultModeLevelsCompleted=PlayerPrefs.GetInt("AssaultLevelCompleted", 1);
		int oneShotModeLevelsCompleted=PlayerPrefs.GetInt("OneShotOneKillLevelCompleted", 1);
		// One-shot progress is clamped to 4 and written back, e.g. a stored 6 becomes 4, so the
		// loop below enables OneShotLevels 0 to 3.
		if (oneShotModeLevelsCompleted > 4) {
			PlayerPrefs.SetInt("OneShotOneKillLevelCompleted", 4);
			oneShotModeLevelsCompleted=PlayerPrefs.GetInt("OneShotOneKillLevelCompleted", 1);
		}
		Debug.Log ("OneShot = "+ oneShotModeLevelsCompleted);
		// Stealth buttons are enabled only when the array holds at least as many entries as the
		// count, e.g. a count of 5 needs a length of 5 or more; otherwise none are enabled.
		if(StealthLevels.Length>stealthModeLevelsCompleted-1)
			{
			for (int i = 0; i<stealthModeLevelsCompleted; i++) {
				StealthLevels [i].GetComponent<Button> ().interactable = true;
			}
		}
		// The stealth offer hides at 4 or more, while the assault offer below hides only above 11.
		if (stealthModeLevelsCompleted >= 4) {
			unlockAllInStealthMode.SetActive (false);
		}
		for (int i = 0; i<assaultModeLevelsCompleted; i++) {
			AssaultLevels [i].GetComponent<Button> ().interactable = true;
		}
		if (assaultModeLevelsCompleted > 11) {
			unlockAllInAssaultMode.SetActive (false);
		}
		for (int i = 0; i<oneShotModeLevelsCompleted; i++) {
			OneShotLevels [i].GetComponent<Button> ().interactable = true;
		}
		// The screen always opens on mode selection, whatever progress was saved.
		goToMainScreen();
	}
	/// <summary>
	/// Only logs the sign-in result.
	/// </summary>
	void ProcessAuthentication (bool success)
	{
		if (success) {
			Debug.Log ("Authenticated, checking achievements");

		} else {
			Debug.Log ("Failed to authenticate");
		}

	}
	/// <summary>
	/// Each panel method activates its own panel and deactivates the others, so one view shows at a
	/// time.
	/// </summary>
	public void goToMainScreen()
	{
		modeSelection.SetActive(true);
		LevelSelectionBG.SetActive(false);
		freeModeBG.SetActive(false);
		stealthMode.SetActive(false);
		AssaultMode.SetActive(false);
		OneShotMode.SetActive(false);
	}

	public void FreeModeButtonPressed()
	{
		// Clears the static assault flag so a later free-mode level load does not run as assault.
		arbazstaticclass.assaultmode=false;
		ConsoliAds.Instance.LogScreen ("FreeMode button Click");
		freeModeBG.SetActive(true);
		LevelSelectionBG.SetActive(false);
		modeSelection.SetActive(false);
		stealthMode.SetActive(false);
		AssaultMode.SetActive(false);
		OneShotMode.SetActive(false);
	}
	public void StealthModeButtonPressed()
	{
		ConsoliAds.Instance.LogScreen ("StealthMode button Click");
		arbazstaticclass.assaultmode=false;
		freeModeBG.SetActive(false);
		LevelSelectionBG.SetActive(false);
		modeSelection.SetActive(false);
		AssaultMode.SetActive(false);
		stealthMode.SetActive(true);
		OneShotMode.SetActive(false);
	}

	/// <summary>
	/// Leaves arbazstaticclass.assaultmode untouched; the flag is set when an assault level card is
	/// clicked.
	/// </summary>
	public void AssaultModeButtonPressed()
	{
		ConsoliAds.Instance.LogScreen ("AssaultMode button Click");
		freeModeBG.SetActive(false);
		LevelSelectionBG.SetActive(false);
		modeSelection.SetActive(false);
		stealthMode.SetActive(false);
		AssaultMode.SetActive(true);
		OneShotMode.SetActive(false);
	}
	public void OneShotOneKillModeButtonPressed()
	{
		ConsoliAds.Instance.LogScreen ("OneShotOneKill  Mode button Click");
		freeModeBG.SetActive(false);
		LevelSelectionBG.SetActive(false);
		modeSelection.SetActive(false);
		stealthMode.SetActive(false);
		AssaultMode.SetActive(false);
		OneShotMode.SetActive(true);
	}

	public void LevelSelectionButtonPressed()
	{
		ConsoliAds.Instance.LogScreen ("Career  Mode button Click");
		arbazstaticclass.assaultmode=false;
		freeModeBG.SetActive(false);
		modeSelection.SetActive(false);
		LevelSelectionBG.SetActive(true);
		stealthMode.SetActive(false);
		OneShotMode.SetActive(false);
	}

	void Update () {
		//Code for OnKeyDown
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backButton();
		}
	}

	/// <summary>
	/// Purchase callback. When Id matches a product string, it writes a fixed progress count (20,
	/// 5, 13 or 4). Each count clears the hide threshold that Start checks, so the offer stays
	/// hidden on later visits, and that many buttons are enabled now. levelsCompleted is reused as
	/// a scratch count in every branch, so after a stealth purchase it holds 5.
	/// </summary>
	public void PurchaseSuccessful (string Id)
	{
			
		if (Id.Equals ("com.pelderix.police.sniper.prison.gaurd.unlockalllevels")) {
			
			ConsoliAds.Instance.LogScreen("In App For unlock all levels");
			unlock_levels.SetActive (false);
			PlayerPrefs.SetInt ("LevelCompleted", 20);
			levelsCompleted = PlayerPrefs.GetInt ("LevelCompleted");
			for (int i = 0; i<levelsCompleted; i++) {
				levels [i].GetComponent<Button> ().interactable = true;
			}
			unlock_levels.SetActive(false);
		}
		if (Id.Equals ("com.pelderix.police.sniper.prison.gaurd.unlockalllevelsStealth")) {
			
			ConsoliAds.Instance.LogScreen("In App For unlock all levels Stealth Mode");
			unlockAllInStealthMode.SetActive (false);
			PlayerPrefs.SetInt ("StealthLevelCompleted", 5);
			levelsCompleted = PlayerPrefs.GetInt ("StealthLevelCompleted");
			for (int i = 0; i<levelsCompleted; i++) {
				StealthLevels [i].GetComponent<Button> ().interactable = true;
			}
		}
		if (Id.Equals ("com.pelderix.police.sniper.prison.gaurd.unlockalllevelsassault")) {
			
			ConsoliAds.Instance.LogScreen("In App For unlock all levels assault Mode");
			unlockAllInAssaultMode.SetActive (false);
			PlayerPrefs.SetInt ("AssaultLevelCompleted", 13);
			levelsCompleted = PlayerPrefs.GetInt ("AssaultLevelCompleted");
			for (int i = 0; i<levelsCompleted; i++) {
				AssaultLevels [i].GetComponent<Button> ().interactable = true;
			}
		}
		if (Id.Equals ("com.pelderix.police.sniper.prison.gaurd.unlockalllevelsoneshot")) {
			
			ConsoliAds.Instance.LogScreen("In App For unlock all levels One Shot Mode");
			unlockAllOneShotMode.SetActive (false);
			PlayerPrefs.SetInt ("OneShotOneKillLevelCompleted", 4);
			levelsCompleted = PlayerPrefs.GetInt ("OneShotOneKillLevelCompleted");
			for (int i = 0; i<levelsCompleted; i++) {
				OneShotLevels [i].GetComponent<Button> ().interactable = true;
			}
		}
			// The purchase sheet is hidden for any Id, matched or not.
			inAppSheetIOS.SetActive (false);
	}
	
	
	public void unlock_allButtonPressed()
	{
		handlerIAPItem ("com.pelderix.police.sniper.prison.gaurd.unlockalllevels");


	}
	public void unlock_allInStealthModeButtonPressed()
	{
		handlerIAPItem("com.pelderix.police.sniper.prison.gaurd.unlockalllevelsStealth");
		
		
	}
	public void unlock_allInAssaultModeButtonPressed()
	{
		handlerIAPItem("com.pelderix.police.sniper.prison.gaurd.unlockalllevelsassault");
		
		
	}
	public void unlock_allInOneShotModeButtonPressed()
	{
		handlerIAPItem("com.pelderix.police.sniper.prison.gaurd.unlockalllevelsoneshot");
		
		
	}
	public void RestorePurchaseCliked()
	{
	}
	/// <summary>
	/// Every unlock button goes through here, passing this object, which implements the purchase
	/// callback interface.
	/// </summary>
	public void handlerIAPItem(string id)
	{
		
		PELDERIXInAppPurchases.PurchaseItem (id, this);
	}
	
	/// <summary>
	/// Shows the leaderboard when signed in; otherwise it only starts sign-in, and the user must
	/// tap again.
	/// </summary>
	public void TopScorerInEasyMode()
	{
		if (GooglePlayCenterWrapper.isSignedIn ()) {
			GooglePlayCenterWrapper.showLeaderboard (GooglePlayCenterWrapper.leaderboard_most_kills__easy_mode);
		} else {
			GooglePlayCenterWrapper.beginSignIn();
		}
	}
	public void TopScorerInHardMode()
	{
		if (GooglePlayCenterWrapper.isSignedIn ()) {
			GooglePlayCenterWrapper.showLeaderboard (GooglePlayCenterWrapper.leaderboard_most_kills__hard_mode);
		} else {
			GooglePlayCenterWrapper.beginSignIn();
		}
	}
	public void TopScorerInAssualtMode()
	{
		if (GooglePlayCenterWrapper.isSignedIn ()) {
			// Uses the Configuration identifier, where the two handlers above use wrapper
			// constants.
			GooglePlayCenterWrapper.showLeaderboard (Configuration.LeaderBoardAssaultMode);
		} else {
			GooglePlayCenterWrapper.beginSignIn();
		}
	}

	/// <summary>
	/// Stores the chosen index for the next scene and clears the stealth and one-shot flags; the
	/// assault flag keeps whatever the mode button left.
	/// </summary>
	public void levelCardClicked(int index)
	{
		Loading.SetActive (true);
		PlayerPrefs.SetInt ("levelNumber", index);
		SniperGamesConstant.isStealthMode = false;
		arbazstaticclass.oneShotOneKillMode = false;

		Application.LoadLevel ("gunSelection");
	}
	public void levelCardClickedStealthMode(int index)
	{
		Loading.SetActive (true);
		PlayerPrefs.SetInt ("levelNumber", index);
		SniperGamesConstant.isStealthMode = true;
		arbazstaticclass.oneShotOneKillMode = false;

		Application.LoadLevel ("gunSelection");
	}
	/// <summary>
	/// Assault and one-shot cards set all three mode flags and load "gunSelection 1"
	/// asynchronously, unlike the free and stealth cards, which load "gunSelection" synchronously.
	/// </summary>
	public void levelCardClickedAssaultMode(int index)
	{
		Loading.SetActive (true);
		PlayerPrefs.SetInt ("levelNumber", index);
		arbazstaticclass.assaultmode = true;
		arbazstaticclass.oneShotOneKillMode = false;
		SniperGamesConstant.isStealthMode = false;
		Application.LoadLevelAsync ("gunSelection 1");
	}

	public void levelCardClickedOneShotMode(int index)
	{
		Loading.SetActive (true);
		PlayerPrefs.SetInt ("levelNumber", index);
		arbazstaticclass.oneShotOneKillMode = true;
		arbazstaticclass.assaultmode = false;
		SniperGamesConstant.isStealthMode = false;

		Application.LoadLevelAsync ("gunSelection 1");
	}

	public void productsPurchaseFailureEvent ()
	{
		inAppSheetIOS.SetActive (false);
	}
	
	/// <summary>
	/// Only the PurchaseCancelled spelling below hides the sheet; this one does nothing.
	/// </summary>
	public void PurchaseCanceled (string sku)
	{
	}

	public void PurchaseCancelled (string sku)
	{
		inAppSheetIOS.SetActive (false);
	}

	/// <summary>
	/// Returns to the main menu asynchronously; also called on Escape from Update.
	/// </summary>
	public void backButton()
	{
		Application.LoadLevelAsync("MainMenu");
	}


}
