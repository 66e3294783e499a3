using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameUISwitchSpriteIDButton : TallenorUIWidget<TallenorUISwitchSpriteButtonData>, IGameUIButtonIdentifier
{
	public GameButtonId buttonId;
	public bool IsOn { get; set; }

	public GameButtonId ButtonId { get { return buttonId; } }
}
