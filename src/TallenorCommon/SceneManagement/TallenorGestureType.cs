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
	[System.Flags]
	public enum TallenorGestureType
	{
		None = 0,
		Drag = 2,
		Pinch = 4,
		Tap = 8,
		Down = 16,
		Up = 32,
	}
}
