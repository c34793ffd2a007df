/*
 * Watches the enemy list each frame and, once every enemy has been destroyed, cancels the trigger
 * boxes' pending ResumeFPS and GameFail coroutines, hides the boxes and runs the sprint sequence,
 * which resumes spline movement at speed 9 and hides the gameplay, gun and scope views.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class AllKillScript : MonoBehaviour {
	public GameObject[] Enemies;
	public GameObject FPS;
	public GameObject FPS_hero;
	public GameObject[] TriggerBoxes;
	public bool allKilled = false;
	/// <summary>
	/// Holds each enemy's destroyed state and must be at least as long as Enemies.
	/// </summary>
	public bool[] AllKilledBoxes;
	public GameObject Scope;
	public GameObject GP_Controls;
	public GameObject skip;
	public GameObject RedLight;
	
	void Start () {

	}
	
	void Update () {


		for (int i = 0; i < Enemies.Length; i++) {

			// A destroyed GameObject compares as false, so a killed enemy sets its flag once and
			// the flag stays set.
			if (!AllKilledBoxes [i] && !Enemies [i]) {
				AllKilledBoxes [i] = true;
			}
		}

		// With an empty Enemies array allKilled keeps its prior value.
		for (int i = 0; i < Enemies.Length; i++) {
			if (AllKilledBoxes [i]) {
				allKilled = true;
			} else {
				allKilled = false;
				break;
			}
		}

		if(allKilled){
			for (int i = 0; i < TriggerBoxes.Length; i++) {
				TriggerBoxes [i].GetComponent<PrisonerTrigger> ().StopCoroutine("ResumeFPS");
				TriggerBoxes [i].GetComponent<PrisonerTrigger> ().StopCoroutine("GameFail");
				TriggerBoxes [i].SetActive(false);
			} 
			StartCoroutine(PrisonerSprint());
			// Once is enough; the coroutine runs on while Update stops.
			enabled = false;
		}
	}

	IEnumerator PrisonerSprint(){
		RedLight.SetActive (true);
		yield return new WaitForSeconds (0f);
		GameObject.Find ("GP").SetActive (false);
		GameObject.Find ("Audios").transform.GetChild (0).GetComponent<AudioSource> ().Play ();
		FPS.GetComponent<SWS.splineMove> ().Resume ();
		FPS.GetComponent<SWS.splineMove> ().ChangeSpeed (9);
		FPS_hero.GetComponent<Animation> () ["walk"].speed = 2;
		FPS_hero.GetComponent<Animation> ().Play ("walk");
		GameObject.Find ("HeadCam").GetComponent<Camera> ().enabled = true;
		// Find only returns active objects, so a view that is already hidden is skipped.
		if (GameObject.Find ("GunView")) {
			GameObject.Find ("GunView").SetActive (false);
		}
		Scope.SetActive (false);
		Scope.GetComponent<Animator> ().enabled = false;
		GP_Controls.SetActive (false);
	}

	public void OnSkip(){
		skip.SetActive (false);
	}
}
