/*
 * Holds one band's name, concert count and fan count, and copies them into the shared GameData
 * through SQLInfos.
 */
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;

public class BandModel {

	private string mBandName;
	private int mConcertsNum;
	private int mFansNum;
	public bool isMainBand;

	public BandModel(string pName, int pConCertsNum, int pFansNum, bool pIsMainBand = false){
		mBandName = pName;
		mConcertsNum = pConCertsNum;
		mFansNum = pFansNum;
		isMainBand = pIsMainBand;
	}

	public string bandName{
		get{
			return mBandName;
		}
	}

	public int concertsNum{
		get{
			return mConcertsNum;
		}
		set{
			mConcertsNum = value;
		}
	}

	public int fansNum{
		get{
			return mFansNum;
		}
		set{
			// Fans never drop below GameData.minFans through this setter, e.g. with minFans 10
			// setting -5 stores 10; the constructor stores its value unclamped.
			mFansNum = Mathf.Max(value,GameData.SharedData.minFans);
		}
	}

	public void SQLInfos()
	{
		GameData tGameData = GameData.SharedData;
		tGameData.bandKey = mBandName;
		tGameData.bandFans = mFansNum;
		tGameData.bandConcerts = mConcertsNum;
		tGameData.ResetBandKey();
	}
	
}
