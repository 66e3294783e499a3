using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameUIDressIconSpriteButton : TallenorUISpriteButton
{
	public bool IsGetFreeShowed { get; set; }
	public bool IsNew { get; set; }
	public TallenorDressIconCategoryItemData ItemData { get; set; }
	public bool Locked { get; set; }
	public bool Selected { get; set; }
	public void UpdateLockFlag() { }
}
