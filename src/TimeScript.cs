/*
 * Counts a level timer down once per second from TimerVal and shows it in TimerText. When the
 * timer reaches zero, it shows FailReasonD and calls the fail screen 2 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{

    public Text TimerText;
    public float TimerVal;
    public Image TimerBG;
    public bool StartScaling;

    public GameObject GP_Controls;
    public GameObject FailReasonD;
    public bool failCall;

    // Use this for initialization
    void Start()
    {
        TimerText.text = TimerVal.ToString();
    }

    void OnEnable()
    {
        StartCoroutine(TimeCounter());
    }


    IEnumerator TimerStart()
    {
        yield return new WaitForSeconds(3.0f);
        StartCoroutine(TimeCounter());
    }


    /// <summary>
    /// Each pass starts the next one, so the countdown continues for as long as the object stays
    /// active. Example: starting at 60, StartScaling is set after 30 ticks.
    /// </summary>
    IEnumerator TimeCounter()
    {
        yield return new WaitForSeconds(1.0f);
        TimerVal -= 1.0f;
        TimerText.text = TimerVal.ToString();
        StartCoroutine(TimeCounter());
        if (TimerVal <= 30.0f)
        {
            StartScaling = true;
        }
    }

    IEnumerator FailSeq()
    {
        yield return new WaitForSeconds(2.0f);

        GameObject.Find("LevelFail").GetComponent<FailScript>().FailClick();
    }

    // Update is called once per frame
    void Update()
    {
        // failCall makes this run only once. It needs TimerVal to land exactly on 0, which holds
        // when the timer starts at a whole number.
        if (TimerVal == 0 && failCall == false)
        {
            failCall = true;
            FailReasonD.SetActive(true);
            StartCoroutine(FailSeq());
        }

        if (GP_Controls.activeSelf)
        {
        }

        if (StartScaling)
        {
        }
    }
}
