/*
 * Runs the level intro. Start waits CamLength plus one second, then shows the objective panel Obj
 * and has gp fill in its text. Obj_Ok hides the panel, cancels a reveal that is still pending,
 * wakes the enemies that fit the current mode and saved level, refills health and deactivates this
 * object. The mode comes from static flags on arbazstaticclass and SniperGamesConstant. The level
 * comes from the saved levelNumber key, which reads as 1 when it is unset.
 */
using UnityEngine;
using SWS;
using UnityEngine.UI;

public class StartCamScript : MonoBehaviour {

	public GameObject[] Humans;
	public GameObject[] HumansAssualt;
	public GameObject[] lights;

	public GameObject Player;
	public GameObject Controls;
	public GameObject Obj;
	public float Delay;
	public float CamLength;

	public bool isHealth;
	public Image HealthBar;
	public bool isHealthReset;


	public GamePlayScript gp;


	// Use this for initialization
	void Start () {
		// Example: with CamLength 4 the objective appears 5 s after start, unless Obj_Ok cancels
		// it first.
		Invoke ("DelayWait", CamLength + 1.0f);
	}


	public void DelayWait () {
		Debug.Log ("  in delay wait  ");
		Obj.SetActive (true);
		gp.setObjectiveText ();
		CancelInvoke ("DelayWait");
	}


	/// <summary>
	/// One-shot mode overrides everything else, and only level 4 does any work in it. Otherwise the
	/// stealth or non-stealth handling of Humans runs first, and then, independently, the assault
	/// block for HumansAssualt.
	/// </summary>
	public void ActivateEnemies () {

		if (arbazstaticclass.oneShotOneKillMode == true) {
			int levelNumber = PlayerPrefs.GetInt ("levelNumber", 1);
			Debug.Log ("Level = " + levelNumber);
			if (levelNumber == 4) {
				GameObject.Find ("prisoner_T_01_Bomber").GetComponent<SWS.splineMove>().StartMove();
				GameObject.Find("Barrels").SetActive(false);
			}
		} else {
			if (SniperGamesConstant.isStealthMode == false) {
				if (arbazstaticclass.assaultmode == false) {
					int levelNumber = PlayerPrefs.GetInt ("levelNumber", 1);
					// In non-stealth, non-assault play, level 2 starts nothing here and level 7
					// skips the movement loop and the lights. Every other level puts all Humans on
					// their paths.
					if (levelNumber != 2) {
						if (levelNumber != 7) {
							for (int i = 0; i < Humans.Length; i++) {
								Humans [i].GetComponent<splineMove> ().enabled = true;

								// On these levels the Animation component is turned off, and an
								// Animator takes over when one is present. Without an Animator,
								// the Animation is re-enabled to play run.
								if (levelNumber == 4 || levelNumber == 8 || levelNumber == 13 || levelNumber == 14 || levelNumber == 16 || levelNumber == 17 || levelNumber == 18) {
									Humans [i].GetComponent<Animation> ().enabled = false;

									if (Humans [i].GetComponent<Animator> () != null) {

										Humans [i].GetComponent<Animator> ().enabled = true;
									} else {
									
										Humans [i].GetComponent<Animation> ().enabled = true;
										Humans [i].GetComponent<Animation> ().Play ("run");

									}

								}


							}
							for (int j = 0; j < lights.Length; j++) {
								lights [j].SetActive (true);
							}
						}
						// Levels 3, 4 and 8 set path delays five seconds after movement starts,
						// through the setDelay methods below.
						if (levelNumber == 3) {
							Invoke ("setDelay", 5.0f);
						}
						if (levelNumber == 4) {
							Invoke ("setDelay4", 5.0f);
						}

						if (levelNumber == 8) {
							Invoke ("setDelay8", 5.0f);
						}
					}
				}
			} else {
				// In stealth play every Human moves, and levels 4 and 5 also play the Sneak clip.
				int levelNumber = PlayerPrefs.GetInt ("levelNumber", 1);
				for (int i = 0; i < Humans.Length; i++) {
					Humans [i].GetComponent<splineMove> ().enabled = true;

					if (levelNumber == 4 || levelNumber == 5) {
						Humans [i].GetComponent<Animation> ().Play ("Sneak");
					}
				}
			}




			if (arbazstaticclass.assaultmode == true) {
				int levelNumber = PlayerPrefs.GetInt ("levelNumber", 1);
				// Levels outside this list get path movement plus any navenemyfire or navtest
				// components. Levels in the list get only those components, so their enemies stay
				// off their paths.
				if (levelNumber != 3 && levelNumber != 5 && levelNumber != 6 && levelNumber != 7 && levelNumber != 8 && levelNumber != 9 && levelNumber != 11 && levelNumber != 12) {

					for (int i = 0; i < HumansAssualt.Length; i++) {
						HumansAssualt [i].GetComponent<splineMove> ().enabled = true;
						if (HumansAssualt [i].GetComponent<navenemyfire> () != null) {
							HumansAssualt [i].GetComponent<navenemyfire> ().enabled = true;
						}

						if (HumansAssualt [i].GetComponent<navtest> () != null) {
							HumansAssualt [i].GetComponent<navtest> ().enabled = true;
						}

					}

				} else {
					if (levelNumber == 7 || levelNumber == 8 || levelNumber == 6 || levelNumber == 3 || levelNumber == 5 || levelNumber == 11 || levelNumber == 12) {
					
						for (int i = 0; i < HumansAssualt.Length; i++) {

							print("DingDong");
							if (HumansAssualt [i].GetComponent<navenemyfire> () != null) {
								HumansAssualt [i].GetComponent<navenemyfire> ().enabled = true;

							}

							if (HumansAssualt [i].GetComponent<navtest> () != null) {
								HumansAssualt [i].GetComponent<navtest> ().enabled = true;
							}

						}

					}
				}

				if (levelNumber == 9) {
					for (int i = 0; i < HumansAssualt.Length; i++) {
						HumansAssualt [i].GetComponent<navtest> ().enabled = true;
					}

				}


				// Example: level 13 is not in the list above, so its splineMove was enabled there.
				// This turns it off again and leaves navtest in charge.
				if (levelNumber == 10 || levelNumber == 13) {

					for (int i = 0; i < HumansAssualt.Length; i++) {
						HumansAssualt [i].GetComponent<navtest> ().enabled = true;

						HumansAssualt [i].GetComponent<splineMove> ().enabled = false;

					}

				}
			}


		}
		// This runs in every mode, so the player and the controls always appear once Obj_Ok is
		// called.
		Player.SetActive (true);
		Controls.SetActive (true);
	}

