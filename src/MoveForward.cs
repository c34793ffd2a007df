using UnityEngine;

/// <summary>
/// Pushes this object forward every frame along its own facing.
/// </summary>
public class MoveForward : MonoBehaviour 
{
	public float Speed;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The step is per frame, not per second, so actual speed depends on frame rate: Speed 100
		// moves one unit each frame.
		transform.Translate(Vector3.forward * Speed/100);
	}
}
