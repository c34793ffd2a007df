/*
 * Sets up the weapon that has a three-round magazine. It shows fire1, hides fire2 and fire3, and
 * writes gun 1 with 3 bullets and a magazine of 3 into the shared static fields. Each frame it
 * redraws the bullet icons from those fields.
 */
using UnityEngine;

public class gun3bullets : MonoBehaviour {

	public GameObject[] bullets;

	public GameObject fire1;

	public GameObject fire2;

	public GameObject fire3;

	public GameObject zoomoff;

	public GameObject zoomwalabutton;


	int bulletsLeft;

	void Awake()
	{
		fire2.SetActive (false);
		fire3.SetActive (false);
		fire1.SetActive (true);

		arbazstaticclass.gun = 1;
		arbazstaticclass.bullets = 3;
		arbazstaticclass.magazineSize = 3;
	}

	// Use this for initialization



	void Start () {

		bulletsLeft = arbazstaticclass.bullets;

		for (int i=0; i<bulletsLeft; i++) {
			bullets [i].SetActive (true);

		}

	}

	public void zoomoffreload()
	{
		// zoomoffreload hides the zoom-off object and the zoom button, and zoomonreload shows both
		// again.
		zoomoff.SetActive (false);
		zoomwalabutton.SetActive (false);

	}
	public void zoomonreload()
	{
		zoomoff.SetActive (true);
		zoomwalabutton.SetActive (true);

	}
	public void sirfzoomwalabutton()
	{
		zoomwalabutton.SetActive (true);
	}
	// Update is called once per frame
	void Update () {

		bulletsLeft = arbazstaticclass.bullets;

		// Spent rounds hide icons from the front. With 3 and 1, icons 0 and 1 are hidden and icon
		// 2 is shown, so bullets needs at least three entries.
		for(int i = 0 ; i<(arbazstaticclass.magazineSize-bulletsLeft) ; i++)
		{
			bullets [i].SetActive (false);
		}

		for(int i =(arbazstaticclass.magazineSize-bulletsLeft) ; i<arbazstaticclass.magazineSize ; i++)
		{

			bullets [i].SetActive (true);
		}
	}
}
