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
	public class TallenorRoleIdleAnimationPlayer : MonoBehaviour
	{
		public void StopAnimation() { }
		public void SwitchAnimation(bool p) { }
		public void UpdateAnimationDatas(TallenorRoleIdleAnimPlayerData pData, bool p1, bool p2) { }
	}
}
