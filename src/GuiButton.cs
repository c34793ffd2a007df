using UnityEngine;

/// <summary>
/// Holds the tap state that the two UI button events turn on and off.
/// </summary>
public class GuiButton : MonoBehaviour
{
    public bool isTap;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void isTapped_1()
    {
        isTap = true;
    }
    public void isTapped_2()
    {
        isTap = false;
    }
}
