/*
 * A trigger that raises the static escaped event for Enemy-tagged objects and adds one to the
 * stored deadCount, then shows that count in killedCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class destroyPrisoner : MonoBehaviour
{
    
    public delegate void OnEscaped(GameObject go);
    public static event OnEscaped escaped;



    public Text killedCount;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.transform.tag == "Enemy")
        {
            escaped(other.gameObject);
        }

        // The count goes up on every trigger entry, whatever the tag of the object.
        int prisonerCount = PlayerPrefs.GetInt("deadCount", 0);
        prisonerCount++;

        killedCount.text = prisonerCount.ToString();

        PlayerPrefs.SetInt("deadCount", prisonerCount);

    }


}
