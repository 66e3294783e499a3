using System;
using System.Collections;
using UnityEngine;
using TallenorCommon.GlobalCommon;

/// <summary>
/// Runs one purchase or restore with the app store, obtains what was paid for, reports through
/// onProcessFinished and then removes its own object.
/// </summary>
public class GameStoreProductPurchase : MonoBehaviour
{
	public event Action onProcessFinished;

	/// <summary>
	/// Asks the store to sell pData; only a paid answer purchases its contents.
	/// </summary>
	public IEnumerator ProcessPreviewPurchase(TallenorStoreProductItemData pData)
	{
		GamePluginManager tPluginManager = GamePluginManager.ShareManager;
		yield return tPluginManager.StoreKitPurchaseProduct(pData.BundleId);

		if (tPluginManager.WorkProcessResult == 1)
		{
			pData.Purchase();
			GameData.SharedData.SaveRecord();
		}
		Finish();
	}

	/// <summary>
	/// Purchases again every product that the store reports as bought before.
	/// </summary>
	public IEnumerator ProcessRestore()
	{
		string[] tRestoredBundleIds = null;
		yield return GamePluginManager.ShareManager.StoreKitRestoreProducts(delegate(string[] pBundleIds)
		{
			tRestoredBundleIds = pBundleIds;
		});

		if (tRestoredBundleIds != null)
		{
			foreach (string tBundleId in tRestoredBundleIds)
			{
				GameData.SharedData.PurchaseStoreProduct(tBundleId);
			}
		}
		Finish();
	}

	private void Finish()
	{
		if (onProcessFinished != null)
		{
			onProcessFinished();
		}
		Destroy(gameObject);
	}
}
