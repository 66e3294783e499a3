using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameUIInstrumentsTextureIconSpriteButton : TallenorUISpriteButton
{
	public bool IsGetFreeShowed { get; set; }
	public GameInstrumentsMaterial ItemInfo { get; set; }
	public bool Locked { get; set; }
	public bool Selected { get; set; }
	public void UpdateLockFlag() { }
	public string modelPath;
	public UISprite selectTarget;
}
