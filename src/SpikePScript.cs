using UnityEngine;

public class SpikePScript : MonoBehaviour {
	
	public GameObject ChildSpike;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	
	/// <summary>
	/// When the car root named OldCar arrives, starts the spike animation and turns this trigger
	/// off so it fires once.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		
		if (other.GetComponent<Collider> ().transform.root.name == "OldCar") {
			ChildSpike.GetComponent<Animator> ().enabled = true;
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			// Plays the first child's audio under an object named Audios, which must exist in the
			// scene.
			GameObject.Find("Audios").transform.GetChild(0).GetComponent<AudioSource>().Play();
		}
	}

}
