using UnityEngine;

public class DeleteMM : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		// If several objects are named MM, only the first one Find returns is destroyed.
		if (GameObject.Find ("MM"))
			Destroy(GameObject.Find("MM"));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
