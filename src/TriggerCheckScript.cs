using UnityEngine;

public class TriggerCheckScript : MonoBehaviour {



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other) {
		// Logs the tag of anything that enters, for debugging.
		print (other.GetComponent<Collider> ().tag);
	}
}
