/*
 * Turns this object to face target, then loops without end: wait Delay, play the shoot animation,
 * and on every second shot take 0.06 off HealthBar's fill before going back to the aim pose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class EnemySniper : MonoBehaviour
{
	public GameObject target;
	public float Delay;
	public Image HealthBar;
	public bool Damage;

	void Start ()
	{
		gameObject.transform.LookAt(target.transform.position);
		StartCoroutine(Shoot());
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	IEnumerator Shoot ()
	{
		yield return new WaitForSeconds(Delay);
		gameObject.GetComponent<Animation>().Play("ShootStraight");
		yield return new WaitForSeconds(gameObject.GetComponent<Animation>()["ShootStraight"].length);
		// Damage flips on every shot, so only every other shot deducts; if Damage starts false,
		// shots 2, 4 and 6 hit.
		if(Damage)
		{
			print ("HealthBar Value = " + HealthBar.fillAmount);
			HealthBar.fillAmount = HealthBar.fillAmount - 0.06f;
			print ("HealthBar Value After Deduction = " + HealthBar.fillAmount);
			Damage=false;
		}
		else
		{
			Damage=true;
		}
		gameObject.GetComponent<Animation>().Play("AimStraight");
		// Each pass starts a new Shoot coroutine, which keeps the cycle going while this object
		// stays active.
		StartCoroutine(Shoot());
	}
}
