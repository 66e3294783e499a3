/*
 * Lazily created singleton that loads scoring rules from the scoreconfig XML resource and scores
 * the character's current outfit per scene. Init fills the category, suit and suit-item tables
 * once. SceneScore and TotalScore then discard each scene that holds items, re-register every
 * currently dressed style item from TallenorDressController through setModelItem, and ask each
 * GameSceneScore to compute its score from the tables. Scenes added by setModelWithoutItem carry
 * only a fixed score and survive these rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;

public class GameScoreManager {

	private static GameScoreManager mSharedInstance;

	private TallenorDressController mDressController;
	private Dictionary<string, GameCategoryModel> mCategorys;
	private Dictionary<string, GameSuitModel> mSuits;
	private Dictionary<string, GameSuitItemModel> mSuitItems;
	private Dictionary<GameSceneNames, GameSceneScore> mSceneScores;

	public GameScoreManager()
	{
	}
	
	private static string ConfigFilePath = "scoreconfig";
	
	/// <summary>
	/// The first access builds the instance and runs Init, which loads the XML, so the resource has
	/// to be loadable at that moment.
	/// </summary>
	public static GameScoreManager SharedScore{
		get{ // 属性, 只有get访问器, 成为只读属性
		if(mSharedInstance == null){
			mSharedInstance = new GameScoreManager();
			mSharedInstance.Init();
			}
			return mSharedInstance;
		}
	}
	
	private void Init(){
		Debug.Log("Score manager init");
		mCategorys = new Dictionary<string, GameCategoryModel>();
		mSuits = new Dictionary<string, GameSuitModel>();
		mSuitItems = new Dictionary<string, GameSuitItemModel>();
		mSceneScores = new Dictionary<GameSceneNames, GameSceneScore>();
		// The tables are created before loading because the loader adds into them.
		LoadScoreInfoDataFromXmlFile(ConfigFilePath);

		// SceneScore and TotalScore enumerate this controller's dressed items, so they rely on
		// Init having set it.
		mDressController = TallenorDressController.SharedController;
	}
	
	//doucment object module
	//Load ScoreInfo from xml file
	private void LoadScoreInfoDataFromXmlFile(string pPath)
	{

		// An empty path is only logged; loading still goes ahead with it.
		if (string.IsNullOrEmpty (pPath)) {
						Debug.LogError ("score config file path is empty");
				
		}
		Debug.Log ("pPath: " + pPath);
		// If Resources.Load finds no asset it returns null and the ToString call throws.
		string configData = Resources.Load (pPath).ToString();
		
		XmlDocument doc = new XmlDocument();
		// With XmlResolver set to null, external resources such as DTDs are not fetched while
		// parsing.
		doc.XmlResolver = null;
		doc.LoadXml(configData);
		
		XmlElement root = doc.DocumentElement;//get the root element
		
		// Each category node needs scene_name, category_name and score attributes; a missing
		// attribute throws on .Value and a non-numeric score makes int.Parse throw.
		XmlNodeList categoryList = root.SelectNodes("/score_config/categorys/category");
		
		foreach(XmlNode categoryNode in categoryList)
		{
			string sceneName = categoryNode.Attributes["scene_name"].Value;
			string categoryName = categoryNode.Attributes["category_name"].Value;
			int score = int.Parse(categoryNode.Attributes["score"].Value);
			GameCategoryModel categoryModel = new GameCategoryModel(sceneName, categoryName, score, string.Empty);
			// Keyed by category_name alone, so two categories with the same name in different
			// scenes make Add throw.
			mCategorys.Add(categoryName, categoryModel);
		}
		
		XmlNodeList suitList = root.SelectNodes("/score_config/suits/suit");
		foreach(XmlNode suitNode in suitList)
		{
			string sceneName = suitNode.Attributes["scene_name"].Value;
			string suitName = suitNode.Attributes["suit_name"].Value;
			int score = int.Parse(suitNode.Attributes["score"].Value);
			int limit = int.Parse(suitNode.Attributes["limit"].Value);
			GameSuitModel suitModel = new GameSuitModel(sceneName, suitName, score, limit);
			mSuits.Add (suitName,suitModel);
			// Each item copies its suit's scene, name, score and limit, so a suit's rule can be
			// found from any of its item names.
			XmlNodeList itemList = suitNode.SelectNodes("item");
			foreach(XmlNode itemNode in itemList)
			{
				string itemName = itemNode.Attributes["model_item"].Value;
				string categoryName = itemNode.Attributes["category_name"].Value;
				// An unknown category is only logged; the item is still added.
				if(!mCategorys.ContainsKey(categoryName)){
					Debug.LogError(itemName + " has no appropriate category");
				}
				GameSuitItemModel suitItemModel = new GameSuitItemModel(sceneName, suitName, score, limit, itemName);
				// Item names must be unique across all suits: a repeat is logged and then
				// Dictionary.Add throws.
				if(mSuitItems.ContainsKey(itemName)){
					Debug.LogError(itemName);
				}
				mSuitItems.Add (itemName,suitItemModel);
			}	
		}
	}

	public int SceneScore(GameSceneNames pGameScemeName)
	{
		// Keys are collected first and removed after the loop because removing from a Dictionary
		// while enumerating it throws.
		List<GameSceneNames> toRemove = new List<GameSceneNames>();
		foreach(KeyValuePair<GameSceneNames,GameSceneScore> kv in mSceneScores)
		{
			if(kv.Value.hasItem)
			{
				toRemove.Add (kv.Key);
			}
		}
		foreach(GameSceneNames sceneName in toRemove)
		{
			mSceneScores.Remove(sceneName);
		}
		// Every currently dressed style item is registered again; setModelItem skips items whose
		// category is unknown or maps to no scene.
		foreach (KeyValuePair<string, SkinnedMeshRenderer> dressedSytleItemRenderers in mDressController.mDressedSytleItemLinkedRenderers)
		{
			string styleCategory = dressedSytleItemRenderers.Key;
			TallenorDressStyleCategoryItemData styleCategoryItemData = mDressController.CurrStyleItemData(styleCategory);
			if(styleCategoryItemData != null)
			{
				setModelItem(styleCategoryItemData);
			}
		}

		// Returns 0 when nothing is registered for the requested scene.
		if(mSceneScores.ContainsKey(pGameScemeName))
		{
			return mSceneScores[pGameScemeName].GetSceneScore(mCategorys, mSuits, mSuitItems);
		}
		return 0;
	}

	public int TotalScore()
	{
		List<GameSceneNames> toRemove = new List<GameSceneNames>();
		foreach(KeyValuePair<GameSceneNames,GameSceneScore> kv in mSceneScores)
		{
			if(kv.Value.hasItem)
			{
				toRemove.Add (kv.Key);
			}
		}
		foreach(GameSceneNames sceneName in toRemove)
		{
			mSceneScores.Remove(sceneName);
		}
		foreach (KeyValuePair<string, SkinnedMeshRenderer> dressedSytleItemRenderers in mDressController.mDressedSytleItemLinkedRenderers)
		{
			string styleCategory = dressedSytleItemRenderers.Key;
			TallenorDressStyleCategoryItemData styleCategoryItemData = mDressController.CurrStyleItemData(styleCategory);
			if(styleCategoryItemData != null)
			{
				setModelItem(styleCategoryItemData);
			}
		}
		// Sums every registered scene, including fixed-score scenes from setModelWithoutItem.
		int sum = 0;
		foreach(GameSceneScore sceneScore in mSceneScores.Values)
		{
			sum += sceneScore.GetSceneScore(mCategorys, mSuits, mSuitItems);
		}
		return sum;
	}

	/// <summary>
	/// Finds the item's scene through its category's scene string; returns false and registers
	/// nothing when the category is unknown or its scene maps to None.
	/// </summary>
	private bool setModelItem(TallenorDressStyleCategoryItemData pStyleCategoryItemData)
	{
		string category = pStyleCategoryItemData.StyleItemInfo.category;
		string itemName = pStyleCategoryItemData.linkedModelItemInfo.name;
		GameSceneNames scemename = GameSceneNames.None;
		if (mCategorys.ContainsKey (category))
		{
			scemename = StringToGameSceneNames (mCategorys[category].SceneName);
		}
		if (scemename == GameSceneNames.None)
		{
			return false;
		}
		// An existing scene receives the category and item, with duplicates skipped by
		// GameSceneScore; otherwise a new scene starting at score 0 is created.
		if (mSceneScores.ContainsKey (scemename))
		{
			mSceneScores [scemename].AddSceneCategary = category;
			mSceneScores [scemename].AddSceneItem = itemName;
		}
		else
		{
			GameSceneScore sceneScore = new GameSceneScore(scemename, 0);
			sceneScore.AddSceneCategary = category;
			sceneScore.AddSceneItem = itemName;
			mSceneScores.Add (scemename, sceneScore);
		}
		return true;
	}

	/// <summary>
	/// Stores a fixed score for a scene; if the scene already holds categories or items,
	/// GetSceneScore recomputes and replaces this value.
	/// </summary>
	public void setModelWithoutItem(GameSceneNames pSceneName, int pScore)
	{
		if(mSceneScores.ContainsKey(pSceneName))
		{
			mSceneScores[pSceneName].SceneScore = pScore;
			return;
		}
		else{
			GameSceneScore sceneScore = new GameSceneScore(pSceneName, pScore);
			mSceneScores.Add(pSceneName, sceneScore);
			return;
		}
	}

	/// <summary>
	/// Only the exact lowercase strings dressup and makeup map to scenes; anything else gives None.
	/// </summary>
	private GameSceneNames StringToGameSceneNames(string pStringSceneName)
	{
		if (pStringSceneName == "dressup")
		{
			return GameSceneNames.DressUp;
		} 
		else if (pStringSceneName == "makeup")
		{
			return GameSceneNames.MakeUp;
		} 
		return GameSceneNames.None;
	}
}

/// <summary>
/// Scoring rule for one suit: Score is added once at least Limit of its items are registered in the
/// scene.
/// </summary>
public class GameSuitModel{

	protected string mSceneName;
	protected string mSuitName;
	protected int mScore;
	protected int mLimit;

	public GameSuitModel(string pSceneName, string pSuitName, int pScore, int pLimit)
	{
		mSceneName = pSceneName;
		mSuitName = pSuitName;
		mScore = pScore;
		mLimit = pLimit;
	}
	
	public string SceneName
	{
		get {
			return mSceneName;
		}
	}

	public string SuitName
	{
		get {
			return mSuitName;
		}
	}

	public int Score
	{
		get {
			return mScore;
		}
	}

	public int Limit{
		get{
			return mLimit;
		}
	}
}

/// <summary>
/// Suit rule tied to a single item name; it is the value type of the item table keyed by that name.
/// </summary>
public class GameSuitItemModel : GameSuitModel{

	private string mItemName;

	public GameSuitItemModel(string pSceneName, string pSuitName, int pScore, int pLimit, string pItemName):base(pSceneName, pSuitName, pScore, pLimit)
	{
		mSceneName = pSceneName;
		mSuitName = pSuitName;
		mScore = pScore;
		mLimit = pLimit;
		mItemName = pItemName;
	}

	public string ItemName
	{
		get {
			return mItemName;
		}
	}
}
