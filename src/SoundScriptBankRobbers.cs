using UnityEngine;
using SWS;

public class SoundScriptBankRobbers : MonoBehaviour {


// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}




	void OnTriggerEnter (Collider other) {

		// Checks the root of the entering object, so any child collider of the player rig triggers
		// the sound.
		if (other.GetComponent<Collider> ().transform.root.tag == "Player") {
			gameObject.GetComponent<AudioSource> ().Play();
		}
	}





}
