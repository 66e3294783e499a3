/*
 * Read-only scoring rule for one category, built by GameScoreManager from the score XML: its scene
 * string, category name, the points it adds and an optional style name.
 */
using UnityEngine;

public class GameCategoryModel{

	private string mSceneName;
	private string mCategoryName;
	private int mScore;
	private string mStyleName;

	public GameCategoryModel(string pSceneName, string pCategoryName, int pScore, string pStyleName = "")
	{
		mSceneName = pSceneName;
		mCategoryName = pCategoryName;
		mScore = pScore;
		mStyleName = pStyleName;
	}
	
	public string SceneName
	{
		get {
			return mSceneName;
		}
	}

	public string CategoryName
	{
		get {
			return mCategoryName;
		}
	}

	public int Score
	{
		get {
			return mScore;
		}
	}
	
	public string StyleName
	{
		get {
			return mStyleName;
		}
	}
}