	/// <summary>
	/// The Humans indexes are fixed, so each level's array must hold at least those entries.
	/// </summary>
	void setDelay () {
		Humans [1].GetComponent<splineMove> ().SetDelay (2, 4.0f);
		Humans [1].GetComponent<splineMove> ().SetDelay (4, 2.0f);
	}
	void setDelay4 () {
		Humans [1].GetComponent<splineMove> ().SetDelay (3, 4.0f);
		Humans [0].GetComponent<splineMove> ().SetDelay (3, 2.0f);
	}

	/// <summary>
	/// Needs at least six Humans, because index 5 is used. Humans[4] gets a single 11 s delay at
	/// index 0.
	/// </summary>
	void setDelay8 () {
		Humans [2].GetComponent<splineMove> ().SetDelay (1, 4.0f);
		Humans [2].GetComponent<splineMove> ().SetDelay (2, 4.0f);
		Humans [2].GetComponent<splineMove> ().SetDelay (5, 4.0f);

		Humans [3].GetComponent<splineMove> ().SetDelay (1, 4.0f);
		Humans [3].GetComponent<splineMove> ().SetDelay (2, 4.0f);
		Humans [3].GetComponent<splineMove> ().SetDelay (5, 4.0f);

		Humans [5].GetComponent<splineMove> ().SetDelay (1, 4.0f);
		Humans [5].GetComponent<splineMove> ().SetDelay (2, 4.0f);
		Humans [5].GetComponent<splineMove> ().SetDelay (5, 4.0f);

		Humans [4].GetComponent<splineMove> ().SetDelay (0, 11.0f);

	}

	/// <summary>
	/// Destroyed or unassigned entries are skipped, but i must still be within Humans.
	/// </summary>
	public void stopPrsonAndPlayHostageFreeAnim(int i)
	{
		if (Humans [i] != null) {
			Humans [i].GetComponent<Animation> ().Play ("hostage_free");
			Humans [i].GetComponent<splineMove> ().Stop ();
		}
	}

	/// <summary>
	/// Stops every remaining Human. Levels 9 and 15 play hostage_free, and all other levels play
	/// Crowd_B.
	/// </summary>
	public void stopPolice()
	{
		int levelNumber = PlayerPrefs.GetInt ("levelNumber", 1);
		for (int i = 0; i < Humans.Length; i++) {
			if (Humans [i] != null) 
			{
				Humans [i].GetComponent<splineMove> ().Stop ();
				
				if(levelNumber == 9 || levelNumber == 15)
				{
					Humans [i].GetComponent<Animation> ().Play ("hostage_free");
				}else{
					print ("in cam script ");
					Humans [i].GetComponent<Animation> ().Play ("Crowd_B");
					}
			}
		}

	}



	public void Obj_Ok () {
		Obj.SetActive (false);
		StopAllCoroutines ();
		CancelInvoke ("DelayWait");
		ActivateEnemies ();

		// Either flag refills health to full; one check runs before this object is deactivated and
		// the other after.
		if (isHealth == true) {
			HealthBar.fillAmount = 1.0f;
		}
		gameObject.SetActive (false);

		if (isHealthReset == true) {
			HealthBar.fillAmount = 1.0f;
		}

	}
}
