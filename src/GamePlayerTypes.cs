using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public enum GamePlayerTypes
{
	Face1,
	Face2,
	Face3,
	Face4,
	Face5,
	Face6,
	None,
}
