// Stand-in for the sniper kit that the scripts use (Gun, FPSInputController, DamageManager, AS_Bullet,
// AS_BulletHiter): the members the scripts call, worked out from what they call and show. Rounds are
// counted in src's arbazstaticclass.
using UnityEngine;
using UnityEngine.UI;

public class Gun : MonoBehaviour
{
	/// <summary>Zoom step 0..4, which MoveAround reads.</summary>
	public int IndexZoom;

	/// <summary>The bullet prefab copied into the scene on each shot.</summary>
	public GameObject Bullets;

	/// <summary>Copied to the point hit when a round hits no DamageManager.</summary>
	public GameObject BulletHitGround;

	public GameObject Controls;
	public GameObject GunCam;
	public GameObject Scope;
	public int Damage = 100;
	public float ReloadTime = 2f;

	bool scoped;

	/// <summary>Fires one round along the gun's forward.</summary>
	public void Shoot ()
	{
		if (arbazstaticclass.bullets <= 0) return;
		arbazstaticclass.bullets--;
		DamageManager target = null;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit))
		{
			target = hit.collider.GetComponent<DamageManager>();
			if (target == null && BulletHitGround != null) Instantiate(BulletHitGround, hit.point, Quaternion.identity);
		}
		if (Bullets != null)
		{
			AS_Bullet bullet = Instantiate(Bullets, transform.position, transform.rotation).GetComponent<AS_Bullet>();
			bullet.Controls = Controls;
			bullet.GunCam = GunCam;
			bullet.Scope = Scope;
			bullet.Target = target == null ? null : target.gameObject;
			bullet.destroyed = target == null;
		}
		if (target != null) target.ApplyDamage(Damage);
		if (arbazstaticclass.bullets == 0) Invoke("Reload", ReloadTime);
	}

	void Reload ()
	{
		arbazstaticclass.bullets = arbazstaticclass.assaultmodelevel1;
	}

	/// <summary>Toggles the scope; leaving it puts the zoom back to 0.</summary>
	public void Zoom ()
	{
		scoped = !scoped;
		if (!scoped) IndexZoom = 0;
	}

	public void ZoomIn ()
	{
		if (scoped && IndexZoom < 4) IndexZoom++;
	}

	public void ZoomOut ()
	{
		if (scoped && IndexZoom > 0) IndexZoom--;
	}
}

public class FPSInputController : MonoBehaviour
{
	public Gun Gun;

	public void Fire () { Gun.Shoot(); }
	public void Zoom () { Gun.Zoom(); }
	public void ZoomIn () { Gun.ZoomIn(); }
	public void ZoomOut () { Gun.ZoomOut(); }
}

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

/// <summary>The bullet copied by Gun: what LookAtHuman's bullet camera reads.</summary>
public class AS_Bullet : MonoBehaviour
{
	public GameObject Controls;
	public GameObject GunCam;
	public GameObject Scope;
	public GameObject Target;

	/// <summary>True when the round hit nothing it could damage.</summary>
	public bool destroyed;
}

/// <summary>Base class of NotRunningPrison; nothing in it is called.</summary>
public class AS_BulletHiter : MonoBehaviour { }
