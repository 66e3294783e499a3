using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public enum PopupMessagePriority
{
	Default,
	Priority_1,
	Priority_2,
	Priority_3,
	Priority_4,
	Priority_5,
}
