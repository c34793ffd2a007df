/*
 * EnableCarControls hands control to the player: it turns on the controls, hides the object named
 * Skip and NewObj, and can also show smallObj and play a sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnableControls : MonoBehaviour
{
	public GameObject controls;
	public GameObject NewObj;
	public GameObject smallObj;
	public bool isSmallObj;
	public bool isPlaySound;

	// Use this for initialization
	void Start ()
	{
	
	}

	IEnumerator isPlaySoundCR()
	{
		yield return new WaitForSeconds(2.0f);
		// Plays the AudioSource on the second child of the object named Audios two seconds in,
		// then hides this object two seconds after that.
		GameObject.Find("Audios").transform.GetChild(1).GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2.0f);
		gameObject.SetActive(false);
	}
	
	public void EnableCarControls ()
	{
        controls.SetActive(true);
		GameObject.Find ("Skip").SetActive (false);
		NewObj.SetActive (false);
		if(isSmallObj)
		{
			smallObj.SetActive(true);
		}
		if(isPlaySound)
		{
			StartCoroutine(isPlaySoundCR());
		}
	}
}
