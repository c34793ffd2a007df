/*
 * Gates a jail-cell sequence behind a package panel. Start freezes all guards by disabling their
 * spline movement and legacy animation. When the player enters the trigger, it shows the panel,
 * hides gameplay controls and calls Forward_2 and Backward_2 on the FPS controller. OK then closes
 * the panel, restores the controls, shows the baton and enables the cell's OpenDoor. OK also
 * unfreezes the guards, sets isOut on the controller, and deactivates this object so the trigger
 * cannot fire again.
 */
using UnityEngine;

public class PackageScript : MonoBehaviour
{
    public GameObject PackageObj;
    public GameObject JailCell;
    public GameObject Baton;
    public GameObject GP_Controls;
    public GameObject FPS;
    public GameObject[] Guards;
    // Use this for initialization
    void Start()
    {
        // Every Guards entry must have both a splineMove and an Animation component.
        for (int i = 0; i < Guards.Length; i++)
        {
            Guards[i].GetComponent<SWS.splineMove>().enabled = false;
            Guards[i].GetComponent<Animation>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().transform.root.tag == "Player")
        {
            PackageObj.SetActive(true);
            GP_Controls.SetActive(false);
            FPS.GetComponent<FPS_Controller>().Forward_2();
            FPS.GetComponent<FPS_Controller>().Backward_2();
        }
    }

    public void OK()
    {
        PackageObj.SetActive(false);
        GP_Controls.SetActive(true);
        Baton.SetActive(true);

        //open Cell door
        JailCell.GetComponent<OpenDoor>().enabled = true;

        for (int i = 0; i < Guards.Length; i++)
        {
            Guards[i].GetComponent<SWS.splineMove>().enabled = true;
            Guards[i].GetComponent<Animation>().enabled = true;
        }
        FPS.GetComponent<FPS_Controller>().isOut = true;

        gameObject.SetActive(false);
    }
}
