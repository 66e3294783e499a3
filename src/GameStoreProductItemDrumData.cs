/*
 * Store content for the drum: obtained state is read from GameData.DrumIsUnlock, and Obtain calls
 * GameData.UnlockDrum.
 */
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;

/// <summary>
/// Game store product items data.
/// </summary>
public class GameStoreProductItemDrumData : TallenorStoreProductItemContentBaseData {

	public GameStoreProductItemDrumData()
	{

	}

	public override bool IsObtained()
	{
		return GameData.SharedData.DrumIsUnlock;
	}

	public override void Obtain(bool pIsPurchasedNew)
	{
		GameData.SharedData.UnlockDrum();
	}
}
