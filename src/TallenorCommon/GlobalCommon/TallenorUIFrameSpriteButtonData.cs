using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

namespace TallenorCommon.GlobalCommon
{
	public class TallenorUIFrameSpriteButtonData
	{
		public TallenorUIFrameSpriteButtonData(string pIcon, string pFrame, string pFrameSelected, string pIconSelected) { }
	}
}
