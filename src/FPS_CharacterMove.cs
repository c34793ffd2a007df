using UnityEngine;

/// <summary>
/// Receives the forward1, back1, forward2 and back2 messages FPS_Controller sends to FPS_Character:
/// walks forward at the controller's MoveSpeed or back at its BackSpeed, in units a second, until stopped.
/// </summary>
public class FPS_CharacterMove : MonoBehaviour
{
	public FPS_Controller Controller;
	float direction;

	void forward1 ()
	{
		direction = 1f;
	}

	void back1 ()
	{
		direction = -1f;
	}

	void forward2 ()
	{
		direction = 0f;
	}

	void back2 ()
	{
		direction = 0f;
	}

	void Update ()
	{
		float speed = direction > 0 ? Controller.MoveSpeed : Controller.BackSpeed;
		transform.Translate(Vector3.forward * direction * speed * Time.deltaTime);
	}
}
