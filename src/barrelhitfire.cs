/*
 * Explodes the barrel once: it spawns the explosion prefab, switches the sphere collider object
 * on, and two seconds later switches that object and the barrel off. BulletHitBarrel or trigger
 * entries by polySurface414 set it off, and done stops a second explosion.
 */
using UnityEngine;
using System.Collections;

public class barrelhitfire : MonoBehaviour
{
	public GameObject explosion;

	private int counter;
	private bool done;

	public GameObject barrelspherecollider;

	void OnTriggerEnter (Collider other) 
	{
	
		if (other.gameObject.name == "polySurface414" ) {

			counter++;
		

			// The counter has to pass 1, so the first entry of polySurface414 does nothing and the
			// second one starts the explosion.
			if (!done && counter > 1) {
		
				Instantiate (explosion, gameObject.transform.position, gameObject.transform.rotation);

				barrelspherecollider.SetActive (true);
				StartCoroutine ("explosioneffectover");
		
				done = true;

			}
		}
	}
	IEnumerator explosioneffectover()
	{
		yield return new WaitForSeconds (2f);

		barrelspherecollider.SetActive (false);
		gameObject.SetActive (false);

	}

	void BulletHitBarrel()
	{
		if (!done) {
			Instantiate (explosion, gameObject.transform.position, gameObject.transform.rotation);
			barrelspherecollider.SetActive (true);
			StartCoroutine ("explosioneffectover");
			done = true;
		}
	}

}
