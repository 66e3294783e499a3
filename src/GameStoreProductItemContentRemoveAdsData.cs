/*
 * Store content for ad removal: obtained state comes from GameData.AdsIsRemoved, and Obtain calls
 * GameData.RemoveAds.
 */
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;

/// <summary>
/// Game store product items data.
/// </summary>
public class GameStoreProductItemContentRemoveAdsData : TallenorStoreProductItemContentBaseData {

	public GameStoreProductItemContentRemoveAdsData()
	{

	}

	public override bool IsObtained()
	{
		return GameData.SharedData.AdsIsRemoved;
	}

	public override void Obtain(bool pIsPurchasedNew)
	{
		GameData.SharedData.RemoveAds();
	}
}
