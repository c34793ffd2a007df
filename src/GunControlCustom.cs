/*
 * Connects the sniper HUD buttons to FPSInputController. Fire hides the fire button image, fires,
 * then ScopeRecoil plays the scope animation, resets its scale and shows the scope only if still
 * zoomed. The fire button image comes back only after that. Zoom toggles the scope, the touch
 * speed and the zoom counters. Update shows the zoom-in and zoom-out buttons only while zoomed.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;


public class GunControlCustom : MonoBehaviour
{
    public GameObject FPS_Sniper;
    
    public GameObject Scope;
    public bool Zoom_Click=false;
    public GameObject FireButton;
    public GameObject Zoom_In;
    public GameObject Zoom_Out;
    /// <summary>
    /// ZoomIn and ZoomOut change Plus_Count and Minus_Count together, so after Zoom resets them to
    /// 0 and 4 their sum stays 4.
    /// </summary>
    public int Plus_Count=0;
    public int Minus_Count;
    
    private ParticleSystem ps;
    void OnStart()
    {
        
    }
    int count = 5;
    void Update()
    {
        if (Zoom_Click == true)
        {
            Zoom_In.SetActive(true);
            Zoom_Out.SetActive(true);
            
        }
        else
        {
            Zoom_In.SetActive(false);
            Zoom_Out.SetActive(false);
        }
    }
    

    

    /// <summary>
    /// Fires every 2 seconds by restarting itself after each shot.
    /// </summary>
    IEnumerator FireMission(){
        yield return new WaitForSeconds(2f);
        Fire();
        StartCoroutine(FireMission());
    }

    /// <summary>
    /// Toggles zoom every 2 seconds by restarting itself.
    /// </summary>
    IEnumerator ZoomMission() {
        yield return new WaitForSeconds(2f);
        Zoom();
        StartCoroutine(ZoomMission());
    }
    
    


    IEnumerator ScopeRecoil()
    {

        Scope.GetComponent<Animator>().enabled = true;

		if (arbazstaticclass.assaultmode) {
			// In assault mode both waits are 0.001 s; otherwise the animator runs 0.5 s and the
			// scope stays in its recoil state 1.5 s more.
			yield return new WaitForSeconds (0.001f);
		} else {
			yield return new WaitForSeconds (.5f);

		}
        Scope.GetComponent<Animator>().enabled =false;

        Scope.GetComponent<RectTransform>().localScale = new Vector3(1.11236f, 1.11236f, 1.11236f);
		if (arbazstaticclass.assaultmode) {
			yield return new WaitForSeconds (0.001f);
		} else {
			yield return new WaitForSeconds (1.5f);
		}
        if(Zoom_Click==true)
        {
            Scope.SetActive(true);
			
        }
        else
        {
            Scope.SetActive(false);
        }
        // The fire button image stays hidden from Fire until the whole recoil sequence has
        // finished.
        FireButton.GetComponent<Image>().enabled = true;
    }
    public void Fire()
    {
		
        FireButton.GetComponent<Image>().enabled = false;
		FPS_Sniper.GetComponent<FPSInputController>().Fire ();
        StartCoroutine(ScopeRecoil());
    }

    void setTimeScale()
    {

    }

    public void Zoom()
    {
        if (Zoom_Click == false)
        {

            FPS_Sniper.GetComponent<FPSInputController>().Zoom();
            Zoom_Click = true;
			Scope.SetActive (true);
            // Touch look speed is 0.02 while zoomed and goes back to 0.6 when zoom is turned off.
            FPS_Sniper.GetComponent<MoveAround>().touchSpeed = 0.02f;
			
        }
        else
        {
            FPS_Sniper.GetComponent<FPSInputController>().Zoom();
            Zoom_Click = false;
			Scope.SetActive (false);
            Plus_Count = 0;
            Minus_Count = 4;
            FPS_Sniper.GetComponent<MoveAround>().touchSpeed = 0.6f;
        }
    }

    public void ZoomIn()
    {
        FPS_Sniper.GetComponent<FPSInputController>().ZoomIn();
        // FPSInputController zooms on every call, but the counters change only while zoomed. For
        // example, three ZoomIn calls after a reset give Plus_Count 3 and Minus_Count 1;
        // Plus_Count stops at 4.
        if (Zoom_Click == true)
        {
            if (Plus_Count != 4)
            {
                Plus_Count = Plus_Count + 1;
                
                Minus_Count = Minus_Count - 1;
            }
        }
    }
    public void ZoomOut()
    {
        FPS_Sniper.GetComponent<FPSInputController>().ZoomOut();
        if (Zoom_Click == true)
        {
            if (Minus_Count != 4)
            {
                Minus_Count = Minus_Count + 1;
                Plus_Count = Plus_Count - 1;

            }
        }
    }
}
