/*
 * Each frame it pins the object's world x to a fixed value and keeps its current y and z.
 */
using UnityEngine;

public class copPosition : MonoBehaviour {

	void Update () {
		
		gameObject.transform.position = new Vector3 (-4575.134f, gameObject.transform.position.y,gameObject.transform.position.z);
		gameObject.transform.localEulerAngles = new Vector3 (gameObject.transform.localEulerAngles.x ,gameObject.transform.localEulerAngles.y, gameObject.transform.localEulerAngles.z);
	}


}
