/*
 * Checks that a purchase survives a relaunch. NewGameData restarts on the saved PlayerPrefs and
 * initialises GameData again, and Product finds a product by the bundle id the plugin manager
 * gives for it. Dispose starts the next test from a fresh install.
 */
using TallenorCommon.GlobalCommon;
using Xunit;

public class StoreTests : System.IDisposable
{
	public void Dispose()
	{
		GameHarness.Fresh();
	}

	private static GameData NewGameData()
	{
		GameHarness.Relaunch();
		GameData.SharedData.Init();
		return GameData.SharedData;
	}

	private static TallenorStoreProductItemData Product(GameStoreProductId pProductId)
	{
		string tBundleId = GamePluginManager.ShareManager.StoreProductBundleIdentifier(pProductId);
		return GameData.SharedData.StoreProductDatas.Find(delegate(TallenorStoreProductItemData pData) { return pData.BundleId == tBundleId; });
	}

	[Fact]
	public void PurchasedProductIsRestoredInANewGameData()
	{
		// Fresh comes first so that no purchase saved by an earlier run is restored.
		GameHarness.Fresh();
		GameData tData = NewGameData();
		Assert.False(Product(GameStoreProductId.Unlock_All).IsContentsObtained);

		tData.PurchaseStoreProduct(GamePluginManager.ShareManager.StoreProductBundleIdentifier(GameStoreProductId.Unlock_All));
		Assert.True(Product(GameStoreProductId.Unlock_All).IsContentsObtained);

		// After the relaunch, unlocking everything also opens the dance scene, the dress model and
		// the drum.
		tData = NewGameData();
		Assert.True(Product(GameStoreProductId.Unlock_All).IsContentsObtained);
		Assert.True(tData.IsSceneReleasedAllowEnter(GameSceneId.Dance));
		Assert.False(TallenorCommon.DressOrganization.TallenorDressAssetManager.SharedManager.DressModelPackIsLocked("model_role_002"));
		Assert.True(tData.DrumIsUnlock);
	}
}
