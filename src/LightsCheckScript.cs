/*
 * Each frame, checks two flood lights. Once both FloodLight components report killed, it shows the
 * check and both arrows, sets Complete and deactivates itself. If an arrow becomes null first,
 * GameOver latches, the fail spotlight shows and three seconds later LevelFail's FailClick runs.
 */
using UnityEngine;
using System.Collections;

public class LightsCheckScript : MonoBehaviour {
	public GameObject Light1;
	public GameObject Light2;
	public GameObject TG1_Arrow;
	public GameObject TG2_Arrow;
	public GameObject SpotLightFailD;
	public bool GameOver;
	public bool Complete;
	public GameObject TG1_Check;
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(Light1.GetComponent<FloodLight>().killed && Light2.GetComponent<FloodLight>().killed)
        {
			TG1_Check.SetActive(true);
			TG1_Arrow.SetActive(true);
			TG2_Arrow.SetActive(true);
			Complete = true;
			gameObject.SetActive(false);
		}
		else if(TG1_Arrow == null && GameOver == false || TG2_Arrow == null && GameOver == false)
        {
			GameOver = true;
			StartCoroutine(GameOverCall());
		}
	}
	IEnumerator GameOverCall()
	{
		SpotLightFailD.SetActive(true);
		yield return new WaitForSeconds(3);
		GameObject.Find("LevelFail").GetComponent<FailScript>().FailClick();
	}
}
