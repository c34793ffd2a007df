/*
 * Sends BarrelHurt to any Enemy-tagged collider that enters this trigger.
 */
using UnityEngine;

public class barrelkill : MonoBehaviour {

	void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.tag == "Enemy") {

			other.SendMessage ("BarrelHurt");

		}

	}
}
