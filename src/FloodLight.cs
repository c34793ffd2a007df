using UnityEngine;

public class FloodLight : MonoBehaviour
{
	public GameObject SpotLightMesh;
	public bool killed;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void KillLight ()
	{
		SpotLightMesh.SetActive(false);
		// Turning off the Animator stops the light's motion after it is killed.
		gameObject.GetComponent<Animator>().enabled=false;
		killed=true;
	}
}
