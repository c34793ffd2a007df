/*
 * EndingGo switches to the ending: it hides the objects named OldCar and MC and every entry in
 * PoliceCars, then activates EndingFBX.
 */
using UnityEngine;
using SWS;

public class EndingScript : MonoBehaviour
{
	public GameObject EndingCam;
	public GameObject EndingPolice;
	public GameObject EndingHero;
	public GameObject EndingFBX;
	public GameObject[] PoliceCars;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void EndingGo()
	{
		GameObject.Find("OldCar").SetActive(false);
		GameObject.Find ("MC").SetActive (false);
		for (int i = 0; i < PoliceCars.Length; i++) 
		{
			PoliceCars[i].SetActive(false);
		}
		EndingFBX.SetActive(true);
	}
}
