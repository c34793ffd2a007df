/*
 * Runs a wave defence. At start the first wave is shown and set moving after delay seconds. Update
 * moves to the next wave once every entry of the current wave is destroyed, swapping the gun's
 * bullet prefab and spawning that wave at once. Clearing the last wave schedules level completion,
 * and an Enemy- or Truck-tagged object reaching this trigger schedules failure.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SWS;

[System.Serializable]
public class WaveScript : MonoBehaviour {

	public Array2D_Int_GameObject Waves;
	public int delay;
	public int totalWaves;
	public int EnemiesInWave;
	public int CurrentWave;
	public int CurrentWave_Enemies;
	public bool allKilled;
	public bool GameOver;

	public GameObject FailObj;
	public Text W_Number;

	public GameObject Bullet_Slow;
	public GameObject Bullet_Fast;
	public GameObject Gun;

	// Use this for initialization
	void Start () {
		totalWaves = Waves.TotalWaves.Length;

		CurrentWave = 0;
		Gun.GetComponent<Gun> ().Bullets = Bullet_Fast;
		StartCoroutine (StartWaves ());
	}

	IEnumerator StartWaves () {
		for (int i = 0; i < Waves.TotalWaves [0].Wave.Length; i++) {
			Waves.TotalWaves [0].Wave [i].SetActive (true);
		}

		yield return new WaitForSeconds (delay);
		for (int i = 0; i < Waves.TotalWaves [0].Wave.Length; i++) {
			Waves.TotalWaves [0].Wave [i].GetComponent<splineMove> ().enabled = true;
		}
	}


	// Update is called once per frame
	void Update () {
	

		if (CurrentWave != totalWaves) {
			W_Number.text = (CurrentWave + 1).ToString ();
		}

		if (CurrentWave >= totalWaves) {
			return;
		}

		CurrentWave_Enemies = Waves.TotalWaves [CurrentWave].Wave.Length;

		// A destroyed enemy reads as null, and the loop stops at the first enemy still alive. A
		// wave with no entries leaves allKilled false, so it never advances.
		for(int i = 0; i < CurrentWave_Enemies; i++) {
			if (Waves.TotalWaves [CurrentWave].Wave [i] == null) {
				allKilled = true;
			} else {

				allKilled = false;
				break;
			}
		}

		if (allKilled) {
			CurrentWave++;

			// Example: clearing wave 0 makes CurrentWave 1, which is odd, so slow bullets.
			// Clearing wave 1 makes it 2, which brings fast bullets back.
			if (CurrentWave % 2 == 0) {
				Gun.GetComponent<Gun> ().Bullets = Bullet_Fast;
			}
			if (CurrentWave % 2 == 1) {
				Gun.GetComponent<Gun> ().Bullets = Bullet_Slow;
			}


			// Clearing allKilled here skips the spawn block below, which would index past the last
			// wave. From then on Update returns early, so completion is scheduled only once.
			if (CurrentWave == totalWaves) {
				StartCoroutine (GameComplete ());
				allKilled = false;
			}

			if (allKilled) {
				CurrentWave_Enemies = Waves.TotalWaves [CurrentWave].Wave.Length;
				print ("Outside Truck Loop");
				for (int i = 0; i < CurrentWave_Enemies; i++) {
					print ("Inside Truck Loop");
					// Later waves start moving at once, without the delay the first wave gets.
					Waves.TotalWaves [CurrentWave].Wave [i].SetActive (true);
					Waves.TotalWaves [CurrentWave].Wave [i].GetComponent<splineMove> ().enabled = true;
				}
			}


			allKilled = false;
		}


	}

	void OnTriggerEnter (Collider other) {
		if (other.GetComponent<Collider> ().transform.root.tag == "Enemy") {
			// GameFail sets GameOver, so only the first entry starts the fail sequence.
			if (GameOver == false) {
				StartCoroutine (GameFail ());
			}
		}

		if (other.GetComponent<Collider> ().transform.root.tag == "Truck") {
			if (GameOver == false) {
				StartCoroutine (GameFail ());
			}
		}
	}

	IEnumerator GameFail () {
		GameOver = true;
		// FailObj stays visible for 2 s before the fail screen is called.
		FailObj.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		GameObject.Find ("LevelFail").GetComponent<FailScript> ().FailClick ();

	}

	IEnumerator GameComplete () {
		yield return new WaitForSeconds (2.0f);
		GameObject.Find ("LevelComplete").GetComponent<LevelCompleteScript> ().CompleteCall ();
	}
}
