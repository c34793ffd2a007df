/*
 * comeOutOfCar, which the car sends, plays the exit animation and shows the gun. After
 * delayInStartFiring, playFireAnim moves the cop to localPos, turns on facing the target and plays
 * the firing animation.
 */
using UnityEngine;

public class copScript : MonoBehaviour {
	
	
	Animation animationComponent;
	
	public GameObject gun;
	public string comeOutAnim;
	public string fireAnim;

	public Vector3 localPos;


	public bool lookAt;
	public Transform target;

	public float delayInStartFiring;
	
	
	

	
	// Use this for initialization
	void Start () {
		
		animationComponent = GetComponent<Animation> ();	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (target && lookAt) {
			transform.LookAt(target);
		}
	}


	public void comeOutOfCar()
	{
		animationComponent.Play (comeOutAnim);
		gun.SetActive (true);

		Invoke ("playFireAnim", delayInStartFiring);

	}

	void playFireAnim()
	{
		// The cop snaps to localPos only after the delay, once the exit animation has had time to
		// play.
		transform.localPosition = localPos;
		lookAt = true;
		animationComponent.Play (fireAnim);
	}
}
