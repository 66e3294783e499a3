/*
 * Store content that unlocks one or more dress model packs through TallenorDressAssetManager.
 * IsObtained is true only when no listed pack is locked; Obtain passes the whole list and the
 * new-purchase flag to UnlockDressModelPack.
 */
using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;

/// <summary>
/// Game store product items data.
/// </summary>
public class GameStoreProductItemContentDressModelPackData : TallenorStoreProductItemContentBaseData {

	private string[] mModelPacks;

	public GameStoreProductItemContentDressModelPackData(params string[] pModelPacks)
	{
		mModelPacks = pModelPacks;
	}

	public override bool IsObtained()
	{
		// Called with no arguments, params gives an empty array, and IsObtained then returns true.
		if(mModelPacks != null)
		{
			TallenorDressAssetManager tallenorDressAssetManager = TallenorDressAssetManager.SharedManager;
			foreach(string dressModelPack in mModelPacks)
			{
				if(tallenorDressAssetManager.DressModelPackIsLocked(dressModelPack))
				{
					return false;
				}
			}
		}
		return true;
	}

	public override void Obtain(bool pIsPurchasedNew)
	{
		Debug.LogWarning("Obtain 2222");
		TallenorDressAssetManager.SharedManager.UnlockDressModelPack(mModelPacks, pIsPurchasedNew);
	}

}
