using UnityEngine;
using ALLEVAN;

/// <summary>
/// Fires at the player every fireRate seconds while enabled; StartCamScript enables it.
/// </summary>
public class navenemyfire : MonoBehaviour
{
	public playerhealth player;
	public float fireRate = 1f;
	public float damage = 10f;
	float timer;

	void Update ()
	{
		timer += Time.deltaTime;
		if (timer >= fireRate)
		{
			timer = 0;
			player.TakeDamage(damage);
		}
	}
}
