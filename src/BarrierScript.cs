using UnityEngine;

public class BarrierScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		// Matching on the root's tag lets any child collider of a car trigger this barrier, not
		// only the collider on the car's root object.
		if(other.GetComponent<Collider>().transform.root.tag=="Car")
		{
			// The barrier opens once and stays open, because nothing here turns the collider back
			// on.
			gameObject.GetComponent<BoxCollider>().enabled=false;
		}
	}
}
