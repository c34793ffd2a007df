/*
 * Checks the two tower guards every frame. Once both are destroyed, it reveals the ground-guard
 * check and both arrows, then disables itself. If Ground1_Arrow is destroyed while a guard
 * remains, GameOver latches and the fail dialog shows for 3 s before the fail screen.
 */
using UnityEngine;
using System.Collections;

public class TG1CheckScript : MonoBehaviour {

	public GameObject TG1;
	public GameObject TG2;

	public GameObject Ground1_Arrow;
	public GameObject Ground2_Arrow;
	public GameObject TowerGuardFailD;
	public bool GameOver;

	public GameObject DownGuardsCheck;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if (TG1 == null && TG2 == null) {
			DownGuardsCheck.SetActive (true);
			Ground1_Arrow.SetActive (true);
			Ground2_Arrow.SetActive (true);
			gameObject.SetActive (false);
		} else if(Ground1_Arrow == null && GameOver == false) {
			GameOver = true;
			StartCoroutine (GameOverCall ());
		}
	}

	IEnumerator GameOverCall () {
		TowerGuardFailD.SetActive (true);
		yield return new WaitForSeconds (3.0f);
		GameObject.Find ("LevelFail").GetComponent<FailScript> ().FailClick ();
	}
}
