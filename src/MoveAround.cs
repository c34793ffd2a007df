using UnityEngine;
using System.Collections;

/// <summary>
/// Touch aiming that orbits the camera around the target, with drag speed reduced at higher zoom
/// levels.
/// </summary>
public class MoveAround : MonoBehaviour
{
	public GameObject Gun;
    #region Settings
    public float RotationSpeed = 2.0f;
	public float touchSpeed = 2.0f;
	public float MinRotationSpeed = 2.0f;
	public float CarDecrementSpeed = 10.0f;
	public float MaxRotationSpeed = 500.0f;
    #endregion

    #region Set your boundary area in screen
    /// <summary>
    /// Only touches starting in this band (from one fifth of the screen height up, the screen height
    /// divided by 1.65 tall) can aim; touches elsewhere are left for UI buttons.
    /// </summary>
    private Rect DragArea = new Rect(0,Screen.height/5,Screen.width,Screen.height/1.65f);
    #endregion

    #region Touch Variables
    public float touchXDistance;
	public float touchYDistance;
    #endregion

    public GameObject target;
    public Vector2 touchDeltaPosition;
	public Vector2 touchDeltaPositionWindowPercentage;
	public Vector3 pos;
	public float Vertical_Multiple;
	public bool TouchRotateArea;
    #region Stop Banner Ads
    /// <summary>
    /// Hides the banner again every ten seconds, forever, so a banner shown later during play does
    /// not stay visible.
    /// </summary>
    IEnumerator DestroyBanners()
    {
        yield return new WaitForSeconds(10);
        ConsoliAds.Instance.HideBanner();
        StartCoroutine(DestroyBanners());

    }
    #endregion
    void Start()
    {
        #region Destroy Banner
        StartCoroutine(DestroyBanners());
        #endregion

    }
    void OnGUI()
    {
    }
    #region Speed Modification
    void Update () {
        // Higher zoom gives slower aiming, e.g. 0.05 at zoom 4 versus 0.8 at zoom 0; this check
        // stands apart from the chain below.
        if (Gun.GetComponent<Gun>().IndexZoom == 4)
        {
            touchSpeed = 0.05f;
        }
        if (Gun.GetComponent<Gun>().IndexZoom == 3)
        {
            touchSpeed = 0.2f;
        }
        else if (Gun.GetComponent<Gun>().IndexZoom == 2)
        {
            touchSpeed = 0.4f;
        }
        else if (Gun.GetComponent<Gun>().IndexZoom == 1)
        {
            touchSpeed = 0.4f;
        }
        else if (Gun.GetComponent<Gun>().IndexZoom == 0)
        {
            touchSpeed = .8f;
        }
        #endregion
        // Clears roll so that RotateAround around two axes does not leave the view tilted.
        gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, 0);
        #region Checking Touch
        //Check TouchRotate Area if Touch begins
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                // Aiming starts only if the first touch began inside the drag area; it stays on
                // until that touch ends or is cancelled.
                if (DragArea.Contains(Input.GetTouch(0).position))
                {
                    TouchRotateArea = true;
                }
            }

            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                TouchRotateArea = false;
            }
        }
        #endregion
        #region Movement
        if (TouchRotateArea == true && Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            //Touch BEgins
            if (touch.phase == TouchPhase.Began)
            {
                touchXDistance = 0;
                touchYDistance = 0;
            }
            //Touch is moving
            touchDeltaPosition = Input.GetTouch(0).deltaPosition;
            //MAKING THIS INDEPENDENT OF SCREEN SIZE
            //this 960 will be replaced with your aspect ratio width ie if i am making game for 800:480 h/w then make this 800 and 2nd eye height i.e 480
            touchDeltaPositionWindowPercentage.x = ((touchDeltaPosition.x * 100 / 960) / 100);
            // Dividing and then multiplying by the same 960 and 640 cancels, so the net effect is
            // delta times touchSpeed, e.g. 10 pixels at zoom 0 gives 8.
            touchDeltaPositionWindowPercentage.y = ((touchDeltaPosition.y * 100 / 640) / 100);
            //////////////
            touchDeltaPosition.x = 960 * (touchDeltaPositionWindowPercentage.x * touchSpeed);
            touchDeltaPosition.y = 640 * (touchDeltaPositionWindowPercentage.y * touchSpeed);
            pos = transform.position;
            touchXDistance += touchDeltaPosition.x;
            #region MouseLookAround
            // Horizontal drag orbits about the world up axis; vertical drag about the back axis,
            // scaled by Vertical_Multiple.
            transform.RotateAround(target.transform.position, Vector3.up, touchDeltaPosition.x * Time.deltaTime * 10);
            transform.RotateAround(target.transform.position, Vector3.back, touchDeltaPosition.y * Time.deltaTime * 10 * Vertical_Multiple);

            #endregion
        }
        #endregion
    }


}
