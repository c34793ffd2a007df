using UnityEngine;

public class assaultlevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sets a static flag that stays set for later scenes until something resets it.
		arbazstaticclass.assaultmode=true;

	}

}
