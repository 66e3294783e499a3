using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// A sprite button that tells the scene which button it is (buttonId).
/// </summary>
public class GameUISpriteIDButton : TallenorUISpriteButton, IGameUIButtonIdentifier
{
	public GameButtonId buttonId;

	public GameButtonId ButtonId
	{
		get
		{
			return buttonId;
		}
	}
}
