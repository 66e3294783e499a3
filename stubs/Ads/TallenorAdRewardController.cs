// Stand-in for the ads and analytics service (rewarded videos, interstitials, app shelf, events): not rebuilt here.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TallenorAdRewardController : MonoBehaviour
{
	public void ActivitiesNumberCount(string pEventName, Dictionary<string, string> pParams) { }
	public void ActivitiesTimeCountNotWithPara(string pEventName) { }
	public bool AppShelfLocationIsReady(string pLocation) { return default(bool); }
	public void AppShelfShow(string pLocation) { }
	public void EndActivitiesTimeCountNotWithPara(string pEventName) { }
	public void InitAdReward() { }
	public bool InterstitialShow(string pLocation) { return default(bool); }
	public bool IsAppShelfLocationSucceed { get; set; }
	public static TallenorAdRewardController SharedController { get; set; }
	public bool mInterstitialEnd;
	public IEnumerator PlayRewardVideo(Action<bool> pOnFinished) { return default(IEnumerator); }
}
