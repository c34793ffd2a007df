/*
 * Runs one guard's detection of the player and its knockdown. Each frame, while the view cone
 * reports the player inside it, a linecast checks line of sight. Seeing the player up close starts
 * a 3-second suspicion wait; seeing the player farther away ends the game at once. A player
 * standing in this guard's trigger while the hero plays "hit" knocks the guard out, and a bullet
 * or GuardShot drops it too. The flags PlayerDetected, PlayerBehind and GuardDown are shared by
 * these paths and keep each of them from starting twice. GameOver plays a timed failure sequence
 * that ends in FailScript.FailClick.
 */
using UnityEngine;
using System.Collections;

public class GuardAlert : MonoBehaviour
{
	public bool TempStop = false;
	public GameObject Guard;
	public GameObject GuardCam;
	public GameObject FOV_Cone;
	public Transform FPS;
	public GameObject Hero;
	public GameObject HeroDeathCam;
	public GameObject GP_Controls;
	public GameObject FailDialog;
	public GameObject Q_Mark;
	public GameObject Blood;
	public bool PlayerDetected=false;
	public bool PlayerBehind=false;
	public bool GuardDown=false;
	public GameObject MuzzleFlash;
	public bool isCamOff = false;
	int guardSoundIndex;

	public BoxCollider Collider1;
	public BoxCollider Collider2;
	private void Start()
	{
		Guard = this.gameObject;
	}
	
	private void Update()
	{

		// The distance between the guard and the player.
		float dist = (this.gameObject.transform.position - FPS.position).magnitude;		
		RaycastHit hit;		
		
		// Runs only while the view cone reports the player, the player is not already detected and
		// the guard is still up.
		if ( FOV_Cone.GetComponent<FOV_Script>().PlayerMesh == true && PlayerDetected == false && GuardDown == false)
		{
			// Linecast reports the first collider between guard and player. If that is anything
			// but the Player tag, detection is retried on the next frame.
			if (Physics.Linecast (transform.position, FPS.position, out hit))
			{
				if (hit.collider.gameObject.tag == "Player")
				{
					print("Player detected");
					PlayerDetected = true;

					// At one unit or less the guard turns suspicious and decides after a delay;
					// farther away, being seen ends the game immediately.
					if (dist <= 1)
					{
						StartCoroutine(WaitForGO());
					}
					else
					{
						GameOver();
					}

				}
				else
				{
					print ("Item in the way: " + hit.collider.gameObject.name);
				}
			}
		}
		
		// GuardDown and the disabled colliders and view cone make this takedown start only once.
		if (PlayerBehind == true && Hero.GetComponent<Animation>().IsPlaying("hit") && GuardDown == false)
		{
			Collider1.enabled = false;
			Collider2.enabled=false;
			FOV_Cone.SetActive(false);
			GuardDown =true;
			StopCoroutine("GuardKO");
			StartCoroutine(GuardKO());
		}
		
	}
	
	IEnumerator GuardKO ()
	{
		// Waits for two thirds of the hero's "hit" clip (length / 1.5; a 0.9 s clip gives 0.6 s).
		// It then stops the guard sound chosen by guardSoundIndex in OnTriggerEnter.
		yield return new WaitForSeconds (Hero.GetComponent<Animation>()["hit"].length/1.5f);
		GameObject.Find("GuardSound").transform.GetChild(guardSoundIndex).GetComponent<AudioSource>().Stop();
		GameObject.Find("Audios").transform.GetChild(2).GetComponent<AudioSource>().Play();
		Guard.GetComponent<SWS.splineMove>().Stop();
		Guard.GetComponent<BoxCollider>().enabled = false;
		Guard.GetComponent<Animation>().Play("down");
		yield return new WaitForSeconds (Guard.GetComponent<Animation>()["down"].length);
		gameObject.GetComponent<GuardAlert>().enabled = false;
		// The object is destroyed 4 seconds after the "down" clip ends.
		Destroy(gameObject,4f);
	}
	
	IEnumerator WaitForGO ()
	{
		Q_Mark.SetActive(true);
		Guard.GetComponent<SWS.splineMove>().Pause();
		Guard.GetComponent<Animation>().Play("susp2");
		yield return new WaitForSeconds (3f);
		// After 3 seconds the guard acts only if it is still up and FPS_Controller.isOut is true.
		// Otherwise the coroutine ends without changing anything.
		if (GuardDown == false && FPS.gameObject.GetComponent<FPS_Controller>().isOut == true)
		{
			// If the player is still in the cone the game ends; if not, the guard resumes its path
			// and can detect the player again.
			if (FOV_Cone.GetComponent<FOV_Script>().PlayerMesh == true)
			{
				GameOver();
				Q_Mark.SetActive(false);
			}
			else
			{
				Guard.GetComponent<SWS.splineMove>().Resume();
				Guard.GetComponent<Animation>().Play("walk");
				PlayerDetected = false;
				Q_Mark.SetActive(false);
			}
		}
		
	}
	
