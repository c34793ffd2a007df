/*
 * At start it picks a random clip from sounds and plays it on GP's AudioSource. The integer range
 * leaves out sounds.Length, so every index is valid.
 */
using UnityEngine;

public class randomGPMusic : MonoBehaviour {

	public GameObject GP;

	public AudioClip[] sounds;

	// Use this for initialization
	void Start () {

		int selectRandonSound =  Random.Range(0,sounds.Length);

		GP.GetComponent<AudioSource> ().clip = sounds [selectRandonSound];
		GP.GetComponent<AudioSource> ().Play ();



	}


}
