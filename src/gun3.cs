/*
 * Sets up the weapon that has a ten-round magazine. It shows fire3, hides fire1 and fire2, and
 * writes gun 3 with 10 bullets and a magazine of 10 into the shared static fields. Each frame it
 * redraws the bullet icons in bullets3 from those fields.
 */
using UnityEngine;

public class gun3 : MonoBehaviour {

	public GameObject[] bullets3;

	public GameObject fire1;

	public GameObject fire2;

	public GameObject fire3;

	public GameObject zoomoff;

	public GameObject zoomwalabutton;

	int bulletsLeft;

	void Awake()
	{
		fire1.SetActive (false);
		fire2.SetActive (false);
		fire3.SetActive (true);
		arbazstaticclass.gun = 3;
		arbazstaticclass.bullets = 10;
		arbazstaticclass.magazineSize = 10;
	}

	// Use this for initialization



	void Start () {

		bulletsLeft = arbazstaticclass.bullets;
		for (int i=0; i<bulletsLeft; i++) {
			bullets3 [i].SetActive (true);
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

		// Spent rounds hide icons from the front. With 10 and 7, icons 0 to 2 are hidden and 3 to
		// 9 are shown, so bullets3 needs at least ten entries.
		for(int i = 0 ; i<(arbazstaticclass.magazineSize-bulletsLeft) ; i++)
		{
			bullets3 [i].SetActive (false);
		}

		for(int i =(arbazstaticclass.magazineSize-bulletsLeft) ; i<arbazstaticclass.magazineSize ; i++)
		{

			bullets3 [i].SetActive (true);
		}
	
	
	}
}
