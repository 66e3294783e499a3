using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GameStoreProductPurchase : MonoBehaviour
{
	public IEnumerator ProcessPreviewPurchase(TallenorStoreProductItemData pData) { return default(IEnumerator); }
	public IEnumerator ProcessRestore() { return default(IEnumerator); }
	public event Action onProcessFinished;
}
