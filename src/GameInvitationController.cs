/*
 * Drives the phone's messages one at a time. ShowMessage picks a message from GameData, records it
 * as the previous one and hands it either to an invitation present, which gets OnMessageFinished
 * as its callback, or to a popup coroutine that calls it itself. OnMessageFinished resets the
 * invitation data and clears the busy flags before raising onInvitationFinished. Init must run
 * first, as it fetches the shared GameData and main controller. Apart from this, a countdown
 * coroutine rereads the unlock timespan once a second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// The map phone's messages and the concert invitation card. ShowMessage shows the next message by
/// priority (or the last one again when none is new) in messagePopupPrefab; a concert invitation
/// (msg_FirstFromCover, msg_Invitation) comes as a present of one invitation through
/// invitationPresentPrefab. The tapped button of the popup is reported by onInvitationFinished,
/// after the message flags are cleared. While the Dance timer runs, the card
/// (InvitationParentObject) counts down in its label "RemainingTime"; when it runs out
/// onRemainingLabelFinished is raised.
/// </summary>
public class GameInvitationController : MonoBehaviour
{
	public event Action<GameButtonId> onInvitationFinished;
	public event Action onRemainingLabelFinished;

	public GameObject messagePopupPrefab;
	public GameObject invitationPresentPrefab;

	private GameData mData;
	private GameMainController mMainController;
	/// <summary>
	/// Blocks a second ShowMessage until OnMessageFinished clears it.
	/// </summary>
	private bool mMessageIsShowing;
	private bool mPopupIsShowing;
	/// <summary>
	/// Starts as Invitation_Close for each popup, so a popup ended by the back key reports a close.
	/// </summary>
	private GameButtonId mClickedButtonId;
	private GameInvitationPresent mInvitationPresent;
	/// <summary>
	/// Keeps UpdateRemainingTimeLabelStatus from starting a second countdown while one runs.
	/// </summary>
	private bool mRemainingTimeIsCounting;

	public GameObject InvitationParentObject { get; set; }

	/// <summary>
	/// True while a concert invitation present is shown.
	/// </summary>
	public bool DailyPresentIsProcessing { get; private set; }

	public void Init()
	{
		mData = GameData.SharedData;
		mMainController = GameMainController.SharedController;
		mMessageIsShowing = false;
		DailyPresentIsProcessing = false;
	}

	public void ShowMessage()
	{
		if (mMessageIsShowing)
		{
			return;
		}

		PopupMessageTypes tMessageType = mData.GetNextMessageType();
		if (tMessageType == PopupMessageTypes.msg_Empty)
		{
			// With nothing new, the last message is shown again; with no last message, nothing is
			// shown.
			if (string.IsNullOrEmpty(mData.PreviousInvitationMessage))
			{
				return;
			}
			// The stored text is an enum name written below, so Enum.Parse turns it back.
			tMessageType = (PopupMessageTypes)Enum.Parse(typeof(PopupMessageTypes), mData.PreviousInvitationMessage);
		}
		mData.PreviousInvitationMessage = tMessageType.ToString();
		mMessageIsShowing = true;

		// These two types go to the present; every other type goes to the popup.
		if (tMessageType == PopupMessageTypes.msg_FirstFromCover || tMessageType == PopupMessageTypes.msg_Invitation)
		{
			DailyPresentIsProcessing = true;
			GameObject tPresentObject = TallenorGlobalDefs.AddChild(gameObject, invitationPresentPrefab);
			mInvitationPresent = tPresentObject.GetComponent<GameInvitationPresent>();
			StartCoroutine(mInvitationPresent.PresentInvitation(1, Vector3.zero, OnMessageFinished, tMessageType));
		}
		else
		{
			StartCoroutine(ShowMessagePopup(tMessageType));
		}
	}

	/// <summary>
	/// The back key closes a shown message.
	/// </summary>
	public bool ProcessBackEvent()
	{
		if (!mMessageIsShowing)
		{
			return false;
		}
		// A present handles the back key itself; a popup's wait loop is ended with a close result.
		if (mInvitationPresent != null)
		{
			mInvitationPresent.ProcessBackEvent();
		}
		else
		{
			mClickedButtonId = GameButtonId.Invitation_Close;
			mPopupIsShowing = false;
		}
		return true;
	}

	private IEnumerator ShowMessagePopup(PopupMessageTypes pMessageType)
	{
		// Waits until no other screen popup shows, so popups from different sources never overlap.
		while (mMainController.ScreenPopupIsShowing)
		{
			yield return new WaitForEndOfFrame();
		}
		mMainController.ScreenPopupIsShowing = true;
		mMainController.MainScreenMask.ColliderEnabled = true;

		GameObject tPopup = TallenorGlobalDefs.AddChild(mMainController.ScreenRootTrans.gameObject, messagePopupPrefab);
		tPopup.GetComponentInChildren<GameUiInvitationAutoController>().PopupMessageType = pMessageType;
		GameUISpriteIDButton[] tButtons = tPopup.GetComponentsInChildren<GameUISpriteIDButton>();
		foreach (GameUISpriteIDButton tButton in tButtons)
		{
			tButton.onWidgetClicked += OnPopupButtonClicked;
			tButton.onWidgetPressed += OnPopupButtonPressed;
		}
		mClickedButtonId = GameButtonId.Invitation_Close;
		mPopupIsShowing = true;
		// Ends when a button is clicked or ProcessBackEvent clears mPopupIsShowing.
		while (mPopupIsShowing)
		{
			yield return new WaitForEndOfFrame();
		}

		// The shared flags are released before OnMessageFinished, so a listener can show the next
		// popup at once.
		Destroy(tPopup);
		mMainController.MainScreenMask.ColliderEnabled = false;
		mMainController.ScreenPopupIsShowing = false;
		OnMessageFinished(mClickedButtonId);
	}

	private void OnPopupButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton)
	{
		GameUISpriteIDButton tButton = (GameUISpriteIDButton)pButton;
		if (tButton.buttonId != GameButtonId.Invitation_Close)
		{
			TallenorAdRewardController.SharedController.ActivitiesNumberCount("Phone", new Dictionary<string, string>() { { "", "Inner_Button_Clicked" } });
		}
		mClickedButtonId = tButton.buttonId;
		mPopupIsShowing = false;
	}

	private void OnPopupButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pButton, bool pIsDown)
	{
		pButton.Pressed = pIsDown;
	}

	private void OnMessageFinished(GameButtonId pButtonId)
	{
		mData.ResetInvitationData();
		mInvitationPresent = null;
		// Cleared before the event is raised, so a handler may call ShowMessage again straight
		// away.
		mMessageIsShowing = false;
		DailyPresentIsProcessing = false;
		if (onInvitationFinished != null)
		{
			onInvitationFinished(pButtonId);
		}
	}

	public void ShowInvitationCardOrRemainTime()
	{
		if (InvitationParentObject == null)
		{
			return;
		}
		InvitationParentObject.SetActive(mData.isGetFirstInvitation);
		UpdateRemainingTimeLabelStatus();
	}

	/// <summary>
	/// The countdown shows while Dance is not bought and its timer runs.
	/// </summary>
	public void UpdateRemainingTimeLabelStatus()
	{
		if (InvitationParentObject == null)
		{
			return;
		}
		Transform tLabelTrans = InvitationParentObject.transform.Find("RemainingTime");
		if (tLabelTrans == null)
		{
			return;
		}
		UILabel tLabel = tLabelTrans.GetComponent<UILabel>();
		// For example, Dance still locked with 90 seconds left shows the label and starts
		// counting; once Dance is allowed, the label hides.
		bool tShowTime = !mData.IsSceneReleasedAllowEnter(GameSceneId.Dance) && mData.UnlockRemainingTimespan.TotalSeconds > 0;
		tLabel.gameObject.SetActive(tShowTime);
		if (tShowTime && !mRemainingTimeIsCounting)
		{
			StartCoroutine(CountRemainingTime(tLabel));
		}
	}

	private IEnumerator CountRemainingTime(UILabel pLabel)
	{
		mRemainingTimeIsCounting = true;
		TimeSpan tRemainingTime = mData.UnlockRemainingTimespan;
		// Stops when time runs out or the label is hidden elsewhere; in the latter case the
		// finished event is not raised.
		while (tRemainingTime.TotalSeconds > 0 && pLabel.gameObject.activeSelf)
		{
			// A remaining 1 h 5 min 9 s shows as 01:05:09.
			pLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", tRemainingTime.Hours, tRemainingTime.Minutes, tRemainingTime.Seconds);
			yield return new WaitForSeconds(1);
			// Reread each second rather than counted down, so the label follows GameData's clock.
			tRemainingTime = mData.UnlockRemainingTimespan;
		}
		// Cleared before the end event, so a handler may start a new countdown.
		mRemainingTimeIsCounting = false;
		if (tRemainingTime.TotalSeconds <= 0)
		{
			pLabel.gameObject.SetActive(false);
			if (onRemainingLabelFinished != null)
			{
				onRemainingLabelFinished();
			}
		}
	}
}
