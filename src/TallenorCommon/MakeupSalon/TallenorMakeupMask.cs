using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

namespace TallenorCommon.MakeupSalon
{
	public class TallenorMakeupMask
	{
		public TallenorMakeupMask(Texture2D pMask) { }
	}
}
