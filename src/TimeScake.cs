using UnityEngine;

public class TimeScake : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Logs the time scale every frame, as a debugging aid.
        print("TimeScale: " + Time.timeScale);
    }
}
