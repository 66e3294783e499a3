using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

namespace TallenorCommon.DressOrganization
{
	public class TallenorDressAssetManager
	{
		public void AddUICategoryData(TallenorUIDressCategoryData pData) { }
		public void CleanAllUnusedModelDatas() { }
		public void CleanAllUnusedUiAtlasDatas() { }
		public bool DressModelPackIsHidden(string pModelPack) { return default(bool); }
		public bool DressModelPackIsLocked(string pModelPack) { return default(bool); }
		public bool DressStylePackIsItemNewUnlocked(TallenorDressStylePackInfo pPack, string pItemId) { return default(bool); }
		public TallenorUIDressCategoryData DressUICategoryData(string pCategory) { return default(TallenorUIDressCategoryData); }
		public TallenorDressGlobalCatetoryInfo GetDressCategoryInfo(string pCategory) { return default(TallenorDressGlobalCatetoryInfo); }
		public void InitConfigurationDatas(Dictionary<string, TallenorDressModelPackConfigurationData> pDatas) { }
		public void InitLightEffectCategoryConfigurationDatas(Dictionary<string, bool> pDatas, HashSet<string> pSet) { }
		public void InitRoleAnimationConfigurationDatas(TallenorRoleIdleAnimPlayerData pData) { }
		public static TallenorDressAssetManager SharedManager { get; set; }
		public void UnlockDressModelPack(string[] pModelPacks, bool pIsPurchasedNew) { }
	}
}
