/*
 * Keeps the car facing the current target each frame while lookAt is set. setTarget and openDoors
 * are the two public calls that drive it.
 */
using UnityEngine;
using System.Collections.Generic;
using SWS;


public class copCarScript : MonoBehaviour {

	splineMove sM;
	Animation animationComponent;

	public bool lookAt;

	public Transform target;
	public Transform dummyTarget;

	public string openDoorsAnim;

	public List<GameObject> cops;
 

	// Use this for initialization
	void Start () {

		sM = GetComponent<splineMove>();
		animationComponent = GetComponent<Animation> ();

		
	}
	
	// Update is called once per frame
	void Update () {

		if (target && lookAt) {
			transform.LookAt(target);
		}
	}

	public void setTarget()
	{
		int point = sM.currentPoint;
		// The target is the child after the spline's current point. With 5 children and
		// currentPoint 2, child 3 is chosen; on the last point the target stays as it was.
		if (point < dummyTarget.childCount - 1) 
		{
			target = dummyTarget.GetChild(point+1);
		}


	}

	public void openDoors()
	{
		animationComponent.Play (openDoorsAnim);

		// Each cop gets comeOutOfCar, which copScript handles.
		foreach (GameObject cop in cops) {

			cop.SendMessage("comeOutOfCar");

		}

	}
}
