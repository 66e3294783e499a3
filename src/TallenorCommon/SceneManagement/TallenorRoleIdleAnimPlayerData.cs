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
	public class TallenorRoleIdleAnimPlayerData
	{
		public TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode pMode, float pInterval, TallenorRoleIdleAnimData pBasicAnim, List<TallenorRoleIdleAnimData> pSpecialAnims = null) { }
		public enum AnimSwitchMode
		{
			SpecialOneByOne,
			SpecialOneByOneOnce,
			SpecialRandomDifferently,
		}
	}
}
