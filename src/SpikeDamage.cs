using UnityEngine;
using UnityEngine.UI;

public class SpikeDamage : MonoBehaviour {

	public Image Health;
	public bool DamageOnce;

// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Halves the health bar only on the first entry of the car root named OldCar; DamageOnce then
	/// blocks repeats.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		
		if (other.GetComponent<Collider> ().transform.root.name == "OldCar") {

			if (DamageOnce == false) {
				DamageOnce = true;
				// Two hits would empty a full bar, but DamageOnce limits this script to one.
				Health.fillAmount -= 0.5f;
				gameObject.GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
