using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameUIPopupMyBandManager : MonoBehaviour
{
	public static GameUIPopupMyBandManager Instance { get; set; }
	public bool ProcessBackEvent() { return default(bool); }
	public bool Procressing { get; set; }
	public IEnumerator ShowPopup(bool pIsPhoto) { return default(IEnumerator); }
}
