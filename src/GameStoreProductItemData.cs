using System;
using TallenorCommon.GlobalCommon;

/// <summary>
/// A store product with one more text key, shown beside its title (e.g. "txt_store_no_ads").
/// </summary>
public class GameStoreProductItemData : TallenorStoreProductItemData
{
	private string mExtraTextKey;

	public GameStoreProductItemData(string pEncryptionPrefix, string pBundleId, string pTitleKey, TallenorUISpriteButtonData pIconData, string pDescription, TallenorStoreProductItemContentBaseData[] pContents, string pExtraTextKey)
		: base(pEncryptionPrefix, pBundleId, pTitleKey, pIconData, pDescription, pContents)
	{
		mExtraTextKey = pExtraTextKey;
	}

	public string ExtraTextKey
	{
		get
		{
			return mExtraTextKey;
		}
	}
}
