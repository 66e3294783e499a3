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
	public class TallenorDressController : MonoBehaviour
	{
		public void AddRewardUnlockDressItem(string pModelItem) { }
		public bool AllBasicDressPrepareIsReady { get; set; }
		public bool AllsDressDataPrepareIsReady { get; set; }
		public TallenorDressStyleCategoryItemData CurrStyleItemData(string pCategory) { return default(TallenorDressStyleCategoryItemData); }
		public bool DressItemIsRewardUnlocked(string pModelItem) { return default(bool); }
		public bool DressSoundEffectDisabled { get; set; }
		public TallenorDressStyleCategoryItemData GetDressStyleCategoryItemData(GameObject pGo) { return default(TallenorDressStyleCategoryItemData); }
		public ParticleSystem MainCharacterSuitEffect { get; set; }
		public void PrepareBasicDress() { }
		public void PrepareDressDatas() { }
		public void SetDressCharacter(Transform pCharacter, string pRootBoneName) { }
		public static TallenorDressController SharedController { get; set; }
		public void StopCharacterIdleAnimation(bool p = false) { }
		public bool UiCategoryIconUiAtlasesIsReady(TallenorUIDressCategoryData pData) { return default(bool); }
		public void UpdateStyleItems(bool p1, bool p2, bool p3) { }
		public Dictionary<string, SkinnedMeshRenderer> mDressedSytleItemLinkedRenderers;
		public bool AllWillAddedStyleItemsIsReady { get; set; }
		public void CleanDressCharacter(Transform pCharacter) { }
		public void PrepareRandomStyleItems(bool p) { }
	}
}
