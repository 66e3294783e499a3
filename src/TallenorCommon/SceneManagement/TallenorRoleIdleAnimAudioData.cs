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
	public class TallenorRoleIdleAnimAudioData
	{
		public TallenorRoleIdleAnimAudioData(string pAudioResourceName, bool pAudioIsLoop) { }
		public bool AudioIsLoop { get; set; }
		public string AudioResourceName { get; set; }
	}
}
