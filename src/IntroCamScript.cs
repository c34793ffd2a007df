/*
 * Waits 13.5 seconds after start, then activates Sniper, Objective and Skip, enables FPS_Runner on
 * FPS_Prisoner and deactivates this intro camera object.
 */
using UnityEngine;
using System.Collections;

public class IntroCamScript : MonoBehaviour {
	public GameObject Sniper;
	public GameObject GunView;
	public GameObject Objective;
	public GameObject Skip;
    public GameObject FPS_Prisoner;
    void Start()
    {
		StartCoroutine(WaitForIntroCam());
	}
	void Update () {
	
	}
	
	IEnumerator WaitForIntroCam()
	{
		yield return new WaitForSeconds(13.5f);
		Sniper.SetActive(true);	
		FPS_Prisoner.GetComponent<FPS_Runner>().enabled = true;
		Objective.SetActive(true);
		Skip.SetActive(true);
		gameObject.SetActive(false);
	}
}
