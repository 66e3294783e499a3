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
	public class TallenorUIDressCategoryData
	{
		public string[] Categories { get; set; }
		public List<TallenorDressCategoryItemPackData> CategoryItemPackDatas { get; set; }
		public bool IsNew { get; set; }
		public bool ShouldShowInPanel { get; set; }
	}
}
