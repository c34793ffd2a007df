/*
 * Static values shared across scripts; StartCamScript branches on assaultmode and
 * oneShotOneKillMode.
 */
using UnityEngine;

public class arbazstaticclass : MonoBehaviour {

	public static int bullets = 5;
	public static int gun=1;

	public static int magazineSize=5;
	public static bool assaultmode=false;
	public static bool oneShotOneKillMode=false;

	public static bool Is_EnemySound = false;
}
