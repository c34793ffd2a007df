/*
 * A lazily created singleton. The first sharedInstance call sets three saved flags to 0 and saves
 * them.
 */
using UnityEngine;

public class UserPrefs
{
	static UserPrefs _instance;

	public static UserPrefs sharedInstance()
	{
		if (_instance == null) {		
			_instance = new UserPrefs ();		
			setPreferences ();
		}
		return _instance;
	}

	private static void setPreferences(){
		PlayerPrefs.SetInt ("ad_flag", 0);
		PlayerPrefs.SetInt ("showChartboost", 0); 

		PlayerPrefs.SetInt ("rateus", 0);
		PlayerPrefs.Save ();
	}
}
