using UnityEngine;
using System.Collections;
using SWS;

/// <summary>
/// A box on the running prisoner's path: it stops the runner until its enemies are dead, or fails the
/// level when its time runs out first. AllKillScript stops both coroutines by name.
/// </summary>
public class PrisonerTrigger : MonoBehaviour
{
	public GameObject FPS;
	public GameObject[] Enemies;
	public float FailTime;

	void OnTriggerEnter (Collider other)
	{
		if (other.GetComponent<Collider>().transform.root == FPS.transform.root)
		{
			FPS.GetComponent<splineMove>().Pause();
			StartCoroutine("ResumeFPS");
			StartCoroutine("GameFail");
		}
	}

	IEnumerator ResumeFPS ()
	{
		for (int i = 0; i < Enemies.Length; i++)
		{
			while (Enemies[i] != null)
				yield return null;
		}
		StopCoroutine("GameFail");
		FPS.GetComponent<splineMove>().Resume();
	}

	IEnumerator GameFail ()
	{
		yield return new WaitForSeconds(FailTime);
		GameObject.Find("LevelFail").GetComponent<FailScript>().FailClick();
	}
}
