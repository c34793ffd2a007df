using UnityEngine;
using System.Collections;

public class AudioLoop : MonoBehaviour {

	public GameObject[] Sounds;
	public int delay;

	// Use this for initialization
	void Start () {
		StartCoroutine (AudioLoopPlay ());
	}

	IEnumerator AudioLoopPlay(){
		// Upper bound is exclusive; Sounds must hold at least one entry.
		int x = Random.Range (0, Sounds.Length);
		Sounds [x].GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (delay);
		StartCoroutine(AudioLoopPlay());
	}
	
	// Update is called once per frame
	void Update () {

	}
}
