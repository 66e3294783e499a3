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
	public class TallenorDressItemInfo
	{
		public string icon;
		public string iconInUiAtlas;
		public string id;
		public string name;
	}
}
