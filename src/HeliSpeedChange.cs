/*
 * When an object whose root is tagged "Heli" enters this trigger, the assigned helicopter's spline
 * speed is set to 50.
 */
using UnityEngine;

public class HeliSpeedChange : MonoBehaviour
{
	public GameObject Heli;

	void Start ()
	{

	}

	void Update ()
	{

	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().transform.root.tag == "Heli")
		{
			Heli.GetComponent<SWS.splineMove>().ChangeSpeed(50);
		}


	}


}
