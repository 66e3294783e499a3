using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameFaceController : MonoBehaviour
{
	public GameFaceController.PlayStatus ChanceFaceType { get; set; }
	public void SetDesignMegaMorph(GamePlayerDataModel pPlayerData, Transform pCharacter) { }
	public void SetTypeMegaMorph(RoleTypes pRoleType, int pIndex) { }
	public static GameFaceController SharedController { get; set; }
	public enum PlayStatus
	{
		None,
		UpDate,
	}
}
