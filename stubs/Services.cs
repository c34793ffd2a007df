// Stand-ins for the ad, billing and sign-in services, which are not rebuilt: each call only logs what
// was asked. Billing answers unpaid unless a test's own call switches it; sign-in stays signed out.
// Also the namespaces src names in using lines and calls nothing in.
using UnityEngine;

namespace Holoville.HOTween { }

namespace ConsoliGSS { }

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void ShowAd (int placement) { Debug.Log("ConsoliAds.ShowAd " + placement); }
	public void ShowBanner () { Debug.Log("ConsoliAds.ShowBanner"); }
	public void HideBanner () { Debug.Log("ConsoliAds.HideBanner"); }
	public void LogScreen (string screen) { Debug.Log("ConsoliAds.LogScreen " + screen); }
}

/// <summary>The ad-removal flag, kept in PlayerPrefs under its own key.</summary>
public class ConsoliPELDERIXUtills
{
	public static bool areAdsRemoved () { return PlayerPrefs.GetInt("ConsoliAdsRemoved") == 1; }
	public static void removeAds () { PlayerPrefs.SetInt("ConsoliAdsRemoved", 1); }
}

/// <summary>The same flag under the other name the scripts use.</summary>
public class ConsoliGSSUtills : ConsoliPELDERIXUtills { }

public interface IGSSInAppPurchases
{
	void PurchaseSuccessful (string Id);
	void productsPurchaseFailureEvent ();
}

public static class PELDERIXInAppPurchases
{
	static bool paid;

	/// <summary>For a test's own call only: nothing else switches billing to paid.</summary>
	public static void SetPaidForTest (bool value) { paid = value; }

	public static void PurchaseItem (string id, IGSSInAppPurchases listener)
	{
		Debug.Log("PELDERIXInAppPurchases.PurchaseItem " + id + (paid ? " paid" : " unpaid"));
		if (paid) listener.PurchaseSuccessful(id);
		else listener.productsPurchaseFailureEvent();
	}
}

public static class GooglePlayCenterWrapper
{
	public static readonly string leaderboard_most_kills__easy_mode = Configuration.LeaderBoardID;
	public static readonly string leaderboard_most_kills__hard_mode = Configuration.LeaderBoardIDhard;
	public const string achievement_1 = "achievement_1";
	public const string achievement_2 = "achievement_2";
	public const string achievement_3 = "achievement_3";
	public const string achievement_4 = "achievement_4";
	public const string achievement_5 = "achievement_5";

	public static bool isSignedIn ()
	{
		Debug.Log("GooglePlayCenterWrapper.isSignedIn false");
		return false;
	}

	public static void beginSignIn () { Debug.Log("GooglePlayCenterWrapper.beginSignIn"); }
	public static void showLeaderboard (string id) { Debug.Log("GooglePlayCenterWrapper.showLeaderboard " + id); }
	public static void showAcievements () { Debug.Log("GooglePlayCenterWrapper.showAcievements"); }
	public static void SubmitScore (string id, int score) { Debug.Log("GooglePlayCenterWrapper.SubmitScore " + id + " " + score); }
	public static void GetHighScore (string id) { Debug.Log("GooglePlayCenterWrapper.GetHighScore " + id); }
	public static void unlockAchievement (string id) { Debug.Log("GooglePlayCenterWrapper.unlockAchievement " + id); }
}

public class GameCenter { }
