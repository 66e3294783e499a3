/*
 * Store content that releases entry to a set of scenes. IsObtained is true only when GameData
 * allows entry to every listed scene, and Obtain releases all of them at once through
 * ReleaseSceneAllowEnter.
 */
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;

/// <summary>
/// Game store product items data.
/// </summary>
public class GameStoreProductItemContentSceneLimitationData : TallenorStoreProductItemContentBaseData {

	private GameSceneId[] mSceneIds;

	public GameStoreProductItemContentSceneLimitationData(params GameSceneId[] sceneIds)
	{
		mSceneIds = sceneIds;
	}

	public override bool IsObtained()
	{
		// A null or empty scene list counts as obtained.
		if(mSceneIds != null)
		{
			foreach(GameSceneId sceneId in mSceneIds)
			{
				if(!GameData.SharedData.IsSceneReleasedAllowEnter(sceneId))
				{
					return false;
				}
			}
		}
		return true;
	}

	public override void Obtain(bool pIsPurchasedNew)
	{
		GameData.SharedData.ReleaseSceneAllowEnter(mSceneIds,true);
	}

}
