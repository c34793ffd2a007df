/*
 * Moves an orthographic camera by touch. One finger pans; two fingers pan, roll and pinch-zoom
 * around their midpoint. oldTouchPositions holds last frame's finger positions, and whether slot 1
 * is set shows which gesture was being tracked. Lifting every finger clears both slots.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour {
	private Vector2 oldTouchVector;
	private float oldTouchDistance;
	private Vector2?[] oldTouchPositions = {
		null, 
		null
	};
	void Update () {
		if (Input.touchCount == 0) {
			oldTouchPositions[0] = null; 
			oldTouchPositions[1] = null;
		}	
		else if (Input.touchCount == 1) {
			// A fresh single touch, or one left over after a pinch, only records a baseline, so
			// the camera does not jump.
			if (oldTouchPositions[0] == null || oldTouchPositions[1] != null) {
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = null;
			}
			else {
				Vector2 newTouchPosition = Input.GetTouch(0).position;
				// 2*orthographicSize/pixelHeight gives world units per pixel. With size 5 and a
				// height of 1000 px, a 100 px drag moves 1 unit, opposite to the finger so the
				// scene follows it.
				transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] - newTouchPosition) * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight*2f));
				
				oldTouchPositions[0] = newTouchPosition;
			}
		}
		else {
			if (oldTouchPositions[1] == null) {
				oldTouchPositions[0] = Input.GetTouch(0).position;
				oldTouchPositions[1] = Input.GetTouch(1).position;
				oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
				oldTouchDistance = oldTouchVector.magnitude;
			}
			else {
				Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth, GetComponent<Camera>().pixelHeight);
				
				
				Vector2[] newTouchPositions = {
					Input.GetTouch(0).position, 
					Input.GetTouch(1).position
				};
				Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
				float newTouchDistance = newTouchVector.magnitude;
				
				// Shifts the camera onto the old finger midpoint, measured from the screen centre,
				// so the roll and zoom below pivot there. The shift back afterwards uses the new
				// midpoint and size, which keeps the world point under the fingers.
				transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] + oldTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));
				// Takes the roll angle from the cross product of the old and new finger vectors;
				// the clamp keeps Asin's input in [-1, 1], and dividing by Deg2Rad converts
				// radians to degrees.
				transform.localRotation *= Quaternion.Euler(new Vector3(0, 0, Mathf.Asin(Mathf.Clamp((oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance, -1, 1)) / Mathf.Deg2Rad));
				// Spreading the fingers from 100 to 200 px halves the size, which zooms in.
				GetComponent<Camera>().orthographicSize *= oldTouchDistance / newTouchDistance;
				transform.position -= transform.TransformDirection((Vector3)((newTouchPositions[0] + newTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y)); 
				
				oldTouchPositions[0] = newTouchPositions[0];
				oldTouchPositions[1] = newTouchPositions[1];
				oldTouchVector = newTouchVector;
				oldTouchDistance = newTouchDistance;
			}
		}
	}
}
