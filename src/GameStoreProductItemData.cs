using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameStoreProductItemData : TallenorStoreProductItemData
{
	public GameStoreProductItemData(string pEncryptionPrefix, string pBundleId, string pTitleKey, TallenorUISpriteButtonData pIconData, string pDescription, TallenorStoreProductItemContentBaseData[] pContents, string pExtraTextKey) : base(pEncryptionPrefix, pBundleId, pTitleKey, pIconData, pDescription, pContents) { }
}
