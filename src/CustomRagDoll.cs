using UnityEngine;

public class CustomRagDoll : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// This removes the ragdoll 5 seconds after it spawns so bodies do not pile up.
		Destroy(gameObject,5);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
