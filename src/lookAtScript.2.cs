/*
 * Turns toward target every frame while lookAt is set. enableLookAt and disableLookAt switch the
 * flag.
 */
using UnityEngine;

public class lookAtScript : MonoBehaviour {
	public Transform target;
	
	public bool lookAt;

	void Update () {
		if (lookAt) {
			transform.LookAt(target);
		}

	}

	public void enableLookAt()
	{
		lookAt = true;
	}

	public void disableLookAt()
	{
		lookAt = false;
	}
}
