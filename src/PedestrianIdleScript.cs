/*
 * Fails the level when something whose root is tagged Car or Player collides with this pedestrian.
 * The collision only sets isHit. The next Update starts SlowMo, and GameOver ensures this happens
 * once. The trigger handlers test the same tags but do nothing.
 */
using UnityEngine;
using System.Collections;

public class PedestrianIdleScript : MonoBehaviour
{
    public bool isHit;
    public bool GameOver = false;
    void Start()
    {

    }
    void Update()
    {
        if (isHit == true && GameOver == false)
        {
            GameOver = true;
            StartCoroutine(SlowMo());
        }
    }

    IEnumerator SlowMo()
    {
        // Time runs at 0.2, so the 0.2 scaled-second wait lasts about one real second.
        Time.timeScale = 0.2f;
        yield return new WaitForSeconds(0.2f);

        GameObject.Find("LevelFail").GetComponent<FailScript>().FailClick();
        // The time scale is restored to 1 after FailClick returns.
        Time.timeScale = 1;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().transform.root.tag == "Car" || other.GetComponent<Collider>().transform.root.tag == "Player")
        {

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().transform.root.tag == "Car" || other.GetComponent<Collider>().transform.root.tag == "Player")
        {

        }

    }

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.transform.root.tag == "Car" || other.collider.transform.root.tag == "Player")
        {
            isHit = true;
        }
    }
    void OnCollisionExit(Collision other)
    {
    }
}
