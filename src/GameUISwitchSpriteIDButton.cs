using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// An on/off button that tells the scene which button it is (buttonId). A click flips it before
/// the click is raised; its sprite follows IsOn.
/// </summary>
public class GameUISwitchSpriteIDButton : TallenorUIWidget<TallenorUISwitchSpriteButtonData>, IGameUIButtonIdentifier
{
	public GameButtonId buttonId;

	private bool mIsOn = true;

	public GameButtonId ButtonId
	{
		get
		{
			return buttonId;
		}
	}

	public bool IsOn
	{
		get
		{
			return mIsOn;
		}
		set
		{
			mIsOn = value;
			UpdateWidgetLook();
		}
	}

	protected override void OnClick()
	{
		IsOn = !IsOn;
		base.OnClick();
	}

	protected override void UpdateWidgetLook()
	{
		if (ButtonData != null)
		{
			ShowSprite(mIsOn ? ButtonData.OnSpriteName : ButtonData.OffSpriteName);
		}
	}
}
