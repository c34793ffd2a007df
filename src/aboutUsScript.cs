/*
 * Handles the about-us dialog. Each link button opens an external page through
 * Application.OpenURL.
 */
using UnityEngine;

public class aboutUsScript : MonoBehaviour
{

    public GameObject[] otherDilogues;
    public GameObject aboutUsDialogue;
    // Use this for initialization
    void Start()
    {

    }

    public void facebookButtonClicked()
    {
        Application.OpenURL("http://www.facebook.com/ExampleStudio");
    }
    public void twitterButtonClicked()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }
    public void gPlusButtonClicked()
    {
        Application.OpenURL("https://plus.google.com/+ExampleStudioChannel/posts");
    }
    public void youtubeButtonClicked()
    {
        Application.OpenURL("https://www.youtube.com/user/examplestudio");
    }
    public void moreButtonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID&hl=en");
    }
    /// <summary>
    /// Only hides the dialog; the other GameObjects are left as they are.
    /// </summary>
    public void crossButtonClicked()
    {
        aboutUsDialogue.SetActive(false);
    }
    public void game1Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
    }
    public void game2Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");
    }
    public void game3Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3");
    }
    public void game4Clicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game4");
    }
    /// <summary>
    /// Logs a screen event before showing the dialog.
    /// </summary>
    public void aboutUsButtonClicked()
    {
        ConsoliAds.Instance.LogScreen("about us button  clicked");
        aboutUsDialogue.SetActive(true);
    }
}
