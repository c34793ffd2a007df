/*
 * Opens a door once the player is inside its trigger and the FPS object's legacy animation is
 * playing "pick" (when isPick is set) or "open". After a delay it enables the door's Animator,
 * plays a sound chosen by the door's name, and then disables this component so the opening happens
 * once.
 */
using UnityEngine;
using System.Collections;

public class OpenDoor : MonoBehaviour
{
    /// <summary>
    /// Kept current by the trigger handlers for colliders whose root is tagged Player.
    /// </summary>
    public bool Entered = false;
    /// <summary>
    /// Set before the coroutine starts, so later frames do not start a second DoorOpen while the
    /// first is waiting.
    /// </summary>
    public bool CellOpen = false;
    public GameObject FPS;
    public GameObject ALP;
    public bool isPick;
    void Start()
    {

    }

    void Update()
    {

        if (isPick == true)
        {

            if (Entered == true && FPS.GetComponent<Animation>().IsPlaying("pick") && CellOpen == false)
            {
                CellOpen = true;

                StartCoroutine(DoorOpen());
            }
        }
        else
        {


            if (Entered == true && FPS.GetComponent<Animation>().IsPlaying("open") && CellOpen == false)
            {
                CellOpen = true;

                StartCoroutine(DoorOpen());
            }
        }
    }
    IEnumerator PrisonSounds()
    {
        yield return new WaitForSeconds(5f);
        ALP.SetActive(true);
    }

    IEnumerator DoorOpen()
    {
        // Waits the length of the "open" clip even when the "pick" animation triggered the
        // opening.
        yield return new WaitForSeconds(FPS.GetComponent<Animation>()["open"].length);
        gameObject.GetComponent<Animator>().enabled = true;
        if (gameObject.name == "Lockup_door")
        {
            // Sounds are picked by child position under the "Audios" object, so reordering its
            // children changes which sound plays.
            GameObject.Find("Audios").transform.GetChild(3).GetComponent<AudioSource>().Play();
            StartCoroutine(PrisonSounds());
        }
        if (gameObject.name == "Lockup_main_gate")
        {
            GameObject.Find("AudioLoop").SetActive(false);
        }
        if (gameObject.name.Contains("Outer"))
        {
            GameObject.Find("Audios").transform.GetChild(1).GetComponent<AudioSource>().Play();
        }
        if (gameObject.name == "MainGate")
        {
            GameObject.Find("Audios").transform.GetChild(0).GetComponent<AudioSource>().Play();
        }
        // Disabling this component stops Update but not running coroutines, so PrisonSounds still
        // activates ALP five seconds later.
        gameObject.GetComponent<OpenDoor>().enabled = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().transform.root.tag == "Player")
        {
            print(other.name);
            Entered = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<Collider>().transform.root.tag == "Player")
        {
            Entered = false;
        }
    }
}
