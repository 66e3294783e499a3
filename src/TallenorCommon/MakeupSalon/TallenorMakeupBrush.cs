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
	public class TallenorMakeupBrush
	{
		public TallenorMakeupBrush(Texture2D pMask) { }
		public int MaskWidth { get; set; }
		public float Size { get; set; }
	}
}
