/*
 * Plays this object's AudioSource whenever a collider whose root is tagged "Player" enters its
 * trigger.
 */
using UnityEngine;

public class HostageSound : MonoBehaviour
{

	void Start ()
	{

	}

	void Update ()
	{

	}

	private void OnTriggerEnter (Collider other)
	{
		if (other.GetComponent<Collider>().transform.root.tag == "Player")
		{
			gameObject.GetComponent<AudioSource>().Play();											
		}
	}
}
