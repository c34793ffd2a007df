/*
 * Runs a fixed, timed ending sequence as soon as the object starts: helicopter audio, then a
 * slow-motion stretch, then a switch to the credits camera with rolling credits and the next-scene
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SWS;

public class EndingWaitforAnim : MonoBehaviour
{
	public GameObject EndingRCAnim;
	public GameObject EndingRCAnim2;
	public GameObject EndingCamRC;
	public GameObject RollCredits;
	public GameObject HeliJump;
	public GameObject NextScene;
	public GameObject Loading;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (WaitForIt());
	}
	
	IEnumerator WaitForIt ()
	{
		GameObject.Find ("HeliSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (9.5f);
		Time.timeScale = 0.25f;
		// WaitForSeconds counts scaled time, so this 2-second wait at timeScale 0.25 lasts about 8
		// real seconds.
		yield return new WaitForSeconds (2f);
		Time.timeScale = 1f;
		GameObject.Find ("GP2").GetComponent<AudioSource>().Play();
		GameObject.Find ("HeliSound").GetComponent<AudioSource>().volume = 0.1f;
		GameObject.Find ("HeliSound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (4.5f);
		Time.timeScale = 1f;
		GameObject.Find ("HB").GetComponent<AudioSource>().Stop();
		EndingRCAnim.SetActive (true);
		EndingRCAnim2.SetActive (true);
		EndingRCAnim.GetComponent<splineMove>().enabled = true;
		EndingCamRC.SetActive (true);
		RollCredits.SetActive (true);
		GameObject.Find ("GP").SetActive (false);
		// Enabling FinalAudioDelay runs its Start, which plays that object's audio two seconds
		// later.
		GameObject.Find ("FinalAudio").GetComponent<FinalAudioDelay>().enabled = true;
		NextScene.SetActive (true);
		HeliJump.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
