using UnityEngine;

public class TimeScale : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame

    void Update()
    {
        // Logs the time scale every frame, as a debugging aid.
        print(" Time Scale: " + Time.timeScale);

    }
}
