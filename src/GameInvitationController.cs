using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameInvitationController : MonoBehaviour
{
	public bool DailyPresentIsProcessing { get; set; }
	public void Init() { }
	public GameObject InvitationParentObject { get; set; }
	public bool ProcessBackEvent() { return default(bool); }
	public void ShowInvitationCardOrRemainTime() { }
	public void ShowMessage() { }
	public void UpdateRemainingTimeLabelStatus() { }
	public event Action<GameButtonId> onInvitationFinished;
	public event Action onRemainingLabelFinished;
}
