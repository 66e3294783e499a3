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
	public class TallenorDressStyleItemInfo : TallenorDressItemInfo
	{
		public string category;
		public string modelItem;
		public string modelPack;
	}
}
