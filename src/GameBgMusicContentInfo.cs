/*
 * Read-only pairing of a background music name with its volume, which defaults to 0.7 when the
 * constructor is given none.
 */
using UnityEngine;

public class GameBgMusicContentInfo {

	private string mBgMusicName;
	private float mBgMusicVolum = 0.7f;

	public GameBgMusicContentInfo(string pBgMusicName, float pBgMusicVolum = 0.7f)
	{
		mBgMusicName = pBgMusicName;
		mBgMusicVolum = pBgMusicVolum;
	}
	
	public string BgMusicName
	{
		get {
			return mBgMusicName;
		}
	}

	public float BgMusicVolum
	{
		get {
			return mBgMusicVolum;
		}
	}

}
