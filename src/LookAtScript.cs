/*
 * Turns this object each frame to face target's position, doing nothing while target is unset.
 */
using UnityEngine;


public class LookAtScript : MonoBehaviour 
{
	public GameObject target;

    private void OnEnable()
    {
        if(gameObject.tag.Equals("animatedCamera"))
        {
           
        }
    }
    void Update ()
    {
		if (target != null)
        {
			transform.LookAt(target.transform.position);
		}
	}	
}
