/*
 * Store content for the invitation limit: obtained state is read from
 * GameData.InvitationTimesLimitationIsReleased, and Obtain calls
 * GameData.InvitationReleaseRemainingTimesLimitation.
 */
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;

/// <summary>
/// Game store product items data.
/// </summary>
public class GameStoreProductItemContentInvitationLimitationData : TallenorStoreProductItemContentBaseData {

	public GameStoreProductItemContentInvitationLimitationData()
	{

	}

	public override bool IsObtained()
	{
		return GameData.SharedData.InvitationTimesLimitationIsReleased;
	}

	public override void Obtain(bool pIsPurchasedNew)
	{
		GameData.SharedData.InvitationReleaseRemainingTimesLimitation();
	}
}
