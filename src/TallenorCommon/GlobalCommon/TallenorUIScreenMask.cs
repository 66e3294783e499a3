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
	public class TallenorUIScreenMask : MonoBehaviour
	{
		public bool ColliderEnabled { get; set; }
		public IEnumerator FadeMask(Color pToColor, float pDuration) { return default(IEnumerator); }
		public Color MaskColor { get; set; }
		public event Action onMaskClicked;
	}
}
