/*
 * Copies the controls, gun camera, scope and target from its parent's AS_Bullet, then detaches so
 * it no longer moves with the parent, and turns to face the target each frame. When a ground hit
 * appears or the target vanishes, GunView waits, restores the scope view and gun camera, resets
 * time scale and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class LookAtHuman : MonoBehaviour 
{
	public GameObject target;
	public GameObject Controls;
	public GameObject GunCam;
	public GameObject Scope;
	public GameObject Parent;
	public bool shotFail;
    public bool LocalFail;
    void Start()
    {
		Controls = gameObject.transform.parent.GetComponent<AS_Bullet>().Controls;
		GunCam = gameObject.transform.parent.GetComponent<AS_Bullet>().GunCam;
		Scope = gameObject.transform.parent.GetComponent<AS_Bullet>().Scope;
		Parent = gameObject.transform.parent.gameObject;
		shotFail = Parent.GetComponent<AS_Bullet>().destroyed;

	    target = gameObject.transform.parent.GetComponent<AS_Bullet>().Target;
		// Unparenting must come last: after it, transform.parent is null and the reads above would
		// fail.
		gameObject.transform.parent = null;
	}
	void Update ()
    {
        #region Shot Fail
        // A ground-hit clone means a miss. Halving time scale makes GunView's one-second wait last
        // two real seconds, and LocalFail stops a new GunView from starting each frame.
        if (GameObject.Find("BulletHitGround(Clone)") && !LocalFail)
        {
            LocalFail = true;
            Time.timeScale = .5f;
            StartCoroutine(GunView());
        }
        #endregion
        // When the target is gone, it switches to the ragdoll clone if one exists and starts
        // returning to the gun view.
        if (target == null)
        {
            target = GameObject.Find("HumanRagdoll(Clone)");
            StartCoroutine(GunView());
        }
        #region LookAt Target

        if (target != null)
        {
			transform.LookAt(target.transform.position);
		}
        #endregion
    }
    #region Gun View Invoke
    IEnumerator GunView()
    {
		yield return new WaitForSeconds(1);
		Controls.SetActive(true);
		Scope.SetActive(true);
		GunCam.SetActive(true);
		GunCam.GetComponent<Camera>().enabled = true;
		Destroy(this.gameObject);
		Time.timeScale = 1;
		print("timeScale = 1");
	}
	IEnumerator GunViewFail()
    {
		yield return new WaitForSeconds(1);
		Controls.SetActive(true);
		Scope.SetActive(true);
		GunCam.SetActive(true);
		GunCam.GetComponent<Camera>().enabled = true;
		Destroy(this.gameObject);
	}
    #endregion
}
