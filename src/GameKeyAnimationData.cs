using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public static class GameKeyAnimationData
{
	public static string AnimationNamePre;
	public static int[] AnimationPart1;
	public static int[] AnimationPart2;
	public static int[] AnimationPart3;
	public static int[] List;
	public static float speed;
}
