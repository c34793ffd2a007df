/*
 * When an object whose root is tagged Enemy enters this trigger, that enemy pauses its spline run
 * and turns to face Player. It then shoots and takes Damage off HealthBar, and three seconds later
 * it runs on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SWS;

public class EnemySniperRun : MonoBehaviour
{
	public GameObject Player;
	public GameObject Enemy;
	public Image HealthBar;
	public float Damage;

	// Use this for initialization
	void Start ()
	{
	
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.GetComponent<Collider>().transform.root.tag=="Enemy")
		{
			Enemy = other.GetComponent<Collider>().transform.root.gameObject;
			Enemy.GetComponent<Animation>().Stop();
			Enemy.transform.LookAt(Player.transform.position);
			// Setting pitch to zero keeps the enemy upright when Player is above or below it.
			Enemy.transform.eulerAngles = new Vector3(0,Enemy.transform.eulerAngles.y,Enemy.transform.eulerAngles.z);
			StartCoroutine(ShootPlayer());
		}
	}

	IEnumerator ShootPlayer ()
	{
		// Kept here, since the next enemy to enter replaces Enemy.
		GameObject enemy = Enemy;
		enemy.GetComponent<splineMove>().Pause();
		enemy.GetComponent<Animation>().Play("ShootStraight");
		yield return new WaitForSeconds(enemy.GetComponent<Animation>()["ShootUp"].length*2);
		HealthBar.fillAmount = HealthBar.fillAmount - Damage;
		yield return new WaitForSeconds(3.0f);
		// Unity's null check is false for a destroyed enemy, so if the enemy is killed during the
		// wait, it is not resumed.
		if(enemy)
		{
			enemy.GetComponent<Animation>().Stop();
			enemy.GetComponent<splineMove>().Resume();
			enemy.GetComponent<Animation>().Play ("RunForward");
		}

	}
}
