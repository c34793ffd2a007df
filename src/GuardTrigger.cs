/*
 * Pauses each guard that enters this trigger. The guard plays "susp" for 5 seconds, then walks on
 * along its spline.
 */
using UnityEngine;
using System.Collections;

public class GuardTrigger : MonoBehaviour
{
	public bool TempStop = false;
	public GameObject Guard;

	private void Start()
	{

	}

	private void Update()
	{

	}

	public void OnTriggerEnter(Collider other) 
	{
		if (other.GetComponent<Collider>().tag == "Guard" && TempStop == false)
		{
			Guard = other.gameObject;
            TempStop = true;
			other.transform.GetComponent<SWS.splineMove>().Pause();
			StartCoroutine (MoveAgain());
        } 

		// Because the block above has just set TempStop, this one also runs in the same call and
		// clears it. So every guard that enters is paused.
		if (other.GetComponent<Collider>().tag == "Guard" && TempStop == true)
		{
			TempStop = false;
        } 
	}

	IEnumerator MoveAgain ()
	{
		// Kept here, since the next guard to enter replaces Guard.
		GameObject guard = Guard;
		guard.GetComponent<Animation>().Play("susp");
        yield return new WaitForSeconds(5f);
        guard.GetComponent<Animation>().Play("walk");
        guard.GetComponent<SWS.splineMove>().Resume();
    }
}
