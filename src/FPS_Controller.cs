/*
 * Drives a touch-controlled first-person character. UI buttons set the movement flags through the
 * press (_1) and release (_2) methods. Each frame, Update turns those flags into animations on
 * FPS_Model1 and forward1/back1 messages to FPS_Character. In Prisoner mode the character sneaks
 * instead of running, and a release plays a transition into s_idle instead of idle. The action
 * methods play a one-shot animation, stop all movement, and hide the movement and secondary
 * buttons for a few seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SWS;
using UnityEngine.UI;

public class FPS_Controller : MonoBehaviour
{
	public GameObject FPS_Character;
	public GameObject FPS_Model1;
	/// <summary>
	/// Buttons whose Image is switched off while an action plays and back on when its timer ends.
	/// </summary>
	public GameObject[] Sec_Butt;
	public float MoveSpeed;
	public float BackSpeed;
	public bool Forward_Bool;
	public bool Backward_Bool;
	public bool Left_Bool;
	public bool Right_Bool;
	public bool TouchAreaButton;
	public GameObject Back;
	public GameObject Front;
	public GameObject OpenButton;
	public GameObject HitButton;
	public GameObject PickButton;
	public bool isOut;
	public bool Prisoner;

	// Use this for initialization
	void Start ()
	{
		
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The action buttons are hidden while either movement flag is set and shown again once
		// both are clear, so actions are offered only when standing still.
		if(Forward_Bool || Backward_Bool)
		{
			OpenButton.SetActive(false);
			HitButton.SetActive(false);
			PickButton.SetActive(false);
		}
		if(Forward_Bool==false && Backward_Bool==false)
		{
			OpenButton.SetActive(true);
			HitButton.SetActive(true);
			PickButton.SetActive(true);
		}

		if(Prisoner==true)
		{
			// If both flags are set, both blocks run in the same frame, and the backward settings,
			// applied last, are the ones that remain.
			if(Forward_Bool==true)
			{
				FPS_Model1.GetComponent<Animation>()["sneak"].speed = 1f;
				FPS_Model1.GetComponent<Animation>().Play("sneak");
				FPS_Character.SendMessage("forward1");
			}
			if(Backward_Bool==true)
			{
				// A negative speed plays sneak in reverse, which serves as the backward walk.
				FPS_Model1.GetComponent<Animation>()["sneak"].speed = -1f;
				FPS_Model1.GetComponent<Animation>().Play("sneak");
				FPS_Character.SendMessage("back1");
			}
		}
		else
		{
			if(Forward_Bool==true)
			{
				FPS_Model1.GetComponent<Animation>()["running"].speed = 1.25f;
				FPS_Model1.GetComponent<Animation>().Play("running");
				FPS_Character.SendMessage("forward1");
			}
			if(Backward_Bool==true)
			{
				// The back clip also runs with a negative speed, and faster than sneak, at 1.75
				// times its normal rate.
				FPS_Model1.GetComponent<Animation>()["back"].speed = -1.75f;
				FPS_Model1.GetComponent<Animation>().Play("back");
				FPS_Character.SendMessage("back1");
			}
		}
	}

	IEnumerator Tranny2 ()
	{
		FPS_Model1.GetComponent<Animation>()["tranny"].speed = -0.10f;
		FPS_Model1.GetComponent<Animation>().Play("tranny");
		yield return new WaitForSeconds(0);
	}

	public void Forward_1 ()
	{
		Forward_Bool=true;
	}

	public void Backward_1 ()
	{
		Backward_Bool=true;
	}

	public void Left_Move_1 ()
	{
		Left_Bool=true;
	}

	public void Right_Move_1 ()
	{
		Right_Bool=true;
	}

	/// <summary>
	/// Release handler for forward: clears the flag and sends forward2. It then returns the model
	/// to rest, through the tranny transition in Prisoner mode or straight to idle otherwise.
	/// </summary>
	public void Forward_2 ()
	{
		if(Prisoner==true)
		{
			Forward_Bool=false;
			FPS_Character.SendMessage("forward2");
			StartCoroutine(Tranny1());
		}
		else
		{
			Forward_Bool=false;
			FPS_Character.SendMessage("forward2");
			FPS_Model1.GetComponent<Animation>().Play("idle");
		}
	}

	IEnumerator Tranny1 ()
	{
		FPS_Model1.GetComponent<Animation>()["tranny"].speed = 1f;
		FPS_Model1.GetComponent<Animation>().Play("tranny");
		// Waits for the full clip length at speed 1 before switching to s_idle.
		yield return new WaitForSeconds(FPS_Model1.GetComponent<Animation>()["tranny"].length);
		FPS_Model1.GetComponent<Animation>().Play("s_idle");
	}

	public void Backward_2 ()
	{
		if(Prisoner==true)
		{
			Backward_Bool=false;
			FPS_Character.SendMessage("back2");
			StartCoroutine(Tranny1());
		}
		else
		{
			Backward_Bool=false;
			FPS_Character.SendMessage("back2");
			FPS_Model1.GetComponent<Animation>().Play("idle");
		}
	}

	public void Left_Move_2 ()
	{
		Left_Bool=false;
	}
	
	public void Right_Move_2 ()
	{
		Right_Bool=false;
	}

	public void TouchArea_1 ()
	{
		TouchAreaButton=true;
	}

	public void TouchArea_2 ()
	{
		TouchAreaButton=false;
	}

	/// <summary>
	/// Starts looting and then runs both release handlers, so both movement flags are cleared and
	/// the stop messages are sent.
	/// </summary>
	public void Loot ()
	{
		FPS_Model1.GetComponent<Animation>().Play("looting");
		Forward_2();
		Backward_2();
	}

	/// <summary>
	/// Stopping the current animation first lets pick start from the beginning; this lockout lasts
	/// 4 seconds, against 2 for Open, Hit and Press.
	/// </summary>
	public void Pick ()
	{
		FPS_Model1.GetComponent<Animation>().Stop();
		StartCoroutine(DisableButtonsPick());
		FPS_Model1.GetComponent<Animation>().Play("pick");
	}

	public void Open ()
	{
		FPS_Model1.GetComponent<Animation>().Stop();
		StartCoroutine(DisableButtonsOpen());
		FPS_Model1.GetComponent<Animation>().Play("open");
	}

	public void Hit ()
	{
		FPS_Model1.GetComponent<Animation>().Stop();
		StartCoroutine(DisableButtons());
		FPS_Model1.GetComponent<Animation>().Play("hit");
	}

	/// <summary>
	/// Press does the same as Hit.
	/// </summary>
	public void Press ()
	{
		FPS_Model1.GetComponent<Animation>().Stop();
		StartCoroutine(DisableButtons());
		FPS_Model1.GetComponent<Animation>().Play("hit");
	}

	/// <summary>
	/// Clears both flags and sends both stop messages before hiding the buttons, so the character
	/// halts even if a direction button is still held. Because both flags are now false, Update
	/// shows the action buttons again on the next frame.
	/// </summary>
	IEnumerator DisableButtons ()
	{
		Back.SetActive(false);
		Front.SetActive(false);
		Backward_Bool=false;
		Forward_Bool=false;
		FPS_Character.SendMessage("forward2");
		FPS_Character.SendMessage("back2");
		for(int x = 0; x < Sec_Butt.Length; x++)
		{
			Sec_Butt[x].GetComponent<Image>().enabled=false;
		}
		// After 2 seconds, the secondary images and direction buttons come back. Overlapping calls
		// each restore on their own timer, so the first timer to finish re-enables them.
		yield return new WaitForSeconds(2f);
		for(int x = 0; x < Sec_Butt.Length; x++)
		{
			Sec_Butt[x].GetComponent<Image>().enabled=true;
		}
		Back.SetActive(true);
		Front.SetActive(true);
	}

	IEnumerator DisableButtonsPick ()
	{
		Back.SetActive(false);
		Front.SetActive(false);
		Backward_Bool=false;
		Forward_Bool=false;
		FPS_Character.SendMessage("forward2");
		FPS_Character.SendMessage("back2");
		for(int x = 0; x < Sec_Butt.Length; x++)
		{
			Sec_Butt[x].GetComponent<Image>().enabled=false;
		}
		// Same as DisableButtons, except the wait is 4 seconds to cover the longer pick action.
		yield return new WaitForSeconds(4f);
		for(int x = 0; x < Sec_Butt.Length; x++)
		{
			Sec_Butt[x].GetComponent<Image>().enabled=true;
		}
		Back.SetActive(true);
		Front.SetActive(true);
	}

	IEnumerator DisableButtonsOpen ()
	{
		Back.SetActive(false);
		Front.SetActive(false);
		Backward_Bool=false;
		Forward_Bool=false;
		FPS_Character.SendMessage("forward2");
		FPS_Character.SendMessage("back2");
		for(int x = 0; x < Sec_Butt.Length; x++)
		{
			Sec_Butt[x].GetComponent<Image>().enabled=false;
		}
		yield return new WaitForSeconds(2f);
		for(int x = 0; x < Sec_Butt.Length; x++)
		{
			Sec_Butt[x].GetComponent<Image>().enabled=true;
		}
		Back.SetActive(true);
		Front.SetActive(true);
	}
}
