using UnityEngine;
using SWS;

public class FOV_Script : MonoBehaviour
{
	public bool PlayerMesh;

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
		// PlayerMesh shows whether any collider under a Player-tagged root is inside this trigger.
		if(other.GetComponent<Collider>().transform.root.tag=="Player")
		{
			PlayerMesh=true;
		}
	}

	void OnTriggerExit (Collider other)
	{
		if(other.GetComponent<Collider>().transform.root.tag=="Player")
		{
			PlayerMesh=false;
		}
	}
}
