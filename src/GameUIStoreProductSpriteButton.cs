/*
 * Setting StoreProductData refreshes the label at once. UpdatePriceLabel is public so callers can
 * refresh it again when the product's state changes.
 */
using UnityEngine;
using TallenorCommon.GlobalCommon;

/// <summary>
/// A store button that sells one product; its label shows the price, or that it is bought.
/// </summary>
public class GameUIStoreProductSpriteButton : GameUISpriteIDButton
{
	public GameStoreProductId storeProductId;

	private TallenorStoreProductItemData mStoreProductData;

	public TallenorStoreProductItemData StoreProductData
	{
		get
		{
			return mStoreProductData;
		}
		set
		{
			mStoreProductData = value;
			UpdatePriceLabel();
		}
	}

	public void UpdatePriceLabel()
	{
		UILabel tLabel = GetComponentInChildren<UILabel>();
		if (tLabel == null || mStoreProductData == null)
		{
			return;
		}

		// Once the contents are obtained, the purchased text replaces the price.
		if (mStoreProductData.IsContentsObtained)
		{
			tLabel.text = Localization.Get("txt_store_purchased");
			return;
		}

		string tPrice = GamePluginManager.ShareManager.StoreKitProductPrice(mStoreProductData.BundleId);
		GameStoreProductItemData tGameData = mStoreProductData as GameStoreProductItemData;
		// A product with extra key "txt_store_no_ads" shows that key's localized text, a space,
		// then the price.
		if (tGameData != null && !string.IsNullOrEmpty(tGameData.ExtraTextKey))
		{
			tPrice = Localization.Get(tGameData.ExtraTextKey) + " " + tPrice;
		}
		tLabel.text = tPrice;
	}
}
