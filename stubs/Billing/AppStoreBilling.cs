// Stand-in for the phone's app-store billing service: every purchase ends unpaid, a restore finds nothing and the game's store page is not reached.
using System;
using UnityEngine;

public static class AppStoreBilling
{
	/// <summary>
	/// Set only by tests: when true, the next purchases are paid.
	/// </summary>
	public static bool TestPurchaseSucceeds;

	/// <summary>
	/// The store answers whether the purchase was paid.
	/// </summary>
	public static void Purchase(string pBundleId, Action<bool> pOnFinished)
	{
		bool tPaid = TestPurchaseSucceeds;
		Debug.Log("AppStoreBilling: purchase " + pBundleId + (tPaid ? " paid" : " not paid"));
		pOnFinished(tPaid);
	}

	public static bool CanRestore
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// The store answers the bundle ids that this account has bought before: none.
	/// </summary>
	public static void Restore(Action<string[]> pOnFinished)
	{
		Debug.Log("AppStoreBilling: restore found no purchase");
		pOnFinished(new string[0]);
	}

	/// <summary>
	/// The link to the game's page in the store; the store is not reached here, so it is empty.
	/// </summary>
	public static string AppPageLink
	{
		get
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Opens the game's page in the store, where it is rated; the store is not reached here.
	/// </summary>
	public static void ShowAppPage()
	{
		Debug.Log("AppStoreBilling: the game's store page not reached");
	}

	/// <summary>
	/// The price the store lists for a product; no product list is fetched here, so it is empty.
	/// </summary>
	public static string ProductPrice(string pBundleId)
	{
		return string.Empty;
	}
}
