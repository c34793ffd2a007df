/*
 * Sets the playback speed of the named clip at start; 0.5 plays it at half speed.
 */
using UnityEngine;

public class adjustRunningSpeed : MonoBehaviour {

	public float RunningSpeed = 0.5f;
	public string animationName="run";

	// Use this for initialization
	void Start () {

		GetComponent<Animation>()[animationName].speed = RunningSpeed;
	
	}
	

}
