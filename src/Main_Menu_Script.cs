/*
 * Runs the main menu. Awake shows the remove-ads button and schedules a banner five seconds later,
 * unless ads were removed, and resets the time scale. Start bumps a launch counter in PlayerPrefs,
 * shows a rate dialog every eighth launch until the user rates, and begins Google Play sign-in if
 * needed. The remove-ads purchase goes through handlerIAPItem with this object as the callback,
 * and PurchaseSuccessful hides the button and records the removal.
 */
using UnityEngine;


public class Main_Menu_Script : MonoBehaviour,IGSSInAppPurchases
{
	public GameObject RemoveAdsButton;
	public GameObject loadingScreenObject;
	public GameObject RateDialog;
	public GameObject SettingsDialoug;
	public GameObject PlayButton;
	public GameObject inAppSheetIOS;
	public GameObject MM;
	GameCenter gameCenter;
	bool once;
	bool once1;
	bool waitfor_it;

	bool has_completed;
	int count;
	public StoreScript storeScript;


	void Awake () 
	{
		if(!ConsoliPELDERIXUtills.areAdsRemoved()){
			Debug.Log("Consoli Ads, Call Sent for Banner.");
			RemoveAdsButton.SetActive(true);
			// Invoke looks the method up by name, so this string must match showBanner exactly.
			Invoke("showBanner",5);
		}else{
			Debug.Log("Consoli Ads, Call Sent for Banner but Ads Removed.");
		}
		// Time.timeScale persists across scene loads, so it is set back to normal speed here.
		Time.timeScale = 1f;
		count = 0;
	}
	
	void showBanner(){

		ConsoliAds.Instance.ShowBanner();
	}



	public void animation_has_completed(){

	
	}

	void ProcessAuthentication (bool success)
	{
		if (success) {
			Debug.Log ("Authenticated, checking achievements");
			
		} else {
			Debug.Log ("Failed to authenticate");
		}
		
	}
	
	// Use this for initialization
	void Start () 
	{
		
		// The counter defaults to 1 and is saved plus one after the check. The dialog shows when
		// the value read is a multiple of 8 and AlreadyRated is 0, so the first showing comes on
		// the eighth launch, then the sixteenth, and so on.
		int showRateDialog=PlayerPrefs.GetInt("ShowRateDialog",1);
		
		int already_rated=PlayerPrefs.GetInt("AlreadyRated");
		
		if(already_rated==0 && showRateDialog%8==0)
		{
			ShowRateDialog();
		}
		
		
		showRateDialog=showRateDialog+1;
		
		PlayerPrefs.SetInt("ShowRateDialog",showRateDialog);
		
	
		if (!GooglePlayCenterWrapper.isSignedIn ()) {
			GooglePlayCenterWrapper.beginSignIn ();
		}
	
		
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			// Escape calls ShowAd(2) instead of leaving the scene.
			ConsoliAds.Instance.ShowAd (2);
		}

	
		
	}
	
	public void NotNowButtonClicked()
	{
		HideRateDialog();
	}
	
	
	/// <summary>
	/// While the rate dialog is open, the Play and remove-ads buttons are hidden; HideRateDialog
	/// restores them.
	/// </summary>
	void ShowRateDialog()
	{
		HideAll();
		
		RateDialog.SetActive(true);
	}
	void HideRateDialog()
	{
		ShowAll();
		
		RateDialog.SetActive(false);

	}
	void HideAll()
	{
		PlayButton.SetActive(false);
		RemoveAdsButton.SetActive(false);
		
	}
	
	void ShowAll()
	{
		PlayButton.SetActive(true);
		// Remove-ads only reappears if ads have not already been removed.
		if(!ConsoliPELDERIXUtills.areAdsRemoved())
		{
			RemoveAdsButton.SetActive(true);
		}
		else
		{
			RemoveAdsButton.SetActive(false);
		}
	}
	
	
	public void rateUSButton()
	{
		ConsoliAds.Instance.LogScreen ("Display rate dialoug");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelderix.police.sniper.prison.gaurd&hl=en");
		// Setting AlreadyRated to 1 stops Start from ever showing the dialog again.
		PlayerPrefs.SetInt("AlreadyRated", 1);
		HideRateDialog();
	}
	

	/// <summary>
	/// Records the removal both through the utility call and in the "removeads" PlayerPrefs key;
	/// the sheet is hidden for any Id.
	/// </summary>
	public void PurchaseSuccessful (string Id)
	{
		if (Id.Equals ("com.pelderix.police.sniper.prison.gaurd.removeads"))
		{
			
			RemoveAdsButton.SetActive(false);
			
			
			ConsoliPELDERIXUtills.removeAds();
			PlayerPrefs.SetInt("removeads",1);
			
		}
		
		inAppSheetIOS.SetActive (false);
		
	}
	
	
	public void RemoveAdsButtonPressed()
	{
		
		handlerIAPItem ("com.pelderix.police.sniper.prison.gaurd.removeads");

		
		
		
		
	}
	
	public void RestorePurchaseCliked()
	{
	}
	
	public void productsPurchaseFailureEvent()
	{
		
		inAppSheetIOS.SetActive (false);
	}
	
	public void PurchaseCanceled (string sku)
	{
	}

	public void PurchaseCancelled (string sku)
	{

		inAppSheetIOS.SetActive (false);
	}
	public void handlerIAPItem(string id)
	{
		
		
		
		PELDERIXInAppPurchases.PurchaseItem (id, this);

		
	}
	
	public void playButton()
	{
		// Hides MM before loading the level-selection scene synchronously.
		MM.SetActive (false);
		Application.LoadLevel ("LSS");
	}
	
	public void SettingButtonClicked()
	{
		//Open The Setting Dialoug Here//
		
		SettingsDialoug.SetActive(true);
	}
	
	public void CrossButtonSettingDailoug()
	{
		SettingsDialoug.SetActive(false);
	}


	/// <summary>
	/// Does nothing when signed out, unlike the level screen's leaderboard handlers, which start
	/// sign-in.
	/// </summary>
	public void leaderboardfunction()
	{
		if (GooglePlayCenterWrapper.isSignedIn ()) {
			GooglePlayCenterWrapper.showLeaderboard (GooglePlayCenterWrapper.leaderboard_most_kills__easy_mode);
		}
		
	}

	public void achievementsfunction()
	{
		if (GooglePlayCenterWrapper.isSignedIn ()) {
			GooglePlayCenterWrapper.showAcievements ();
		}
		
	}

	
}
