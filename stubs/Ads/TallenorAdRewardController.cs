// Stand-in for the ads and analytics service (rewarded videos, interstitials, app shelf, events): no ad is shown, events go to the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class TallenorAdRewardController
{
	private static TallenorAdRewardController mSharedController;

	/// <summary>
	/// Set to true by the service when an interstitial has closed; none is ever shown here.
	/// </summary>
	public bool mInterstitialEnd;

	public static TallenorAdRewardController SharedController
	{
		get
		{
			if (mSharedController == null)
			{
				mSharedController = new TallenorAdRewardController();
			}
			return mSharedController;
		}
	}

	public void InitAdReward()
	{
		Debug.Log("Ads: service not available, no ad will be shown");
	}

	public bool InterstitialShow(string pLocation)
	{
		return false;
	}

	/// <summary>
	/// The video is never watched to the end, so it is never rewarded.
	/// </summary>
	public IEnumerator PlayRewardVideo(Action<bool> pOnFinished)
	{
		yield return null;
		Debug.Log("Ads: reward video not available");
		if (pOnFinished != null)
		{
			pOnFinished(false);
		}
	}

	public bool IsAppShelfLocationSucceed
	{
		get
		{
			return false;
		}
	}

	public bool AppShelfLocationIsReady(string pLocation)
	{
		return false;
	}

	public void AppShelfShow(string pLocation)
	{
		Debug.Log("Ads: app shelf " + pLocation + " not available");
	}

	public void ActivitiesNumberCount(string pEventName, Dictionary<string, string> pParams)
	{
		StringBuilder tText = new StringBuilder("Analytics: ");
		tText.Append(pEventName);
		if (pParams != null)
		{
			foreach (KeyValuePair<string, string> tParam in pParams)
			{
				tText.Append(' ').Append(tParam.Key).Append('=').Append(tParam.Value);
			}
		}
		Debug.Log(tText.ToString());
	}

	public void ActivitiesTimeCountNotWithPara(string pEventName)
	{
		Debug.Log("Analytics: " + pEventName + " timing started");
	}

	public void EndActivitiesTimeCountNotWithPara(string pEventName)
	{
		Debug.Log("Analytics: " + pEventName + " timing ended");
	}
}
