/*
 * Decides how the one-shot levels fail. It works from the stored level number and the hp in each
 * target's DamageManager. firstFire checks the result of the opening shot, and Update watches the
 * carrier and the hostage on level 1. Each failure sets a message, and FailScript.FailClick opens
 * the fail screen two seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class isEnemyDied : MonoBehaviour {

	public NewAllKill allKillHandler;
	public GameObject enemyCarringHostage;
	public GameObject hostage;
	public List<GameObject> colliderz;
	public bool isCollidersOff;
	public FailScript failScriptHandler;
	public UnityEngine.UI.Text gameFailText;
	public GameObject[] policeOfficers;

	private bool onceEnemy;
	private bool onceHostage;

	private int currentLevel;
	private bool isGameFail;

	// Use this for initialization
	void Awake () {
	
		currentLevel = PlayerPrefs.GetInt ("levelNumber", 1);
	}
	
	public void firstFire()
	{
		// The check runs 0.3 seconds after the shot, not in the same frame as the shot.
		Invoke ("checkIfNotHitAnyOne", 0.3f);
	}

	void checkIfNotHitAnyOne()
	{
		// On level 1 the shot is wasted only if the carrier and the hostage both still have hp
		// above zero.
		if (currentLevel == 1 && enemyCarringHostage != null && enemyCarringHostage.GetComponent<DamageManager>().hp > 0
		    && hostage != null && hostage.GetComponent<DamageManager>().hp > 0) {

			Debug.Log ("Game Fail 1 Shot Wasted!!!");
			Invoke ("gameFail", 2f);
		} else if (currentLevel == 2 && enemyCarringHostage != null && enemyCarringHostage.GetComponent<DamageManager>().hp > 0) {

			// On level 2, with the carrier still alive, all five officers alive means a wasted
			// shot. Any officer missing or dead means an officer was hit. policeOfficers needs at
			// least five entries.
			if (policeOfficers [0] != null && policeOfficers [0].GetComponent<DamageManager> ().hp > 0 && policeOfficers [1] != null && policeOfficers [1].GetComponent<DamageManager> ().hp > 0
			   && policeOfficers [2] != null && policeOfficers [2].GetComponent<DamageManager> ().hp > 0 && policeOfficers [3] != null && policeOfficers [3].GetComponent<DamageManager> ().hp > 0
			   && policeOfficers [4] != null && policeOfficers [4].GetComponent<DamageManager> ().hp > 0) {

				Debug.Log ("Game Fail 1 Shot Wasted!!!");
				Invoke ("gameFail", 2f);
			} else {
				Debug.Log("Game Fail Police Man Died");

				Invoke("gameFailPoliceMan",2f);
			}

		}
		if (currentLevel == 3 && enemyCarringHostage != null && enemyCarringHostage.GetComponent<DamageManager>().hp > 0) {

			Debug.Log ("Game Fail 1 Shot Wasted!!!");
			Invoke ("gameFail", 2f);
		}
		// isGameFail is set by gameFailBombBlast, so a bomb blast on level 4 does not also count
		// as a wasted shot.
		if (currentLevel == 4 && !isGameFail && enemyCarringHostage != null && enemyCarringHostage.GetComponent<DamageManager>().hp > 0) {

			Debug.Log ("Game Fail 1 Shot Wasted!!!");
			Invoke ("gameFail", 2f);
		}

	}

	void gameFail()
	{
		gameFailText.text = "You were supposed to Kill the culprit with one shot only!";

		failScriptHandler.FailClick ();

	}

	void gameFailPoliceMan()
	{
		gameFailText.text = "You have Killed Your Fellow Officer!!";
		
		failScriptHandler.FailClick ();
	}

	void turnOffColliders()
	{
		foreach( GameObject collider in colliderz)
		{
			collider.SetActive(false);	
		}
		
	}

	// Update is called once per frame
	void Update () {

		// onceEnemy and onceHostage make each death count once. Both branches share
		// isCollidersOff, so only the first death switches off the colliders. If the carrier dies
		// first, a later hostage death schedules no fail.
		if (currentLevel == 1 && enemyCarringHostage != null && enemyCarringHostage.GetComponent<DamageManager>().hp <= 0 && !onceEnemy) {
			onceEnemy = true;
			Debug.Log ("Enemy Died");
			if(!isCollidersOff)
			{
				turnOffColliders();
				isCollidersOff =true;
				hostage.GetComponent<Animation>().Play("Hostage_Scared");
			}
		}

		if (currentLevel == 1 && hostage != null && hostage.GetComponent<DamageManager>().hp <= 0 && !onceHostage) {
			onceHostage = true;
			Debug.Log ("Hostage Died");
			
			if(!isCollidersOff)
			{
				turnOffColliders();
				isCollidersOff =true;
				enemyCarringHostage.GetComponent<Animation>().Play("Hostage_Shot");
				Invoke("gameFailHostageKill",2f);
			}
		}
	}

	void gameFailHostageKill()
	{
		gameFailText.text = "You Have Killed a Police Officer";
		
		failScriptHandler.FailClick ();
	}


	public void gameFailBombBlast()
	{
		// The flag is set before the delay so that a pending level 4 check is skipped.
		isGameFail = true;
		enemyCarringHostage.SetActive (false);
		Invoke ("gameFailBBlast", 2f);
	}

	void gameFailBBlast()
	{
		gameFailText.text = "You were supposed to take a headshot! Bomb has been Blasted!!";
		
		failScriptHandler.FailClick ();
	}
}
