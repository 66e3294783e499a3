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
	public class TallenorDressCategoryItemPackData
	{
		public Dictionary<string, TallenorDressIconCategoryItemData> ItemDatas { get; set; }
	}
}
