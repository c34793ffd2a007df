using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SWS;

public class FPS_Runner : MonoBehaviour
{
	public float Wait;
	public GameObject FPS;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(StartRunning());
	}

	IEnumerator StartRunning ()
	{
		// The path move starts after Wait seconds of scaled time.
		yield return new WaitForSeconds(Wait);
		FPS.GetComponent<splineMove>().enabled=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
