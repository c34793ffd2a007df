/*
 * Each frame, checks two tower guard objects. Once both are destroyed, it starts the
 * DownGuardsCheck stage, shows both ground arrows and switches itself off. If either arrow is
 * destroyed first, it shows a failure notice and, three seconds later, the level fail dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SWS;

public class DownGuardsCheckScript : MonoBehaviour
{
	public GameObject TG1;
	public GameObject TG2;
	public GameObject Ground1_Arrow;
	public GameObject Ground2_Arrow;
	public GameObject TowerGuardFailD;
	public bool GameOver;
	public GameObject DownGuardsCheck;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(TG1==null&&TG2==null)
		{
			DownGuardsCheck.SetActive(true);
			Ground1_Arrow.SetActive(true);
			Ground2_Arrow.SetActive(true);
			// Deactivating itself stops Update, so the handover happens only once.
			gameObject.SetActive(false);
		}
		else if(Ground1_Arrow==null&&GameOver==false || Ground2_Arrow==null&&GameOver==false)
		{
			// GameOver blocks this branch after its first pass, so the fail coroutine starts only
			// once.
			GameOver=true;
			StartCoroutine(GameOverCall());
		}
	}

	IEnumerator GameOverCall()
	{
		TowerGuardFailD.SetActive(true);
		yield return new WaitForSeconds(3.0f);
		GameObject.Find("LevelFail").GetComponent<FailScript>().FailClick();
	}


}
