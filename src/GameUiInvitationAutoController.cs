using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameUiInvitationAutoController : MonoBehaviour
{
	public PopupMessageTypes PopupMessageType { get; set; }
}
