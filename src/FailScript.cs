using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using SWS;

public class FailScript : MonoBehaviour
{
	public GameObject Loading;//Reference to the Loading object to call it after Retry or Before Return
	public GameObject GP_Controls;//GP_Controls object is reference to the parent object which enables control scheme, we need to disable it to perform fail/retry.
	public GameObject FailDialog;//Reference to the object which occurs on Failing.
    public bool DisplayAds;

    // Use this for initialization
    void Start ()
	{
        // This resets a pause or slow-motion left over from the previous scene.
        Time.timeScale = 1f;
	}
    public void FailClick()
    {
        int lvlNo = PlayerPrefs.GetInt("levelNumber", 1);
        ConsoliAds.Instance.LogScreen("career level number "+ lvlNo + "failed");
        Debug.Log("fail scriot ");
        // The ad call is put off by 1 second so the fail dialog appears first.
        Invoke("showADS", 1f);
        GP_Controls.SetActive(false);
        FailDialog.SetActive(true);


    }
    void showADS()
    {


        // AdsF counts fail screens across sessions. An ad is shown only when it is even, so every
        // other failure, starting with the second.
        int failCount = PlayerPrefs.GetInt("AdsF", 1);
        if (failCount % 2 == 0)
        {
            if (!ConsoliGSSUtills.areAdsRemoved())
            {
                Debug.Log("Consoli Ads, Call Sent for 2");
                ConsoliAds.Instance.ShowAd(2);
            }
            else {

                Debug.Log("Consoli Ads, Call Sent for 2 But Ads Removed");
            }
        }
        // The counter goes up even when ads are removed, so the alternation carries on.
        failCount++;

        PlayerPrefs.SetInt("AdsF", failCount);
    }
    public void Restart()
    {
        Loading.SetActive(true);
        // The delay below uses scaled time, so a time scale of 0 would hang it.
        Time.timeScale = 1;
        StartCoroutine(Restart_Delay());
    }

    public void MainMenu()
    {
        Loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(MainMenu_Delay());
    }

    IEnumerator Restart_Delay()
    {
        Time.timeScale = 1;
        yield return new WaitForSeconds(1);
        // This reloads the current scene by index.
        Application.LoadLevelAsync(Application.loadedLevel);
    }

    IEnumerator MainMenu_Delay()
    {
        Time.timeScale = 1;
        yield return new WaitForSeconds(1);
        // Scene index 0 is loaded as the main menu.
        Application.LoadLevelAsync(0);
    }
}
