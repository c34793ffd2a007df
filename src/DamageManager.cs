using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A prisoner's or enemy's hit points: a round or a barrel blast takes them, and at 0 it leaves its
/// ragdoll, counts the kill for the mode when freeModeScript has handed it the counter, and is destroyed.
/// </summary>
public class DamageManager : MonoBehaviour
{
	public int hp = 100;

	/// <summary>The ragdoll prefab left where the body falls.</summary>
	public GameObject DeadReplacement;

	/// <summary>Set on free-mode prisoners: the kill is counted and shown.</summary>
	public Text killedCount;

	bool dead;

	public void ApplyDamage (int damage)
	{
		hp -= damage;
		if (hp <= 0 && !dead) Dead();
	}

	/// <summary>Sent by barrelkill to enemies in a blast.</summary>
	public void BarrelHurt ()
	{
		ApplyDamage(hp);
	}

	void Dead ()
	{
		dead = true;
		if (DeadReplacement != null) Instantiate(DeadReplacement, transform.position, transform.rotation);
		if (killedCount != null)
		{
			string key = arbazstaticclass.assaultmode ? "killCountInAssualtMode"
				: PlayerPrefs.GetInt("levelNumber", 1) == 22 ? "killCountInHardMode" : "killCountInEasyMode";
			int count = PlayerPrefs.GetInt(key) + 1;
			PlayerPrefs.SetInt(key, count);
			killedCount.text = count.ToString();
		}
		Destroy(gameObject);
	}
}
