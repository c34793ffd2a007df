using UnityEngine;

public class directionSetter : MonoBehaviour {

	public SWS.splineMove sm;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// While the spline mover runs, yaw follows the parent and X and Z tilt are kept.
		if (sm.enabled) 
		{
			gameObject.transform.eulerAngles = new Vector3 (gameObject.transform.eulerAngles.x,gameObject.transform.parent.gameObject.transform.eulerAngles.y,gameObject.transform.eulerAngles.z);
		}
	}

}
