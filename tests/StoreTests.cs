using System;
using System.Reflection;
using TallenorCommon.GlobalCommon;
using UnityEngine;
using Xunit;

public class StoreTests : IDisposable
{
	public StoreTests()
	{
		HostLoop.Reset();
		AppStoreBilling.TestPurchaseSucceeds = false;
	}

	public void Dispose()
	{
		AppStoreBilling.TestPurchaseSucceeds = false;
		HostLoop.Reset();
	}

	private static GameData NewGameData()
	{
		typeof(GameData).GetField("mSharedInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameData.SharedData.Init();
		return GameData.SharedData;
	}

	private static TallenorStoreProductItemData Product(GameStoreProductId pProductId)
	{
		string tBundleId = GamePluginManager.ShareManager.StoreProductBundleIdentifier(pProductId);
		return GameData.SharedData.StoreProductDatas.Find(delegate(TallenorStoreProductItemData pData) { return pData.BundleId == tBundleId; });
	}

	private static bool BuyThroughStore(TallenorStoreProductItemData pProduct)
	{
		GameStoreProductPurchase tPurchase = new GameObject("purchase").AddComponent<GameStoreProductPurchase>();
		bool tFinished = false;
		tPurchase.onProcessFinished += delegate { tFinished = true; };
		tPurchase.StartCoroutine(tPurchase.ProcessPreviewPurchase(pProduct));
		HostLoop.Run(0.5f);
		return tFinished;
	}

	[Fact]
	public void PurchasedProductIsRestoredInANewGameData()
	{
		GameData tData = NewGameData();
		Assert.False(Product(GameStoreProductId.Unlock_All).IsContentsObtained);

		tData.PurchaseStoreProduct(GamePluginManager.ShareManager.StoreProductBundleIdentifier(GameStoreProductId.Unlock_All));
		Assert.True(Product(GameStoreProductId.Unlock_All).IsContentsObtained);
		Assert.True(tData.AdsIsRemoved);
		Assert.True(tData.DrumIsUnlock);

		tData = NewGameData();
		Assert.True(Product(GameStoreProductId.Unlock_All).IsContentsObtained);
		Assert.True(tData.IsSceneReleasedAllowEnter(GameSceneId.Dance));
		Assert.True(tData.DrumIsUnlock);
	}

	[Fact]
	public void StorePurchaseEndsUnpaidAndUnlocksNothing()
	{
		GameData tData = NewGameData();
		TallenorStoreProductItemData tDance = Product(GameStoreProductId.SceneLimitation_Dance);

		Assert.True(BuyThroughStore(tDance));
		Assert.NotEqual(1, GamePluginManager.ShareManager.WorkProcessResult);
		Assert.False(tDance.IsContentsObtained);
		Assert.False(tData.IsSceneReleasedAllowEnter(GameSceneId.Dance));
		Assert.False(Product(GameStoreProductId.Drum).IsContentsObtained);

		NewGameData();
		Assert.False(Product(GameStoreProductId.SceneLimitation_Dance).IsContentsObtained);
	}

	[Fact]
	public void PaidStorePurchaseUnlocksItsContents()
	{
		GameData tData = NewGameData();
		AppStoreBilling.TestPurchaseSucceeds = true;

		Assert.True(BuyThroughStore(Product(GameStoreProductId.Drum)));
		Assert.True(tData.DrumIsUnlock);
		Assert.False(tData.AdsIsRemoved);
	}
}
