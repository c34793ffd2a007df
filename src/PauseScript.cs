/*
 * Drives the pause menu. Pausing hides Controls, plays the root AudioSource and almost stops time.
 * It then switches the Canvas to ScreenSpaceCamera and requests an ad unless ads are removed.
 * Resume reverses each of these steps. Restart and Main Menu show Loading, restore time, wait one
 * second, and then reload the current scene or load MainMenu.
 */
using UnityEngine;
using System.Collections;
using ConsoliGSS;


public class PauseScript : MonoBehaviour
{
    public GameObject Loading;
    GameObject Controls;
    GameObject GP;
    public void PauseButtonClick()
    {
        // Controls is cached here; ResumeButtonClick uses it and would throw if pause never ran.
        Controls = GameObject.Find("Controls");
        Controls.SetActive(false);
        transform.root.GetComponent<AudioSource>().Play();
        // At this time scale, a one-second WaitForSeconds would take about 1,000,000 real seconds,
        // roughly 11.6 days.
        Time.timeScale = 0.000001f;
        gameObject.SetActive(true);

        Canvas c = GameObject.Find("Canvas").GetComponent<Canvas>();
        // ResumeButtonClick switches this back to ScreenSpaceOverlay.
        c.renderMode = RenderMode.ScreenSpaceCamera;

        showAdOnPause();
    }

    void showAdOnPause()
    {
        // No ad is requested when ConsoliGSSUtills reports ads as removed.
        if (!ConsoliGSSUtills.areAdsRemoved())
        {
            Debug.Log("Consoli Ads, Call Sent for 3");
            ConsoliAds.Instance.ShowAd(3);
        }
        else
        {
            Debug.Log("Consoli Ads, Call Sent for 3. But Ads Removed");
        }
    }

    public void ResumeButtonClick()
    {
        Controls.SetActive(true);
        transform.root.GetComponent<AudioSource>().Play();
        Time.timeScale = 1f;
        gameObject.SetActive(false);
        Canvas c = GameObject.Find("Canvas").GetComponent<Canvas>();
        c.renderMode = RenderMode.ScreenSpaceOverlay;

    }

    public void MainMenuButtonClick()
    {
        Loading.SetActive(true);
        transform.root.GetComponent<AudioSource>().Play();
        Time.timeScale = 1f;
        StartCoroutine(MainMenu_Delay());
    }


    public void RestartButtonClick()
    {
        Loading.SetActive(true);

        // Time must be restored before the coroutine, because its WaitForSeconds uses scaled time
        // and would otherwise barely advance.
        Time.timeScale = 1f;
        StartCoroutine(Restart_Delay());
    }
    IEnumerator Restart_Delay()
    {
        Time.timeScale = 1f;

        yield return new WaitForSeconds(1f);
        // Reloads the current scene by index through the legacy Application scene API.
        Application.LoadLevelAsync(Application.loadedLevel);
    }
    IEnumerator MainMenu_Delay()
    {
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1f);
        if (!ConsoliGSSUtills.areAdsRemoved())
        {
            // A main-menu ad is requested before the load unless ads are removed.
            ConsoliAds.Instance.ShowAd(1);
        }
        Application.LoadLevelAsync("MainMenu");
    }
}
