/*
 * Treats the fill of a UI Image as health. The first time the fill reaches 0, this hides the
 * controls and calls FailScript.FailClick 1 second later. The fill is set to full 3 seconds after
 * start. If healthReset is 13, it is set to full again 10 seconds after that.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;


public class HealthFailScript : MonoBehaviour
{
    public bool Car_Exist;
    public GameObject Car;
    public GameObject GP_Controls;
    public Image Health;
    public bool GameOver = false;
    public float healthReset = 0f;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(ResetHealth());

    }

    IEnumerator ResetHealth()
    {
        yield return new WaitForSeconds(3f);
        Health.fillAmount = 1 ;
        if (healthReset == 13f)
        {
            yield return new WaitForSeconds(healthReset - 3f);
            Health.fillAmount = 1f;
        }

        
    }
    // Update is called once per frame
    void Update()
    {
        if (Health.fillAmount <=0f && GameOver == false)
        {
            GameOver = true;
            StartCoroutine(GameOverCall());
        }
    }


    IEnumerator GameOverCall()
    {
        GP_Controls.SetActive(false);

        yield return new WaitForSeconds(1f);


        GameObject.Find("LevelFail").GetComponent<FailScript>().FailClick();
    }
}
