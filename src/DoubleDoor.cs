using UnityEngine;
using SWS;

public class DoubleDoor : MonoBehaviour
{
	public GameObject SO5;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// This door object hides itself as soon as SO5 becomes active.
		if(SO5.activeSelf==true)
		{
			gameObject.SetActive(false);
		}
	}
}
