/*
 * Store content tied to GameData.isLockedInstrumentsItem: it counts as obtained while that flag is
 * false, and Obtain sets it to true; the same flag decides whether instrument models and materials
 * report their own locks.
 */
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;

/// <summary>
/// Game store product items data.
/// </summary>
public class GameStoreProductItemContentInstrumentsItemsData : TallenorStoreProductItemContentBaseData {

	public GameStoreProductItemContentInstrumentsItemsData()
	{

	}

	public override bool IsObtained()
	{
		return !GameData.SharedData.isLockedInstrumentsItem;
	}

	public override void Obtain(bool pIsPurchasedNew)
	{
		Debug.LogWarning("Obtain 111");
		GameData.SharedData.isLockedInstrumentsItem = true;
	}

}
