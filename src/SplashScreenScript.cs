using UnityEngine;
using System.Collections;

public class SplashScreenScript : MonoBehaviour {



	// Use this for initialization
	void Start () {

		StartCoroutine (LoadMainMenu ());
	}

	/// <summary>
	/// Waits three seconds of scaled time, then starts loading the named level asynchronously.
	/// </summary>
	IEnumerator LoadMainMenu() {

		yield return new WaitForSeconds (3.0f);
		Application.LoadLevelAsync ("Level1_BankRobbery");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
