/*
 * Start hooks every child ID button to one click handler. The rate and feedback buttons start a
 * coroutine that sets mIsProcessing for as long as the parental gate and the store page or mail
 * step run; other clicks and the back key are ignored during that time. Finish is guarded by
 * mIsFinished, so the finished event fires at most once however the popup ends.
 */
using System;
using System.Collections;
using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// The rate-us popup (prefab common_retaus). Gutaus_GoGutaus (rate, on the store page) and Gutaus_FeedBack (mail
/// feedback) pass the parental gate first; any of its buttons or the back key ends it, which is
/// reported by onRetausProcessFinished before the popup removes itself.
/// </summary>
public class GameRetaus : MonoBehaviour
{
	public event Action onRetausProcessFinished;

	public string feedbackSubjectKey = "txt_feedback_subject";
	public string feedbackAddressKey = "txt_feedback_toaddress";

	/// <summary>
	/// True only while VerifyParentalGateAndFinish runs; it blocks further clicks and the back key.
	/// </summary>
	private bool mIsProcessing;
	/// <summary>
	/// Destroy takes effect only at the end of the frame, so this flag stops a second Finish in the
	/// same frame from raising the event again.
	/// </summary>
	private bool mIsFinished;

	void Start()
	{
		GameUISpriteIDButton[] tButtons = GetComponentsInChildren<GameUISpriteIDButton>();
		foreach (GameUISpriteIDButton tButton in tButtons)
		{
			tButton.onWidgetClicked += OnButtonClicked;
			tButton.onWidgetPressed += OnButtonPressed;
		}
	}

	public bool ProcessBackEvent()
	{
		if (!mIsProcessing)
		{
			Finish();
		}
		// Returns true even while processing, so the back key is consumed here and not passed on.
		return true;
	}

	private void OnButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pButton, bool pIsDown)
	{
		pButton.Pressed = pIsDown;
	}

	private void OnButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton)
	{
		if (mIsProcessing)
		{
			return;
		}
		switch (((GameUISpriteIDButton)pButton).buttonId)
		{
			case GameButtonId.Gutaus_GoGutaus:
				StartCoroutine(VerifyParentalGateAndFinish(false));
				break;
			case GameButtonId.Gutaus_FeedBack:
				StartCoroutine(VerifyParentalGateAndFinish(true));
				break;
			default:
				Finish();
				break;
		}
	}

	private IEnumerator VerifyParentalGateAndFinish(bool pSendFeedback)
	{
		mIsProcessing = true;
		GamePluginManager tPluginManager = GamePluginManager.ShareManager;
		// With the gate disabled, tVerified starts true and the gate step is skipped.
		bool tVerified = !tPluginManager.IsParentalGateEnabled;
		if (!tVerified)
		{
			yield return StartCoroutine(tPluginManager.ShowParentalGate(delegate(bool pVerified)
			{
				tVerified = pVerified;
			}));
		}
		if (tVerified && pSendFeedback)
		{
			yield return StartCoroutine(tPluginManager.ShareContentByMail(string.Empty, Localization.Get(feedbackSubjectKey), tPluginManager.AppHyperlink, true, Localization.Get(feedbackAddressKey)));
		}
		else if (tVerified)
		{
			tPluginManager.ShowAppPage();
		}
		// The flag is cleared before Finish. A refused gate still ends the popup without opening
		// the store page or mail.
		mIsProcessing = false;
		Finish();
	}

	private void Finish()
	{
		if (mIsFinished)
		{
			return;
		}
		mIsFinished = true;
		if (onRetausProcessFinished != null)
		{
			onRetausProcessFinished();
		}
		Destroy(gameObject);
	}
}
