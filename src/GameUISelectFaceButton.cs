/*
 * A click starts ShowPopup, which waits for the shared screen popup flag and then takes it with
 * the mask. It instantiates the popup and gives each child button a closure that carries its
 * player type. Any click records that type and clears mPopupIsShowing. The polling loop then
 * destroys the popup, releases the flag and mask, applies the choice and raises the event.
 */
using System;
using System.Collections;
using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// The role scene's face button: it opens selectFacePopupPrefab, whose SelectFace buttons choose
/// the player's face in their order (Face1 first) and whose other buttons close it. The popup's
/// end is reported with true when a face was chosen.
/// </summary>
public class GameUISelectFaceButton : TallenorUISpriteButton
{
	public event Action<bool> onSelectFacePopupFinished;

	public GameObject selectFacePopupPrefab;

	/// <summary>
	/// Set while the popup is up; clicks on this button are ignored then.
	/// </summary>
	private bool mPopupIsShowing;
	private GamePlayerTypes mChosenPlayerType;

	void Start()
	{
		onWidgetClicked += OnButtonClicked;
		onWidgetPressed += OnButtonPressed;
	}

	private void OnButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton)
	{
		if (mPopupIsShowing)
		{
			return;
		}
		StartCoroutine(ShowPopup());
	}

	private void OnButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pButton, bool pIsDown)
	{
		pButton.Pressed = pIsDown;
	}

	private IEnumerator ShowPopup()
	{
		GameMainController tMainController = GameMainController.SharedController;
		while (tMainController.ScreenPopupIsShowing)
		{
			yield return new WaitForEndOfFrame();
		}
		tMainController.ScreenPopupIsShowing = true;
		tMainController.MainScreenMask.ColliderEnabled = true;
		mPopupIsShowing = true;
		mChosenPlayerType = GamePlayerTypes.None;

		GameObject tPopup = TallenorGlobalDefs.AddChild(tMainController.ScreenRootTrans.gameObject, selectFacePopupPrefab);
		GameUISpriteIDButton[] tButtons = tPopup.GetComponentsInChildren<GameUISpriteIDButton>();
		// Counts SelectFace buttons in GetComponentsInChildren order: the first gets player type
		// 1, the second 2, and so on. Any other button keeps None, which closes without a choice.
		int tFaceIndex = 0;
		foreach (GameUISpriteIDButton tButton in tButtons)
		{
			GamePlayerTypes tPlayerType = GamePlayerTypes.None;
			if (tButton.buttonId == GameButtonId.SelectFace)
			{
				tFaceIndex++;
				tPlayerType = (GamePlayerTypes)tFaceIndex;
			}
			// tPlayerType is declared inside the loop, so each button's closure keeps its own
			// value.
			tButton.onWidgetClicked += delegate(TallenorUIWidget<TallenorUISpriteButtonData> pButton)
			{
				mChosenPlayerType = tPlayerType;
				mPopupIsShowing = false;
			};
			tButton.onWidgetPressed += OnButtonPressed;
		}

		while (mPopupIsShowing)
		{
			yield return new WaitForEndOfFrame();
		}
		Destroy(tPopup);
		tMainController.MainScreenMask.ColliderEnabled = false;
		tMainController.ScreenPopupIsShowing = false;

		// None means the popup was closed without choosing, and the player's face data stays
		// unchanged.
		bool tChosen = mChosenPlayerType != GamePlayerTypes.None;
		if (tChosen)
		{
			GameData.SharedData.CurrentPlayerType = mChosenPlayerType;
			// Marks the face controller with UpDate only after the new player type is stored.
			GameFaceController.SharedController.ChanceFaceType = GameFaceController.PlayStatus.UpDate;
		}
		if (onSelectFacePopupFinished != null)
		{
			onSelectFacePopupFinished(tChosen);
		}
	}
}
