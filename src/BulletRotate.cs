using UnityEngine;

public class BulletRotate : MonoBehaviour
{
	public int RotateValue;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This subtracts RotateValue degrees from z every frame, not every second, so the spin
		// speed depends on the frame rate.
		gameObject.transform.localEulerAngles = new Vector3(gameObject.transform.localEulerAngles.x,gameObject.transform.localEulerAngles.y,gameObject.transform.localEulerAngles.z - RotateValue);
	}
}
