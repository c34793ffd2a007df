using UnityEngine;

/// <summary>
/// Walks an assault enemy toward its target while enabled; StartCamScript enables it.
/// </summary>
public class navtest : MonoBehaviour
{
	public Transform target;
	public float speed = 2f;

	void Update ()
	{
		transform.LookAt(target.position);
		transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
	}
}
