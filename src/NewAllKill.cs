/*
 * Decides each frame whether the level is won or lost and runs the per-level reactions to enemy
 * deaths. Update scans Enemy, where destroyed enemies read as null. Update also watches the shared
 * "gameOver" PlayerPrefs flag, which other scripts raise. On some levels it switches surviving
 * enemies onto spline paths or tells the camera script to play hostage animations. A win starts
 * GameComplete, while a loss can come from the pref, from an Enemy-tagged collider reaching this
 * trigger, or from Game_end_message. Each outcome path checks and sets GameOver first, so only one
 * outcome coroutine ever starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using ConsoliGSS;
using ALLEVAN;

public class NewAllKill : MonoBehaviour
{
    /// <summary>
    /// Order matters: levels 2 and 15 read slots 0 and 1 directly and level 7 reads slots 0 to 3,
    /// so those levels need at least that many entries. A destroyed enemy compares equal to null
    /// through Unity's overloaded ==, which is how deaths are detected.
    /// </summary>
    public GameObject[] Enemy;

    public GameObject[] firingEnemies;  //Important Only for assaults 8,7,12

    /// <summary>
    /// Recomputed by Update every frame; it ends true only when every Enemy entry is null.
    /// </summary>
    public Boolean allKilled = false;

    /// <summary>
    /// Set as soon as any outcome begins, and checked by every path that starts GameComplete or
    /// GameFail, so a second outcome cannot start.
    /// </summary>
    public Boolean GameOver = false;

    public StartCamScript camScript;

    public Text gameFailText;

    public Text count;
    /// <summary>
    /// Read once in Start from levelNumber (default 1) and used by all per-level branches in Update
    /// and the collision handler.
    /// </summary>
    private int currentLevel;
    /// <summary>
    /// One-shot flags for levels 2 and 15 so each reaction fires only on the first frame its
    /// condition holds. On level 15, humen2killed belongs to Enemy[0] and humen1killed to Enemy[1].
    /// </summary>
    bool humen1killed = false;
    bool humen2killed = false;
    void Start()
    {
        // Clears the shared failure flag, which NotRunningPrison sets to 1. Without this, a value
        // left from an earlier play would fail the level on the first Update.
        PlayerPrefs.SetInt("gameOver", 0);
        currentLevel = PlayerPrefs.GetInt("levelNumber", 1);
        humen1killed = false;
        humen2killed = false;
    }
    /// <summary>
    /// Returns false at the first live entry, and true when all entries are null or the array is
    /// empty.
    /// </summary>
    private bool checkFiringEnemies()
    {
        for (int i = 0; i < firingEnemies.Length; i++)
        {
            if (firingEnemies[i] != null)
            {
                return false;
            }
        }
        return true;
    }
    void Update()
    {
        // A null entry sets allKilled true and the first live entry sets it false and ends the
        // loop, so it stays true only if all entries are null. Example: [null, e, null] sets true
        // at index 0, then false at index 1, then breaks. With an empty array the loop does
        // nothing and allKilled keeps its previous value.
        for (int i=0; i < Enemy.Length; i++)
        {

            if (Enemy[i] == null)
            {
                allKilled = true;
            }
            else
            {
                allKilled = false;
                // The external gameOver pref is read only in this branch, so it can fail the level
                // only while at least one enemy is still alive.
                int gameOverFlag = PlayerPrefs.GetInt("gameOver", 0);
                if (gameOverFlag == 1 && !GameOver)
                {
                    Debug.Log("game fail called in update in alll kill script ");
                    StartCoroutine(GameFail());
                    GameOver = true;
                }
                break;
            }

        }

        // In assault mode on these levels, stopSoundonAllKill on this object's playerhealth is
        // called every frame once all firing enemies are gone.
        if (currentLevel == 8 || currentLevel == 7 || currentLevel == 12)
        {
            if (arbazstaticclass.assaultmode)
            {
                if (checkFiringEnemies())
                {
                    gameObject.GetComponent<playerhealth>().stopSoundonAllKill();
                }
            }
        }

        // Level 2 outside stealth and one-shot modes: when one of the first two enemies dies, the
        // survivor switches from its legacy Animation to spline movement. That movement is driven
        // by an Animator at half speed.
        if (currentLevel == 2 )
        {
            if (!SniperGamesConstant.isStealthMode && !arbazstaticclass.oneShotOneKillMode)
            {
                if (Enemy[0] == null)
                {
                    if (Enemy[1] != null && !humen1killed)
                    {
                        humen1killed = true;
                        Enemy[1].GetComponent<Animation>().enabled = false;
                        Enemy[1].GetComponent<SWS.splineMove>().enabled = true;
                        Enemy[1].GetComponent<Animator>().enabled = true;
                        Enemy[1].GetComponent<Animator>().speed = 0.5f;
                    }
                }
                else
                {
                    if (Enemy[1] == null)
                    {
                        if (Enemy[0] != null && !humen2killed)
                        {
                            humen2killed = true;
                            Enemy[0].GetComponent<Animation>().enabled = false;
                            Enemy[0].GetComponent<SWS.splineMove>().enabled = true;
                            Enemy[0].GetComponent<Animator>().enabled = true;
                            Enemy[0].GetComponent<Animator>().speed = 0.5f;
                        }
                    }
                }
            }

        }

        // Level 7 outside assault mode: once any of Enemy[0] to Enemy[3] is null, every survivor
        // among them switches to spline movement at 0.7 Animator speed. The nested checks only
        // decide which slot is found null first, and the result is the same. With no one-shot
        // flag, the same settings are applied again every frame while the condition holds.
        if (currentLevel == 7)
        {
            if (!arbazstaticclass.assaultmode)
            {
                if (Enemy[0] == null)
                {
                    if (Enemy[1] != null)
                    {
                        Enemy[1].GetComponent<Animation>().enabled = false;
                        Enemy[1].GetComponent<SWS.splineMove>().enabled = true;
                        Enemy[1].GetComponent<Animator>().enabled = true;
                        Enemy[1].GetComponent<Animator>().speed = 0.7f;
                    }
                    if (Enemy[2] != null)
                    {
                        Enemy[2].GetComponent<Animation>().enabled = false;
                        Enemy[2].GetComponent<SWS.splineMove>().enabled = true;
                        Enemy[2].GetComponent<Animator>().enabled = true;
                        Enemy[2].GetComponent<Animator>().speed = 0.7f;
                    }
                    if (Enemy[3] != null)
                    {
                        Enemy[3].GetComponent<Animation>().enabled = false;
                        Enemy[3].GetComponent<SWS.splineMove>().enabled = true;
                        Enemy[3].GetComponent<Animator>().enabled = true;
                        Enemy[3].GetComponent<Animator>().speed = 0.7f;
                    }
                }
                else
                {
                    if (Enemy[1] == null)
                    {
                        if (Enemy[0] != null)
                        {
                            Enemy[0].GetComponent<Animation>().enabled = false;
                            Enemy[0].GetComponent<SWS.splineMove>().enabled = true;
                            Enemy[0].GetComponent<Animator>().enabled = true;
                            Enemy[0].GetComponent<Animator>().speed = 0.7f;
                        }
                        if (Enemy[2] != null)
                        {
                            Enemy[2].GetComponent<Animation>().enabled = false;
                            Enemy[2].GetComponent<SWS.splineMove>().enabled = true;
                            Enemy[2].GetComponent<Animator>().enabled = true;
                            Enemy[2].GetComponent<Animator>().speed = 0.7f;
                        }
                        if (Enemy[3] != null)
                        {
                            Enemy[3].GetComponent<Animation>().enabled = false;
                            Enemy[3].GetComponent<SWS.splineMove>().enabled = true;
                            Enemy[3].GetComponent<Animator>().enabled = true;
                            Enemy[3].GetComponent<Animator>().speed = 0.7f;
                        }
                    }
                    else
                    {
                        if (Enemy[2] == null)
                        {
                            if (Enemy[0] != null)
                            {
                                Enemy[0].GetComponent<Animation>().enabled = false;
                                Enemy[0].GetComponent<SWS.splineMove>().enabled = true;
                                Enemy[0].GetComponent<Animator>().enabled = true;
                                Enemy[0].GetComponent<Animator>().speed = 0.7f;
                            }
                            if (Enemy[1] != null)
                            {
                                Enemy[1].GetComponent<Animation>().enabled = false;
                                Enemy[1].GetComponent<SWS.splineMove>().enabled = true;
                                Enemy[1].GetComponent<Animator>().enabled = true;
                                Enemy[1].GetComponent<Animator>().speed = 0.7f;
                            }
                            if (Enemy[3] != null)
                            {
                                Enemy[3].GetComponent<Animation>().enabled = false;
                                Enemy[3].GetComponent<SWS.splineMove>().enabled = true;
                                Enemy[3].GetComponent<Animator>().enabled = true;
                                Enemy[3].GetComponent<Animator>().speed = 0.7f;
                            }
                        }
                        else
                        {
                            if (Enemy[3] == null)
                            {
                                if (Enemy[0] != null)
                                {
                                    Enemy[0].GetComponent<Animation>().enabled = false;
                                    Enemy[0].GetComponent<SWS.splineMove>().enabled = true;
                                    Enemy[0].GetComponent<Animator>().enabled = true;
                                    Enemy[0].GetComponent<Animator>().speed = 0.7f;
                                }
                                if (Enemy[1] != null)
                                {
                                    Enemy[1].GetComponent<Animation>().enabled = false;
                                    Enemy[1].GetComponent<SWS.splineMove>().enabled = true;
                                    Enemy[1].GetComponent<Animator>().enabled = true;
                                    Enemy[1].GetComponent<Animator>().speed = 0.7f;
                                }
                                if (Enemy[2] != null)
                                {
                                    Enemy[2].GetComponent<Animation>().enabled = false;
                                    Enemy[2].GetComponent<SWS.splineMove>().enabled = true;
                                    Enemy[2].GetComponent<Animator>().enabled = true;
                                    Enemy[2].GetComponent<Animator>().speed = 0.7f;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Level 15: each of the first two enemies' deaths calls the camera script once. The
        // argument is 0 for Enemy[0] and 3 for Enemy[1].
        if (currentLevel == 15)
        {
            if (Enemy[0] == null && !humen2killed)
            {
                camScript.stopPrsonAndPlayHostageFreeAnim(0);
                humen2killed = true;
            }
            if (Enemy[1] == null && !humen1killed)
            {
                camScript.stopPrsonAndPlayHostageFreeAnim(3);
                humen1killed = true;
            }
        }
        // Win path: runs on the first frame all enemies are null, unless a failure has already set
        // GameOver.
        if (allKilled && GameOver == false)
        {
            GameOver = true;

            // On these levels the camera script's stopPolice runs before the completion sequence
            // starts.
            if (currentLevel == 6 || currentLevel == 5 || currentLevel == 8 || currentLevel == 9 || currentLevel == 13 || currentLevel == 14 || currentLevel == 15)
            {
                camScript.stopPolice();
            }
            StartCoroutine(GameComplete());

        }
    }

    /// <summary>
    /// Re-enables the legacy Animation on the first two enemies and plays their "run" clip,
    /// skipping any that are already destroyed.
    /// </summary>
    void EnableAnimation()
    {
        if (Enemy[0] != null)
        {
            Enemy[0].GetComponent<Animation>().enabled = true;
            Enemy[0].GetComponent<Animation>().Play("run");
        }
        if (Enemy[1] != null)
        {
            Enemy[1].GetComponent<Animation>().enabled = true;
            Enemy[1].GetComponent<Animation>().Play("run");
        }
    }
    /// <summary>
    /// Success sequence: shows Controls and waits two scaled seconds. It then logs the completed
    /// level to ConsoliAds in assault or stealth mode and hands over to
    /// LevelCompleteScript.CompleteCall.
    /// </summary>
    IEnumerator GameComplete()
    {
        GameObject.Find("Controls").SetActive(true);

        yield return new WaitForSeconds(2f);

        if (arbazstaticclass.assaultmode)
        {
            // Re-reads levelNumber into a local that shadows the field.
            int currentLevel = PlayerPrefs.GetInt("levelNumber", 1);
            ConsoliAds.Instance.LogScreen("assualt level number " +currentLevel+ "completed");
        }
        else
        {
            if (SniperGamesConstant.isStealthMode)
            {
                int currentLevel = PlayerPrefs.GetInt("levelNumber", 1);
                ConsoliAds.Instance.LogScreen("stealth level number " + currentLevel + "completed");
            }
        }
        GameObject.Find("LevelComplete").GetComponent<LevelCompleteScript>().CompleteCall();
    }

    void OnTriggerEnter(Collider other)
    {
        // An object tagged Enemy entering this object's trigger fails the level, unless an outcome
        // has already started.
        if (other.transform.gameObject.tag == "Enemy")
        {
            if (!GameOver)
            {
                GameOver = true;
                if (arbazstaticclass.assaultmode)
                {
                    if (currentLevel == 12  || currentLevel == 8 || currentLevel == 7)
                    {
                        gameObject.GetComponent<playerhealth>().stopSoundonAllKill();
                        Debug.Log("Stopping sound on game fail for assualt mode  ");
                    }
                }
                StartCoroutine(GameFail());
            }

        }
    }
    /// <summary>
    /// Failure sequence. The fail text is assigned in order, so if both conditions hold, the
    /// level-4 one-shot message overwrites the wrong-prisoner message. If neither holds, the text
    /// is left unchanged.
    /// </summary>
    IEnumerator GameFail()
    {
        int killed = PlayerPrefs.GetInt("KilledInnocent", 0);
        if (killed == 1)
        {
            gameFailText.text = "Oh no! You killed the wrong prisoner";
        }
        if (arbazstaticclass.oneShotOneKillMode && currentLevel == 4)
        {
            gameFailText.text = "Oh no! The Sucider has Entered the Jail!";
        }
        if (SniperGamesConstant.isStealthMode)
        {
            int currentLevel = PlayerPrefs.GetInt("levelNumber", 1);
            ConsoliAds.Instance.LogScreen("Stealth level number " + currentLevel + " FAiled ");
        }
        // Freezes every remaining enemy: spline movement is paused where that component exists,
        // and the legacy Animation is stopped.
        for (int i = 0; i < Enemy.Length; i++)
        {
            if (Enemy[i] != null)
            {
                if (Enemy[i].GetComponent<SWS.splineMove>() != null)
                {
                    Enemy[i].GetComponent<SWS.splineMove>().Pause();
                }

                Enemy[i].GetComponent<Animation>().Stop();
            }
        }
        // Controls and Scope are looked up by name and hidden only if found.
        if (GameObject.Find("Controls"))
        {
            GameObject.Find("Controls").SetActive(false);
        }
        if (GameObject.Find("Scope"))
        {
            GameObject.Find("Scope").SetActive(false);
        }
        // Yields once before showing the fail screen through FailScript.FailClick.
        yield return new WaitForSeconds(0f);
        GameObject.Find("LevelFail").GetComponent<FailScript>().FailClick();
    }

    /// <summary>
    /// Called from other scripts. It always logs an assault failure for the current level, then
    /// starts the failure sequence only if no outcome has begun.
    /// </summary>
    public void Game_end_message()
    {
        int currentLevel = PlayerPrefs.GetInt("levelNumber", 1);
        ConsoliAds.Instance.LogScreen("assualt level number " + currentLevel+ " failed ");
        if (!GameOver)
        {
            GameOver = true;
            StartCoroutine(GameFail());
        }
    }
}
