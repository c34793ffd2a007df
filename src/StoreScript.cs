/*
 * consumeProduct only logs the SKU. isInternetConnected returns false only when Unity reports no
 * reachable network, which is not a test of real internet access. No code here raises the declared
 * events.
 */
using UnityEngine;
using System.Collections;

public class StoreScript : MonoBehaviour
{

	//Our events
	public event System.Action<string> SuccessfullPurchase_Event;
	public event System.Action FailPurchase_Event;
	
	//Private
	private Hashtable table;
	private bool showUnlockAllButton = false;
	private bool enableGUI = true;



	public void consumeProduct(string sku)
	{

		Debug.Log("Consuming for " + sku);
	}

	public void PurchaseProduct(string sku)
	{

	}
	private void UnlockAll()
	{
	}

	public bool isInternetConnected()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
}
