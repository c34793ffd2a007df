/*
 * OK deactivates this object's parent, closing whatever panel contains it.
 */
using UnityEngine;

public class ObjOk : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {

    }

    public void OK()
    {
        gameObject.transform.parent.gameObject.SetActive(false);
    }
}
