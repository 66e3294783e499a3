using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

namespace TallenorCommon.SceneManagement
{
	public class TallenorRoleIdleAnimData
	{
		public TallenorRoleIdleAnimData(string pAnimName, TallenorRoleIdleAnimAudioData pAudioData, object pThird_TypeUnknown) { }
		public string AnimName { get; set; }
	}
}
