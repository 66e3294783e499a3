using System.Collections;
using UnityEngine;

/// <summary>
/// The band's fan bar on the map: the UISlider shows the progress within the band's level and the
/// child label its fans. UpDataSliderProgress grants the pending fans (GameData.PoolBandAddFans)
/// and fills the bar up to the new progress.
/// </summary>
public class GameUIMapSlider : MonoBehaviour
{
	public float fillTime = 1.0f;

	private bool mIsUpdating;

	void Start()
	{
		UpdateDisplay(GameData.SharedData.GetLevelExpPercent());
	}

	/// <summary>
	/// Started by the map on every frame while fans are pending; only the first start grants them.
	/// A grant of minFansHugeIncreaseNum or more raises the huge-increase message, and crossing a
	/// level bound raises its level-up message.
	/// </summary>
	public IEnumerator UpDataSliderProgress()
	{
		if (mIsUpdating)
		{
			yield break;
		}
		GameData tData = GameData.SharedData;
		int tAddFans = tData.PoolBandAddFans;
		if (tAddFans <= 0)
		{
			yield break;
		}
		mIsUpdating = true;

		float tStartProgress = tData.GetLevelExpPercent();
		BandLevel tStartLevel = tData.bandLevel;
		tData.PoolBandAddFansBeUsed(tAddFans);
		tData.CurAddFans = tAddFans;
		tData.bandFans = tData.bandFans + tAddFans;
		if (tAddFans >= tData.minFansHugeIncreaseNum)
		{
			tData.FansHugeIncrease = true;
		}
		float tEndProgress = tData.GetLevelExpPercent();
		if (tData.bandLevel != tStartLevel)
		{
			tStartProgress = 0;
		}

		float tPassedTime = 0;
		while (tPassedTime < fillTime)
		{
			tPassedTime += Time.deltaTime;
			UpdateDisplay(Mathf.Lerp(tStartProgress, tEndProgress, tPassedTime / fillTime));
			yield return null;
		}
		UpdateDisplay(tEndProgress);
		mIsUpdating = false;
	}

	private void UpdateDisplay(float pProgress)
	{
		GetComponent<UISlider>().value = pProgress;
		UILabel tLabel = GetComponentInChildren<UILabel>();
		if (tLabel != null)
		{
			tLabel.text = GameData.SharedData.bandFans.ToString();
		}
	}
}
