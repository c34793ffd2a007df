/*
 * Handles the end of a won level. CompleteCall stores unlock progress in PlayerPrefs for the
 * active mode, hides the gameplay controls, shows the completion dialog and runs showADS one
 * second later. The dialog's Next, Restart and MainMenu each show the loading object, set
 * Time.timeScale to 1 and start a coroutine that waits one second before loading a scene. The mode
 * comes from static flags: career is when stealth, assault and one-shot are all off.
 */
using UnityEngine;
using System.Collections;

public class LevelCompleteScript : MonoBehaviour
{
    public GameObject Loading;
    public GameObject GP_Controls;
    public GameObject CompleteDialog;
    public bool DisplayAds;
    private IEnumerator DestroyBanners()
    {
        yield return new WaitForSeconds(10);
    }
    void Awake()
    {
        if (!SniperGamesConstant.isStealthMode && !arbazstaticclass.oneShotOneKillMode)
        {
        }
    }
    /// <summary>
    /// Unlocks an achievement when the count about to be stored reaches 3, 6, 9, 13 or 18.
    /// CompleteCall calls this before it increments LevelCompleted, so the method adds one itself:
    /// a stored 5 becomes 6 and unlocks achievement_2.
    /// </summary>
    void showAchievment()
    {
        int levelsCompleted = PlayerPrefs.GetInt("LevelCompleted", 1);
        levelsCompleted += 1;
        if (levelsCompleted == 3)
        {
            GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_1);
        }
        if (levelsCompleted == 6)
        {
            GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_2);
        }
        if (levelsCompleted == 9)
        {
            GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_3);
        }
        if (levelsCompleted == 13)
        {
            GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_4);
        }
        if (levelsCompleted == 18)
        {
            GooglePlayCenterWrapper.unlockAchievement(GooglePlayCenterWrapper.achievement_5);
        }
    }

    public void CompleteCall()
    {
        // The level just played. Next_Delay writes this key; it is 1 if the key was never set.
        int currentLevel = PlayerPrefs.GetInt("levelNumber", 1);
        ConsoliAds.Instance.LogScreen("career level number " + currentLevel + "  comepleted");
        // GameObject.Find only returns active objects, so once GP is deactivated, later calls skip
        // this step.
        if (GameObject.Find("GP"))
        {
            GameObject.Find("GP").SetActive(false);
        }

        // Career progress grows only when the finished level is at or beyond the stored count, and
        // it has no cap. With a stored 4, finishing level 4 gives 5, while replaying level 2
        // leaves 4.
        if (!SniperGamesConstant.isStealthMode && !arbazstaticclass.assaultmode && !arbazstaticclass.oneShotOneKillMode)
        {
            int no_of_levels = PlayerPrefs.GetInt("LevelCompleted", 1);
            print("level unlocked   : " + no_of_levels);
            if (no_of_levels <= currentLevel)
            {
                showAchievment();
                no_of_levels++;
                PlayerPrefs.SetInt("LevelCompleted", no_of_levels);
                print("level unlocked  after addition : " + no_of_levels);
            }
            else
            {
                print("level unlocked  not working  ");
            }
        }
        else if (arbazstaticclass.assaultmode)
        {
            // Assault uses the same at-or-beyond rule but is clamped at 8. A stored 8 on level 8
            // would become 9 and is saved as 8.
            int no_of_levels = PlayerPrefs.GetInt("AssaultLevelCompleted", 1);
            print("level unlocked   : " + no_of_levels);
            if (no_of_levels <= currentLevel)
            {
                no_of_levels++;
                if (no_of_levels >= 8)
                {
                    PlayerPrefs.SetInt("AssaultLevelCompleted", 8);
                    print("level unlocked  after addition : " + no_of_levels);
                }
                else
                {
                    PlayerPrefs.SetInt("AssaultLevelCompleted", no_of_levels);
                }
            }
            else
            {
                print("level unlocked  not working  ");
            }
        }
        else if (arbazstaticclass.oneShotOneKillMode)
        {

            // Unlike the other modes, one-shot progress advances only when the level equals the
            // stored count exactly. A stored 2 on level 2 gives 3, but level 3 leaves it at 2.
            int no_of_levels = PlayerPrefs.GetInt("OneShotOneKillLevelCompleted", 1);
            print("level unlocked   : " + no_of_levels);
            if (no_of_levels == currentLevel)
            {
                no_of_levels++;
                Debug.Log("setting level limit here ");
                // One-shot unlocks are capped at 4.
                if (no_of_levels >= 4)
                {
                    PlayerPrefs.SetInt("OneShotOneKillLevelCompleted", 4);
                    print("level unlocked  after addition : " + no_of_levels);
                }
                else
                {
                    PlayerPrefs.SetInt("OneShotOneKillLevelCompleted", no_of_levels);
                }
            }
            else
            {
                print("level unlocked  not working  ");
            }
        }
        else
        {
            // Reached only when no other mode matched, meaning stealth mode. It uses the
            // at-or-beyond rule, clamped at 5.
            int no_of_levels = PlayerPrefs.GetInt("StealthLevelCompleted", 1);
            print("level unlocked   : " + no_of_levels);
            if (no_of_levels <= currentLevel)
            {
                no_of_levels++;

                Debug.Log("setting level limit here ");
                if (no_of_levels >= 5)
                {
                    PlayerPrefs.SetInt("StealthLevelCompleted", 5);
                    print("level unlocked  after addition : " + no_of_levels);
                }
                else
                {
                    PlayerPrefs.SetInt("StealthLevelCompleted", no_of_levels);
                }
            }
            else
            {
                print("level unlocked  not working  ");
            }
        }

        // Invoke finds the method by its name string, so renaming showADS stops the ad without an
        // error. The dialog appears at once.
        Invoke("showADS", 1.0f);
        GP_Controls.SetActive(false);
        CompleteDialog.SetActive(true);
    }

    /// <summary>
    /// Requests an interstitial on every other completion. Ads starts at 1 and goes up on each
    /// call, so the ad is requested when the stored value is even (2nd, 4th, ... call). Removed ads
    /// skip the request but still advance the counter.
    /// </summary>
    void showADS()
    {
        int adscount = PlayerPrefs.GetInt("Ads", 1);
        if (adscount % 2 == 0)
        {
            if (!ConsoliGSSUtills.areAdsRemoved())
            {
                Debug.Log("Consoli Ads, Call Sent for 2");
                ConsoliAds.Instance.ShowAd(2);
            }
            else
            {
                Debug.Log("Consoli Ads, Call Sent for 2 But Ads Removed");
            }
        }
        adscount++;
        PlayerPrefs.SetInt("Ads", adscount);
    }
    /// <summary>
    /// Time scale is reset before the coroutine starts because WaitForSeconds uses scaled time and
    /// would never finish while the game is paused.
    /// </summary>
    public void Next()
    {
        Time.timeScale = 1;
        GP_Controls.SetActive(true);
        CompleteDialog.SetActive(false);
        Loading.SetActive(true);
        StartCoroutine(Next_Delay());
    }
    public void Restart()
    {
        Loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(Restart_Delay());
    }
    public void MainMenu()
    {
        Loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(MainMenu_Delay());
    }
    /// <summary>
    /// Reloads the current scene by build index and leaves levelNumber as it is, so the same level
    /// is played again.
    /// </summary>
    IEnumerator Restart_Delay()
    {
        Time.timeScale = 1;
        yield return new WaitForSeconds(1);
        Application.LoadLevelAsync(Application.loadedLevel);
    }
    IEnumerator MainMenu_Delay()
    {

        Time.timeScale = 1;
        yield return new WaitForSeconds(1);
        if (!ConsoliGSSUtills.areAdsRemoved())
        {
            ConsoliAds.Instance.ShowAd(1);
        }
        Application.LoadLevelAsync("MainMenu");

    }
    /// <summary>
    /// Moves levelNumber to the next level for the active mode and loads gunSelection (career,
    /// stealth) or gunSelection 1 (assault, one-shot). At the mode's last level (20, 5, 13, 4) it
    /// wraps to 1 instead. For example, assault level 6 stores 7.
    /// </summary>
    IEnumerator Next_Delay()
    {
        int currentLevel = PlayerPrefs.GetInt("levelNumber", 1);


        if (!SniperGamesConstant.isStealthMode && !arbazstaticclass.assaultmode && !arbazstaticclass.oneShotOneKillMode)
        {
            Time.timeScale = 1;
            if (currentLevel == 20)
            {
                Time.timeScale = 1;
                PlayerPrefs.SetInt("levelNumber", 1);
                yield return new WaitForSeconds(1);
                Application.LoadLevelAsync("gunSelection");
            }
            else
            {
                Time.timeScale = 1;
                yield return new WaitForSeconds(1);
                currentLevel++;
                PlayerPrefs.SetInt("levelNumber", currentLevel);
                Application.LoadLevelAsync("gunSelection");
            }
        }
        else if (SniperGamesConstant.isStealthMode)
        {
            Time.timeScale = 1;

            if (currentLevel == 5)
            {
                Time.timeScale = 1;
                PlayerPrefs.SetInt("levelNumber", 1);
                yield return new WaitForSeconds(1);
                Application.LoadLevelAsync("gunSelection");

            }
            else
            {
                Time.timeScale = 1;
                yield return new WaitForSeconds(1);
                currentLevel++;
                PlayerPrefs.SetInt("levelNumber", currentLevel);
                Application.LoadLevelAsync("gunSelection");

            }
        }
        else if (arbazstaticclass.assaultmode)
        {

            Time.timeScale = 1;
            if (currentLevel == 13)
            {
                Time.timeScale = 1;
                PlayerPrefs.SetInt("levelNumber", 1);
                yield return new WaitForSeconds(1);
                Application.LoadLevelAsync("gunSelection 1");
            }
            else
            {
                Time.timeScale = 1;
                yield return new WaitForSeconds(1);
                currentLevel++;
                PlayerPrefs.SetInt("levelNumber", currentLevel);
                Debug.Log("AssaultLevelCompleted is : " + currentLevel);
                // Assault and one-shot also write the new level number straight into their
                // completed key, on top of what CompleteCall stored.
                PlayerPrefs.SetInt("AssaultLevelCompleted", currentLevel);
                Application.LoadLevelAsync("gunSelection 1");
            }
        }
        else if (arbazstaticclass.oneShotOneKillMode)
        {
            Time.timeScale = 1;
            if (currentLevel == 4)
            {
                Time.timeScale = 1;
                PlayerPrefs.SetInt("levelNumber", 1);
                yield return new WaitForSeconds(1);
                Application.LoadLevelAsync("gunSelection 1");

            }
            else
            {
                Time.timeScale = 1;
                yield return new WaitForSeconds(1);
                currentLevel++;
                PlayerPrefs.SetInt("levelNumber", currentLevel);
                Debug.Log("OneShotOneKillLevelCompleted is : " + currentLevel);
                PlayerPrefs.SetInt("OneShotOneKillLevelCompleted", currentLevel);
                Application.LoadLevelAsync("gunSelection 1");

            }
        }
    }
}
