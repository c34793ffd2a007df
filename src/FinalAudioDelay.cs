using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SWS;

public class FinalAudioDelay : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (PlayFinalMix());
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	IEnumerator PlayFinalMix ()
	{
		// The delay uses scaled time, so a slower time scale stretches it.
		yield return new WaitForSeconds (2f);
		gameObject.GetComponent<AudioSource>().Play();
	}
}
