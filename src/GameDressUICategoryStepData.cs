using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameDressUICategoryStepData
{
	public GameDressUICategoryStepData() { }
	public void AddAvailableIconItemDatas(TallenorUIDressCategoryData pCategory, List<TallenorDressIconCategoryItemData> pItems) { }
	public void AddDressedSlotInfo(GameDressedSlotInfo pInfo) { }
	public List<TallenorUIDressCategoryData> AvailableUICategoryDatas { get; set; }
	public GameDressedSlotInfo DressedSlotInfo { get; set; }
	public List<TallenorDressIconCategoryItemData> GetAvailableIconItemDatas(TallenorUIDressCategoryData pCategory) { return default(List<TallenorDressIconCategoryItemData>); }
	public bool HasAvailableIconItemData { get; set; }
	public bool IsCompatibleWithCategoryData(TallenorDressCategoryItemPackData pData) { return default(bool); }
	public bool IsCompatibleWithIconItemData(TallenorDressIconCategoryItemData pData) { return default(bool); }
}
