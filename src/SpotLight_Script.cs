/*
 * Fails the level when a collider tagged Player enters this trigger. Entered lets only the first
 * entry act: it calls Forward_2 and Backward_2 on FPS_Controller, hides Controls, drops time scale
 * to 0.33 and starts ShowFail. ShowFail may switch to the camera on TPC, then shows Obj and calls
 * the fail screen.
 */
using UnityEngine;
using System.Collections;

public class SpotLight_Script : MonoBehaviour {

	public bool Entered;

	public GameObject Obj;
	public GameObject Controls;
	public GameObject FPS;
	public bool isCamOn;
	public GameObject CaughtFailDialog;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other) {
		if (other.GetComponent<Collider> ().tag == "Player") {
			if (Entered == false) {
				Entered = true;
				FPS.GetComponent<FPS_Controller> ().Forward_2 ();
				FPS.GetComponent<FPS_Controller> ().Backward_2 ();
				Controls.SetActive (false);
				Time.timeScale = 0.33f;
				StartCoroutine(ShowFail());
			}
		}
	}

	IEnumerator ShowFail () {
		if (isCamOn == true) {
			GameObject.Find ("TPC").GetComponent<Camera> ().enabled = true;
			GameObject.Find ("GunView").SetActive (false);
			FPS.GetComponent<SWS.splineMove>().Stop();
		}
		// These waits use scaled time, so at a time scale of 0.33 they last about 2.1 s and 3 s of
		// real time.
		yield return new WaitForSeconds (0.7f);
		Obj.SetActive (true);
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("LevelFail").GetComponent<FailScript> ().FailClick ();
	}



}
