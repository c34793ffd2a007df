/*
 * Prints the LevelCompleted PlayerPrefs value to the console every frame.
 */
using UnityEngine;

public class PPP : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {
        print("Player PRef 'LevelCOmpleted' : " + PlayerPrefs.GetInt("LevelCompleted"));
    }
}
