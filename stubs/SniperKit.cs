// Stand-in for the sniper kit that the scripts use (Gun, FPSInputController, AS_Bullet, AS_BulletHiter):
// the members the scripts call, worked out from what they call and show. Rounds are counted in src's
// arbazstaticclass.
using UnityEngine;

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
		GameObject hitObject = null;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit))
		{
			hitObject = hit.collider.gameObject;
			target = hit.collider.GetComponent<DamageManager>();
			if (target == null && BulletHitGround != null) Instantiate(BulletHitGround, hit.point, Quaternion.identity);
		}
		if (Bullets != null)
		{
			AS_Bullet bullet = Instantiate(Bullets, transform.position, transform.rotation).GetComponent<AS_Bullet>();
			bullet.Controls = Controls;
			bullet.GunCam = GunCam;
			bullet.Scope = Scope;
			bullet.Target = hitObject;
			bullet.destroyed = target == null;
		}
		if (target != null) target.ApplyDamage(Damage);
		if (arbazstaticclass.bullets == 0) Invoke("Reload", ReloadTime);
	}

	void Reload ()
	{
		arbazstaticclass.bullets = arbazstaticclass.magazineSize;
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
