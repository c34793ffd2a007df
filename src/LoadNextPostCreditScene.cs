using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the credits for a fixed time, then loads the scene after this one in the build order.
/// </summary>
public class LoadNextPostCreditScene : MonoBehaviour {
	public GameObject Loading;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(NextScene());
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	IEnumerator NextScene()
	{
		yield return new WaitForSeconds(18);
		Loading.SetActive(true);
		// The two-second gap keeps the loading screen visible before the load starts.
		yield return new WaitForSeconds(2);
		Application.LoadLevelAsync((Application.loadedLevel+ 1));
	}
}
