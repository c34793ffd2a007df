/*
 * Holds scene references to spotlights, tower guards and guards below; its Start and Update do
 * nothing with them.
 */
using UnityEngine;

public class PrisonBreakScript : MonoBehaviour
{
    public GameObject[] Spotlights;
    public GameObject[] TowerGuards1;
    public GameObject[] GuardsBelow;


    void Start()
    {
    }
    void Update()
    {

    }
}
