using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameUIDressCategoryFrameSpriteButton : TallenorUIWidget<TallenorUIFrameSpriteButtonData>
{
	public TallenorUIDressCategoryData ItemData { get; set; }
	public UIAtlas ItemUiAtlas { get; set; }
	public bool Selected { get; set; }
}
