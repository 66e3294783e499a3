using UnityEngine;
using TallenorCommon.GlobalCommon;

/// <summary>
/// The store with one product: its product buttons sell SingleStoreProductId, and Store_Shop
/// leaves it for the full store.
/// </summary>
public class GameMiniStoreManager : GameStoreManagerBase
{
	public GameStoreProductId SingleStoreProductId { get; set; }

	protected override void InitStoreProductItems()
	{
		base.InitStoreProductItems();

		GameUIStoreProductSpriteButton[] tProductItems = mStoreObject.GetComponentsInChildren<GameUIStoreProductSpriteButton>();
		foreach (GameUIStoreProductSpriteButton tProductItem in tProductItems)
		{
			tProductItem.storeProductId = SingleStoreProductId;
			UpdateProductButtonData(tProductItem);
		}
	}

	protected override bool ProcessButtonClick(IGameUIButtonIdentifier pButton)
	{
		if (pButton.ButtonId == GameButtonId.Store_Shop)
		{
			PSDKStoreNameClicks("Shop");
			mEventState = GameStoreController.EventState.EnterStore;
			mStoreTransition.Disappear();
			return true;
		}
		return base.ProcessButtonClick(pButton);
	}
}
