/*
 * Holds a reference to an ending camera object; it has no behaviour of its own.
 */
using UnityEngine;

public class HeliRC : MonoBehaviour
{
	
	public GameObject EndingCamRC;

	void Start ()
	{

	}

	void Update ()
	{

	}
}
