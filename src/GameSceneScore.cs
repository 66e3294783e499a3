/*
 * Collects the categories and items worn in one scene and turns them into a score.
 * GameScoreManager adds entries through the write-only AddSceneCategary and AddSceneItem
 * properties, which skip duplicates, and then calls GetSceneScore with its loaded category, suit
 * and suit-item tables. Category points are summed directly, except for dress, hair and shoes,
 * whose points depend on whether the renderer's texture matches the player's design. Suit items
 * are counted per suit in GameSuitNum entries, and a suit's score is added once its count reaches
 * its limit.
 */
using System;
using System.Collections.Generic;
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;
using TallenorCommon.DressOrganization;

public class GameSceneScore{

	private GameSceneNames mSceneName;
	private int mSceneScore;
	private List<string> mSceneCategory;
	private List<string> mSceneItem;
	/// <summary>
	/// GameScoreManager rebuilds every scene that holds items before scoring, so this list starts
	/// empty for each computation there.
	/// </summary>
	private List<GameSuitNum> mSuitNum;

	public GameSceneScore(GameSceneNames pSceneName, int pSceneScore = 0)
	{
		mSceneName = pSceneName;
		mSceneScore = pSceneScore;
		mSceneCategory = new List<string>();
		mSceneItem = new List<string>();
		mSuitNum = new List<GameSuitNum>();
	}

	public string AddSceneCategary{
		set{
			if(!mSceneCategory.Contains(value))
			{
				mSceneCategory.Add (value);
			}
		}
	}

	public string AddSceneItem{
		set {
			if(!mSceneItem.Contains(value))
			{
				mSceneItem.Add (value);
			}
		}
	}
	
	private static Dictionary<string, int> rj;

	public int GetSceneScore(Dictionary<string, GameCategoryModel> pCategorys, Dictionary<string, GameSuitModel> pSuits, Dictionary<string, GameSuitItemModel> pSuitItems)
	{
		// Scenes registered only with a fixed score have no entries, so their stored score is
		// returned unchanged.
		if (mSceneCategory.Count == 0 && mSceneItem.Count == 0)
		{
			return mSceneScore;
		}
		// The score is rebuilt from zero on every call that has entries.
		mSceneScore = 0;
		SkinnedMeshRenderer[] renderers = GameMainController.SharedController.SceneCharacterTrans.GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach (string item in mSceneCategory) {
			if (pCategorys.ContainsKey(item))
			{
				if(item != "dress" && item != "hair" && item != "shoes") // 衣服，头发，鞋子 判断颜色是否被替换
				{
					mSceneScore += pCategorys[item].Score;
				}
				else{
					foreach(SkinnedMeshRenderer renderer in renderers){
						// Only the first renderer whose name contains the category is scored; the
						// break stops further matches.
						if(renderer.name.Contains(item)){
							string designDress = string.Empty;
							bool replaced = false;
							int score = 0;
							if(GameData.SharedData.CurrentPlayerDatas(GameData.SharedData.CurrentPlayerType).designDresses.ContainsKey(item)){
								designDress = GameData.SharedData.CurrentPlayerDatas(GameData.SharedData.CurrentPlayerType).designDresses[item];
								// Only the last three characters of the design value are compared
								// with the texture name; a value shorter than three characters
								// makes Substring throw.
								designDress = designDress.Substring(designDress.Length - 3);
								replaced = renderer.sharedMaterial.mainTexture.name.Contains(designDress);
								switch(item){
								case "dress":
									score = 10;
									break;
								case "hair":
									score = 5;
									break;
								case "shoes":
									score = 5;
									break;
								}
							}
							// Example: a dress whose texture matches the design scores 10,
							// otherwise the configured category score; with no design entry,
							// replaced stays false and the configured score is used.
							score = replaced ? score : pCategorys[item].Score;
							mSceneScore += score;
							break;
						}
					}
				}
				Debug.LogWarning(item + "  name " + mSceneScore);
			}
		}
		foreach (string item in mSceneItem) {
			if (pSuitItems.ContainsKey(item))
			{
				int matchCount = 0;
				foreach(GameSuitNum suitNum in mSuitNum)
				{
					if(suitNum.name == pSuitItems[item].SuitName)
					{
						suitNum.count = suitNum.count+1;
						matchCount++;
					}
				}
				// The first item of a suit creates its entry with count 1, and later items of the
				// same suit increment that count.
				if(matchCount == 0)
				{
					mSuitNum.Add (new GameSuitNum(pSuitItems[item].SuitName,pSuitItems[item]));
				}
				Debug.LogWarning(item + "  name " + mSceneScore);
			}
		}
		foreach(GameSuitNum suitNum in mSuitNum)
		{
			// Example: a suit with Limit 3 adds its Score only when at least three of its items
			// were registered.
			if(suitNum.count >= suitNum.model.Limit)
			{
				mSceneScore += suitNum.model.Score;
			}
			Debug.LogWarning(suitNum.name + "  name " + mSceneScore);
		}
		return mSceneScore;
	}

	public GameSceneNames SceneName
	{
		get {
			return mSceneName;
		}
	}

	public int SceneScore
	{
		set {
			mSceneScore = value;
		}
	}

	public bool hasItem
	{
		get{
			// GameScoreManager drops scenes for which this is true before rescoring, and keeps
			// fixed-score scenes.
			return mSceneItem.Count > 0 ? true : false;
		}
	}
}

/// <summary>
/// Running count of registered items for one suit, starting at 1 for the item that created it; the
/// model supplies the suit's Score and Limit.
/// </summary>
public class GameSuitNum
{
	public string name;
	public GameSuitModel model;
	public int count;

	public GameSuitNum(string pName, GameSuitModel pModel)
	{
		name = pName;
		model = pModel;
		count = 1;
	}
}
