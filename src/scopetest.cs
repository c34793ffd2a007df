/*
 * Writes a log message whenever this component is enabled or disabled.
 */
using UnityEngine;
using SWS;

public class scopetest : MonoBehaviour {
	
	void OnDisable()
	{
		Debug.Log("Mujhe Disable kar dia gaya hai ");
	}
	
	void OnEnable()
	{
		Debug.Log("Mujhe Enable kar dia gaya hai");
	}
}
