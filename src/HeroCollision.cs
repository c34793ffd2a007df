/*
 * Sets the player controller's MoveSpeed to 0 when any non-player collider enters. When one
 * leaves, it sets MoveSpeed back to 0.87, unless that collider's root is tagged "sob".
 */
using UnityEngine;

public class HeroCollision : MonoBehaviour
{
	public GameObject TPC;  

	void Start ()
	{

	}

	void Update ()
	{
	
	}

	private void OnTriggerEnter(Collider other)
	{
		print ("wnter");
		if (other.GetComponent<Collider>().transform.root.tag != "Player")
		{
			TPC.GetComponent<FPS_Controller> ().MoveSpeed = 0f;
		}
	
	}


	private void OnTriggerExit (Collider other)
	{
		if (other.GetComponent<Collider>().transform.root.tag != "Player" && other.GetComponent<Collider>().transform.root.tag != "sob")
		{
			TPC.GetComponent<FPS_Controller>().MoveSpeed = 0.87f;


		}
	}
}
