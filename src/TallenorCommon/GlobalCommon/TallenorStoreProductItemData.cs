using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

namespace TallenorCommon.GlobalCommon
{
	public class TallenorStoreProductItemData
	{
		public TallenorStoreProductItemData(string pEncryptionPrefix, string pBundleId, string pTitleKey, TallenorUISpriteButtonData pIconData, string pDescription, TallenorStoreProductItemContentBaseData[] pContents) { }
		public string BundleId { get; set; }
		public bool IsContentsObtained { get; set; }
		public void LoadPurchaseStatus() { }
		public void Purchase() { }
	}
}
