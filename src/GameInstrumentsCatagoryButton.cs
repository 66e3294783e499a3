using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameInstrumentsCatagoryButton : TallenorUIWidget<TallenorUIFrameSpriteButtonData>
{
	public InstrumentsCategory ItemInfo { get; set; }
	public bool Selected { get; set; }
	public GameInstrumentsType inStrumentsType;
}
