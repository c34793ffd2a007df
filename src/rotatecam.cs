/*
 * Each frame the camera orbits the bullet at 2000 degrees a second. A camera tagged animatedCamera
 * orbits the bullet's local position around the up axis. Any other camera orbits its world
 * position around the down axis.
 */
using UnityEngine;

public class rotatecam : MonoBehaviour {
	
	public GameObject bulletToFollow;
	
	void OnEnable()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if ( gameObject.tag.Equals("animatedCamera") )
		{
			transform.RotateAround(bulletToFollow.transform.localPosition,Vector3.up, 2000 * Time.deltaTime);
			
		}else
		{
			transform.RotateAround(bulletToFollow.transform.position,Vector3.down, 2000 * Time.deltaTime);
		}
	}
}
