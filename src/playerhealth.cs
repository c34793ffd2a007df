using UnityEngine;

namespace ALLEVAN
{
	/// <summary>
	/// The player's health in assault levels, on the NewAllKill object: each hit plays the gunfire and
	/// lowers it, and when it runs out the level fails through NewAllKill.Game_end_message; later hits
	/// do nothing.
	/// </summary>
	public class playerhealth : MonoBehaviour
	{
		public float health = 100f;

		public void TakeDamage (float damage)
		{
			if (health <= 0) return;
			gameObject.GetComponent<AudioSource>().Play();
			health -= damage;
			if (health <= 0)
			{
				gameObject.GetComponent<NewAllKill>().Game_end_message();
			}
		}

		public void stopSoundonAllKill ()
		{
			gameObject.GetComponent<AudioSource>().Stop();
		}
	}
}
