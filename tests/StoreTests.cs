using System;
using System.Collections.Generic;
using System.Reflection;
using TallenorCommon.GlobalCommon;
using UnityEngine;
using Xunit;

public class StoreTests : IDisposable
{
	public StoreTests()
	{
		HostLoop.Reset();
		DropGameData();
		AppStoreBilling.TestPurchaseSucceeds = false;
	}

	public void Dispose()
	{
		AppStoreBilling.TestPurchaseSucceeds = false;
		NativePhone.TestParentalGatePassed = false;
		HostLoop.Reset();
		DropGameData();
	}

	private static void DropGameData()
	{
		typeof(GameData).GetField("mSharedInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	private static GameData NewGameData()
	{
		DropGameData();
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

	private static void Click(string pName)
	{
		GameObject tButton = GameObject.Find(pName);
		tButton.SendMessage("OnPress", true);
		tButton.SendMessage("OnPress", false);
		tButton.SendMessage("OnClick");
	}

	private static void BootGame()
	{
		GameObject tMain = new GameObject("GameMainController");
		tMain.AddComponent<AudioSource>();
		GameObject tFingerGestures = new GameObject("FingerGestures");
		tFingerGestures.transform.parent = tMain.transform;
		tFingerGestures.AddComponent<FingerGestures>();
		tMain.AddComponent<GameMainController>();
		new GameObject("GameStoreController").AddComponent<GameStoreController>();
		HostLoop.Run(5f);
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

	[Fact]
	public void StoreAndLockMaskPurchasesEndUnpaid()
	{
		BootGame();
		GameStoreController tStore = GameStoreController.SharedController;
		List<GameStoreController.EventState> tEvents = new List<GameStoreController.EventState>();
		tStore.onStoreEvent += delegate(GameStoreController.EventState pState) { tEvents.Add(pState); };

		NativePhone.TestParentalGatePassed = true;
		tStore.StartCoroutine(tStore.UpdateProductInfosAndEnterStore(true));
		HostLoop.Run(2f);
		Assert.True(tStore.StoreManager is GameNormalStoreManager);
		Click("Drum");
		HostLoop.Run(1f);
		Click("Store_Close");
		HostLoop.Run(2f);
		Assert.Equal(new GameStoreController.EventState[] { GameStoreController.EventState.BuyFailed, GameStoreController.EventState.Closed }, tEvents.ToArray());
		Assert.False(tStore.StoreIsProcessing);
		Assert.False(GameData.SharedData.DrumIsUnlock);

		GameSceneLockMask tLockMask = (UnityEngine.Object.Instantiate(Resources.Load("common_scene_lock_mask")) as GameObject).GetComponent<GameSceneLockMask>();
		tLockMask.OwenerSceneId = GameSceneId.Dance;
		HostLoop.Run(1f);
		Click("SceneLock_UnLock");
		HostLoop.Run(1f);
		Assert.True(tLockMask.SceneLockMaskIsProcessing);
		Assert.False(GameData.SharedData.IsSceneReleasedAllowEnter(GameSceneId.Dance));
		Assert.Equal(0, HostLoop.ExceptionCount);
	}
}
