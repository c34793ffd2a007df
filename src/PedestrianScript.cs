/*
 * Moving pedestrian that stops for a nearby car or player and fails the level when one hits it.
 * While a Car or Player root is inside the trigger, it pauses its spline and sets the Animator's
 * isNear. When that collider leaves, it clears isNear and resumes walking unless hit. A collision
 * sets isHit, and the next Update starts SlowMo once.
 */
using UnityEngine;
using System.Collections;

public class PedestrianScript : MonoBehaviour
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
        Time.timeScale = 1;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().transform.root.tag == "Car" || other.GetComponent<Collider>().transform.root.tag == "Player")
        {
            gameObject.GetComponent<SWS.splineMove>().Pause();
            gameObject.GetComponent<Animator>().SetBool("isNear", true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().transform.root.tag == "Car" || other.GetComponent<Collider>().transform.root.tag == "Player")
        {
            // A hit pedestrian is not resumed, so it stays paused through the fail sequence.
            if (!isHit)
            {
                gameObject.GetComponent<SWS.splineMove>().Resume();
            }

            gameObject.GetComponent<Animator>().SetBool("isNear", false);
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
