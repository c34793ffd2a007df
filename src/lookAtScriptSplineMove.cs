/*
 * Faces target each frame while lookAt is set and a target is assigned. setTarget aims at the
 * child of dummyTarget after the given point. With 4 children and point 1, child 2 is chosen, and
 * on the last point the target stays as it was.
 */
using UnityEngine;
using SWS;


public class lookAtScriptSplineMove : MonoBehaviour {
	
	public Transform dummyTarget;
	public bool lookAt;
	public Transform target;
	
	
	
	void Awake()
	{
		
		
		
	}
	
	void Update () {
		if (target && lookAt) 
		{
			Debug.Log("Looking");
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
	
	public void setTarget(int point)
	{
		if (point < dummyTarget.childCount - 1) 
		{
			target = dummyTarget.GetChild(point+1);
		}
	}
	
}
