/*
 * Changes the intro camera's spline speed when an object named IntroCam enters this trigger, and
 * can also start turning the camera a little every frame.
 */
using UnityEngine;
using SWS;

public class CamSpeedChange : MonoBehaviour
{
	public GameObject Cam;
	public float SpeedWanted;
	public bool RotateCam;
	public bool FlipCam;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(FlipCam)
		{
			// Turns 2 degrees of yaw per frame while yaw is above 91; starting from 180, it stops
			// after 45 frames at 90.
			if(Cam.transform.eulerAngles.y > 91)
			{
				Cam.transform.eulerAngles = new Vector3(Cam.transform.eulerAngles.x,Cam.transform.eulerAngles.y - 2,Cam.transform.eulerAngles.z);
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.GetComponent<Collider>().name=="IntroCam")
		{
			Cam.GetComponent<splineMove>().ChangeSpeed(SpeedWanted);

			if(RotateCam==true)
			{
				FlipCam=true;
			}
		}
	}
}