	public void GameOver()
	{

		if (isCamOff)
		{
			GameObject.Find ("TPC").GetComponent<Camera>().enabled = true;
			GameObject.Find ("GunView").SetActive(false);
		}


	
		GP_Controls.SetActive(false);
		FPS.GetComponent<FPS_Controller>().Forward_2();
		FPS.GetComponent<FPS_Controller>().Backward_2();
		FOV_Cone.SetActive(false);
		Guard.GetComponent<SWS.splineMove>().Stop();
		Guard.transform.LookAt(FPS.position);
		// GuardCam shows the guard turning toward the player during the failure sequence.
		GuardCam.SetActive(true);
		Guard.GetComponent<Animation>().Play("susp2");
		StartCoroutine(GO_Delay());
	}
	
	IEnumerator GO_Delay ()
	{
		// WaitForSeconds uses scaled time. After timeScale becomes 0.5, the 2 s and 2.5 s waits
		// take 4 s and 5 s in real time.
		yield return new WaitForSeconds (Guard.GetComponent<Animation>()["susp2"].length);
		Guard.GetComponent<Animation>().Play("alert");
		GuardCam.SetActive(false);

		if (isCamOff)
			GameObject.Find ("TPC").GetComponent<Camera>().enabled = true;


		yield return new WaitForSeconds (1f);
		HeroDeathCam.SetActive(true);
		// Slow motion lasts until the later line that resets timeScale to 1, just before the fail
		// dialog.
		Time.timeScale = 0.5f;
		StartCoroutine (Muzzle());
		Hero.gameObject.GetComponent<Animation>().Play("knockout");

		yield return new WaitForSeconds (2f);


		HeroDeathCam.SetActive(false);

		if (isCamOff)
			GameObject.Find ("TPC").GetComponent<Camera>().enabled = true;

		Hero.gameObject.GetComponent<Animation>().Play("knockout");

		yield return new WaitForSeconds (2.5f);

		Time.timeScale = 1f;


		FailDialog.SetActive(true);

		yield return new WaitForSeconds(2f);

		FailDialog.SetActive(false);
		GameObject.Find("LevelFail").GetComponent<FailScript>().FailClick();
	}

	/// <summary>
	/// Shows the flash for 0.1 s and hides it for 0.1 s, then restarts itself, so it keeps
	/// flickering in 0.2 s cycles.
	/// </summary>
	IEnumerator Muzzle()
	{
		MuzzleFlash.SetActive (true);

		yield return new WaitForSeconds (0.1f);

		MuzzleFlash.SetActive (false);

		yield return new WaitForSeconds (0.1f);

		StartCoroutine(Muzzle());
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().transform.root.tag == "Player")
		{
			PlayerBehind = true;
			// The integer Random.Range gives 0 or 1, choosing one of the first two children of
			// "GuardSound". GuardKO stops the child with the same index.
			guardSoundIndex = Random.Range(0,2);
			if (GuardDown == false)
			{
				GameObject.Find ("GuardSound").transform.GetChild(guardSoundIndex).GetComponent<AudioSource>().Play();
			}
		}
		
		// A bullet entering the trigger drops the guard the same way GuardShot does, and the
		// object is destroyed 4 seconds later.
		if (other.GetComponent<Collider>().transform.root.tag == "Bullet")
		{
			print ("bullet entered");
			FOV_Cone.SetActive(false);
			GuardDown = true;
			Guard.GetComponent<SWS.splineMove>().Stop();
			Guard.GetComponent<Animation>().Play("down");
			StartCoroutine(DestroyGO());
		}
	}

	/// <summary>
	/// Public entry for the shot-down path, for callers that do not go through the bullet trigger.
	/// </summary>
	public void GuardShot()
	{
			FOV_Cone.SetActive(false);
			GuardDown = true;
			Guard.GetComponent<SWS.splineMove>().Stop();
			Guard.GetComponent<Animation>().Play("down");
			StartCoroutine(DestroyGO());

	}

	IEnumerator DestroyGO ()
	{
		yield return new WaitForSeconds (4f);
		Destroy (this.gameObject);
	}
	
	private void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Collider>().transform.root.tag == "Player")
		{
			// Clearing the flag means the takedown in Update only works while the player is inside
			// this trigger.
			PlayerBehind = false;
		}
	}
}
