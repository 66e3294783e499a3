using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameUnlockItemController : MonoBehaviour
{
	public IEnumerator ShowRewardAdsUnlockItem(Action<bool> pOnFinished) { return default(IEnumerator); }
	public GameObject unlockEffectObjectPrefab;
}
