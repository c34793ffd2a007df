/*
 * Fails the level when a collider whose root is tagged Car or Player enters this trigger. It first
 * slows time to a third, then calls FailScript.FailClick after one yield.
 */
using System.Collections;
using UnityEngine;

public class NewWaterKillScript : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().transform.root.tag == "Car" || other.GetComponent<Collider>().transform.root.tag == "Player")
        {
            // Nothing in this script restores the time scale. Each qualifying entry starts another
            // CallFail coroutine.
            Time.timeScale = 0.33f;
            StartCoroutine(CallFail());
        }
    }
    IEnumerator CallFail()
    {
        yield return new WaitForSeconds(0f);
        GameObject.Find("LevelFail").GetComponent<FailScript>().FailClick();
    }
}
