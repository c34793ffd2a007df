/*
 * Ends the intro sequence, either when the IntroCam collider enters this trigger or when SkipCall
 * runs. Both paths hide the intro camera, helicopter and skip-intro control, show the objective
 * and skip objects, and fill the health bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjShow : MonoBehaviour
{
    public GameObject Objective;
    public GameObject Skip;
    public GameObject SkipIntro;
    public Image HealthBar;
    public GameObject Heli;
    void Start()
    {

    }
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Collider>().name == "IntroCam")
        {
            other.gameObject.SetActive(false);
            Objective.SetActive(true);
            Heli.SetActive(false);
            Skip.SetActive(true);
            SkipIntro.SetActive(false);
            HealthBar.fillAmount = 1;
        }
    }

    public void SkipCall()
    {
        // Both objects are found by name, and GameObject.Find returns only active objects, so this
        // works only while they are still active.
        GameObject.Find("SkipIntro").SetActive(false);
        GameObject.Find("IntroCam").SetActive(false);
        Heli.SetActive(false);
        HealthBar.fillAmount = 1;
        SkipIntro.SetActive(false);
        Objective.SetActive(true);
        Skip.SetActive(true);

    }


}
