/*
 * A bullet entering this trigger schedules the shared "gameOver" pref to be set to 1 five scaled
 * seconds later. NewAllKill's Update turns that pref into a level failure.
 */
using UnityEngine;

public class NotRunningPrison : AS_BulletHiter
{
    public GameObject gameFailDialogue;
    public FailScript GF;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Bullet"))
        {
            print(" kuch to acha ho jae aj :( ");
            Invoke("gameFail", 5f);
        }
    }
    void gameFail()
    {
        PlayerPrefs.SetInt("gameOver", 1);
    }
}
