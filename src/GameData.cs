/*
 * Holds the game's fixed lookup tables and its saved progress behind one lazily created shared
 * instance, SharedData, on which Init must be called once before any lookup is used. Init fills
 * tables for animations, audio, music, dress and makeup categories, store products, spa positions,
 * role sliders, grooms and instruments, then LoadRecord reads saved state from PlayerPrefs, and
 * InitBandInfo builds the band leaderboard last. Most saved values are read and written straight
 * through PlayerPrefs in property getters and setters, and most writers flush with SaveRecord.
 * Purchase, unlock and invitation values are also stored with a hash of EncryptionPrefix plus the
 * value, and a value whose hash does not match is ignored on load. The band properties share
 * mBandKey as their key prefix, and a popup queue is driven by boolean flags that scenes raise,
 * GetNextMessageType reads and ResetInvitationData clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SkinnedMeshSnapshootOrnaments;
using TallenorCommon.RolePartsModelOrganization;
using TallenorCommon.GameResResourceManager;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using GameAudioData;

public class GameData
{
	public int mCurParkRandomIndex = 5;
	
#region record version

	/// <summary>
	/// Compared with the saved record_version in LoadRecord; whenever the two differ,
	/// RecordVersionIsChanged is true and UpdateRecordVersion writes this value back, so raising it
	/// makes every existing install count as changed on its next launch.
	/// </summary>
	private const int RECORD_VERSION = 1;

#endregion
	
	
#region init scene data
	
	/// <summary>
	/// One clip descriptor per animation type for the scene as a whole; GameSceneAnimDatas returns
	/// null for any type not added in InitSceneAnimData.
	/// </summary>
	private Dictionary<GameCharacterAnimType, GameSceneSimpleAnimData> mGameSceneAnimDatas;
	/// <summary>
	/// Per animation type, a list of candidate clips for the player character;
	/// GameScenePlayerAnimDatas hands out the stored list itself, so a caller that edits it edits
	/// the shared table.
	/// </summary>
	private Dictionary<GameCharacterAnimType, List<GameSceneSimpleAnimData>> mGameScenePlayerAnimDatas;
	
	/// <summary>
	/// Only GameAudioClipType.None receives an entry in InitClinicAndParkSceneAudioData, so
	/// GameSceneAudioClipData returns string.Empty for every other type.
	/// </summary>
	private Dictionary<GameAudioClipType, string> mGameSceneAudioClipDatas;
	/// <summary>
	/// Created empty and never given entries in this class, so GameSceneAudioClipListDatas returns
	/// null for any type.
	/// </summary>
	private Dictionary<GameAudioClipType, List<GameSceneSimpleAudioData>> mGameSceneAudioClipListData;
	private List<GameSceneSimpleAudioData> mRaceSceneAudioClipDatas;
	private List<GameSceneSimpleAudioData> mClinicSceneAudioClipDatas;
	private List<GameSceneSimpleAudioData> mShowerSceneAudioClipDatas;
	
	private List<GameSceneSimpleAnimData> mParkStandPosAnims;
	private List<GameSceneSimpleAnimData> mParkLiePosAnims;
	
	/// <summary>
	/// Rebuilds both animation dictionaries from scratch, so a repeated call replaces the tables
	/// rather than adding duplicate keys; it ends by creating the audio tables. Each descriptor
	/// pairs a clip name with a second string that is empty for some entries.
	/// </summary>
	private void InitSceneAnimData()
	{
		mGameSceneAnimDatas = new Dictionary<GameCharacterAnimType, GameSceneSimpleAnimData>();
		mGameScenePlayerAnimDatas = new Dictionary<GameCharacterAnimType, List<GameSceneSimpleAnimData>>();
		
		// scene cover init

		mGameSceneAnimDatas.Add(GameCharacterAnimType.Common_Idle, new GameSceneSimpleAnimData("breath", string.Empty));
		// Dress_Shang and Dress_Xia reuse the clothes_04 and clothes_05 clip names that also
		// appear in the Dress_Pos list below, each paired here with its own second string.
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Dress_Shang, new GameSceneSimpleAnimData("clothes_04", "3.4"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Dress_Xia, new GameSceneSimpleAnimData("clothes_05", "3.5"));
		
		// scene dressup init	

		List<GameSceneSimpleAnimData> arrTemp = new List<GameSceneSimpleAnimData>();
		// The five dress poses keep their clip name and second string together in one descriptor,
		// so reordering this list does not detach a clip from its string.
		arrTemp.Add(new GameSceneSimpleAnimData("clothes_01", "3.3"));
		arrTemp.Add(new GameSceneSimpleAnimData("clothes_02", "3.1"));
		arrTemp.Add(new GameSceneSimpleAnimData("clothes_03", "3.6"));
		arrTemp.Add(new GameSceneSimpleAnimData("clothes_04", "3.3"));
		arrTemp.Add(new GameSceneSimpleAnimData("clothes_05", "3.1"));
		mGameScenePlayerAnimDatas.Add(GameCharacterAnimType.Dress_Pos, arrTemp);
			

		// scene photo init

		arrTemp = new List<GameSceneSimpleAnimData>();
		// Six entries, three of them the same breath clip, so a uniform random pick over this list
		// lands on breath half the time (3 of 6).
		arrTemp.Add(new GameSceneSimpleAnimData("pose1", string.Empty));
		arrTemp.Add(new GameSceneSimpleAnimData("pose2", string.Empty));
		arrTemp.Add(new GameSceneSimpleAnimData("pose3", string.Empty));
		arrTemp.Add(new GameSceneSimpleAnimData("breath", string.Empty));
		arrTemp.Add(new GameSceneSimpleAnimData("breath", string.Empty));
		arrTemp.Add(new GameSceneSimpleAnimData("breath", string.Empty));
		mGameScenePlayerAnimDatas.Add(GameCharacterAnimType.Photo_SinglePos, arrTemp);

		//棕毯秀---起伏
		arrTemp = new List<GameSceneSimpleAnimData>();
		arrTemp.Add(new GameSceneSimpleAnimData("idle", string.Empty));
		arrTemp.Add(new GameSceneSimpleAnimData("dress_04", "5.04"));

		// The audio containers are created only here, so the audio lookups below work only after
		// InitSceneAnimData has run.
		InitClinicAndParkSceneAudioData();
	}
	
	/// <summary>
	/// Returns the scene-wide descriptor for the type or null when none was registered; callers
	/// must handle null, since only Common_Idle, Dress_Shang and Dress_Xia are present.
	/// </summary>
	public GameSceneSimpleAnimData GameSceneAnimDatas(GameCharacterAnimType pType)
	{
		if (mGameSceneAnimDatas.ContainsKey(pType))
		{
			return mGameSceneAnimDatas[pType];
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the stored list object, not a copy, or null for a type with no list; only Dress_Pos
	/// and Photo_SinglePos are registered.
	/// </summary>
	public List<GameSceneSimpleAnimData> GameScenePlayerAnimDatas(GameCharacterAnimType pType)
	{
		if (mGameScenePlayerAnimDatas.ContainsKey(pType))
		{
			return mGameScenePlayerAnimDatas[pType];
		}
		
		return null;
	}
	
	/// <summary>
	/// Picks a pose for the two-character photo scene. Random.Range(0, 10) with ints yields 0 to 9;
	/// values 0 to 4 each select one of five photo clips (10% each) and 5 to 9 all fall to
	/// breath_01, giving the idle clip a 50% share. Every call returns a new descriptor with an
	/// empty second string.
	/// </summary>
	public GameSceneSimpleAnimData GamePhotoSceneDoubleBrideAnimDatas()
	{
		int iRandom = UnityEngine.Random.Range(0, 10);
		
		string strAnimName = string.Empty;
		
		switch (iRandom)
		{
		case 0:
			strAnimName = "photo_001";
			break;
		case 1:
			strAnimName = "photo_02_001";
			break;
		case 2:
			strAnimName = "photo_003";
			break;
		case 3:
			strAnimName = "photo_004";
			break;		
		case 4:
			strAnimName = "photo_005";
			break;
		default:
			strAnimName = "breath_01";
			break;			
		}
		
		return new GameSceneSimpleAnimData(strAnimName, string.Empty);
	}
	
	#region InitClinicAndParkSceneAudioData
	/// <summary>
	/// Creates the three audio containers; the clinic list stays empty and the list dictionary gets
	/// no entries, so the single None id is the only audio value any lookup can resolve.
	/// </summary>
	private void InitClinicAndParkSceneAudioData()
	{
		mGameSceneAudioClipDatas = new Dictionary<GameAudioClipType, string>();
		
		mGameSceneAudioClipListData = new Dictionary<GameAudioClipType, List<GameSceneSimpleAudioData>>();

		mClinicSceneAudioClipDatas = new List<GameSceneSimpleAudioData>();
	
		mGameSceneAudioClipDatas.Add(GameAudioClipType.None, "5.01");
	}
	
	/// <summary>
	/// Returns string.Empty rather than null for an unregistered type, so callers test for an empty
	/// string.
	/// </summary>
	public string GameSceneAudioClipData(GameAudioClipType pType)
	{
		if (mGameSceneAudioClipDatas.ContainsKey(pType))
		{
			return mGameSceneAudioClipDatas[pType];
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Returns null for an unregistered type, unlike GameSceneAudioClipData, which returns an empty
	/// string.
	/// </summary>
	public List<GameSceneSimpleAudioData> GameSceneAudioClipListDatas(GameAudioClipType pType)
	{
		if (mGameSceneAudioClipListData.ContainsKey(pType))
		{
			return mGameSceneAudioClipListData[pType];
		}
		
		return null;
	}
	
	public List<GameSceneSimpleAudioData> GameRaceAudioClipListData
	{
		get{

			return mRaceSceneAudioClipDatas;
		}
	}
	
	/// <summary>
	/// Returns the clinic list created in InitClinicAndParkSceneAudioData, which starts empty; the
	/// list is handed out directly, so additions by a caller are seen by every other caller.
	/// </summary>
	public List<GameSceneSimpleAudioData> GameHospitalAudioClipListData
	{
		get{

			return mClinicSceneAudioClipDatas;
		}
	}
	
	public List<GameSceneSimpleAudioData> GameShowerAudioClipListData
	{
		get{

			return mShowerSceneAudioClipDatas;
		}
	}
	#endregion	
#endregion
	
	
#region character related
	/// <summary>
	/// Constant behind CharacterRootBoneName; it is exposed read-only, so any code that needs the
	/// root bone name gets this one value.
	/// </summary>
	private const string CHARACTER_ROOT_BONE_NAME = "doll";
	public string CharacterRootBoneName
	{
		get{
			return CHARACTER_ROOT_BONE_NAME;
		}
	}
	
	/// <summary>
	/// Basic and face idle descriptors serve as the fallback clip of most player objects built in
	/// InitMainCharacerInfos; because the same instance is passed to each, changing one in place
	/// changes every player that holds it.
	/// </summary>
	private TallenorRoleIdleAnimData mCharacterBasicIdleAnimData;
	public TallenorRoleIdleAnimData mCharacterFaceIdleAnimData;
	private TallenorRoleIdleAnimData mCharacterDanceMusicAnimData;
	
	/// <summary>
	/// Each player object pairs an idle descriptor with a switch mode, a float setting and, for
	/// most, a pose list; all are created in InitMainCharacerInfos and exposed through the
	/// read-only properties below.
	/// </summary>
	private TallenorRoleIdleAnimPlayerData mCharacterIdleAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterDressPoseAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterMakeupPoseAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterSpaEyeAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterRoleAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterSpaAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterPhotoPoseAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterDancePoseAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterDanceMusicAnimPlayerData;
	
	/// <summary>
	/// Two public arrays of three descriptors each, created with null clip names; the cycle array's
	/// entries are the very objects placed in the dance pose list, so naming them later changes
	/// what the dance pose player holds.
	/// </summary>
	public TallenorRoleIdleAnimData[] mCharacterDanceEntanceAnimDatas;
	public TallenorRoleIdleAnimData[] mCharacterDanceEntanceCycleAnimDatas;
	

	/// <summary>
	/// Public single-clip face reaction descriptors built in InitMainCharacerInfos; none of them is
	/// wrapped in a player object, so callers play them directly.
	/// </summary>
	public TallenorRoleIdleAnimData mCharacterBow;
	public TallenorRoleIdleAnimData mCharacterReBow;

	public TallenorRoleIdleAnimData mCharacterLookUp;
	public TallenorRoleIdleAnimData mCharacterReLookUp;

	public TallenorRoleIdleAnimData mCharacterClosedEyes;

	public TallenorRoleIdleAnimData mCharacterOpenEyes;

	public TallenorRoleIdleAnimData mCharacterPainting;
	public TallenorRoleIdleAnimData mCharacterPain;
	public TallenorRoleIdleAnimData mCharacterSmell;
	public TallenorRoleIdleAnimData mCharacterLeftORRight;

	public TallenorRoleIdleAnimData mCharacterOpenEyeAfterSteam;
	public TallenorRoleIdleAnimData mCharacterCloseEyeAfterSteam;
	/// <summary>
	/// Pose lists handed to the player objects; each list is passed by reference, so the player
	/// sees later edits to it.
	/// </summary>
	private List<TallenorRoleIdleAnimData> mCharacterDressPoseAnimDatas;
	
	private List<TallenorRoleIdleAnimData> mCharacterMakeupPoseAnimDatas;
	
	private List<TallenorRoleIdleAnimData> mCharacterSpaEyePoseAnimDatas;
	
	private List<TallenorRoleIdleAnimData> mCharacterSpaPoseAnimDatas;
	
	//红地毯--走--动作库
	private List<TallenorRoleIdleAnimData> mCharacterCarpetPoseAnimDatas;

	public TallenorRoleIdleAnimData mCharacterRolePress;
	
	private List<TallenorRoleIdleAnimData> mCharacterGetOffAnimDatas;
	
	private List<TallenorRoleIdleAnimData> mCharacterCarpetWaveAnimDatas;
	
	private List<TallenorRoleIdleAnimData> mCharacterPhotoPoseAnimDatas;
	
	private List<TallenorRoleIdleAnimData> mCharacterDancePoseAnimDatas;
	//新人之夜动画
	private List<TallenorRoleIdleAnimData> mCharacterWalkStopAnimDatas;
	private List<TallenorRoleIdleAnimData> mCharacterCupRandomAnimDatas;
	private List<TallenorRoleIdleAnimData> mCharacterLoseAnimDatas;
	private TallenorRoleIdleAnimPlayerData mCharacterRedCarpetAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterRedCarpetPoseOneByOneData;
	private TallenorRoleIdleAnimPlayerData mCharacterRedCarpetGetOffData;
	
	private TallenorRoleIdleAnimPlayerData mCharacterCupIdelAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterCupPoseAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterCupLoseAnimPlayerData;
	

	
	private TallenorRoleIdleAnimPlayerData mCharacterPlayerChooseAnimPlayerData;
	
	private TallenorRoleIdleAnimPlayerData mFansSignInAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mFansSigningAnimPlayerData;
	
	/// <summary>
	/// Every accessor in this group returns the object built in InitMainCharacerInfos, or null if
	/// Init has not run yet.
	/// </summary>
	public TallenorRoleIdleAnimPlayerData CharacterIdleAnimPlayerData{
		get{
			return mCharacterIdleAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterDressPoseAnimPlayerData{
		get{
			return mCharacterDressPoseAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterMakeupPoseAnimPlayerData{
		get{
			return mCharacterMakeupPoseAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterRoleAnimPlayerData{
		get{
			return mCharacterRoleAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterSpaAnimPlayerData{
		get{
			return mCharacterSpaAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterSpaEyeAnimPlayerData
	{
		get{
			return mCharacterSpaEyeAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterPhotoPoseAnimPlayerData{
		get{
			return mCharacterPhotoPoseAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterDancePoseAnimPlayerData{
		get{
			return mCharacterDancePoseAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterDanceMusicAnimPlayerData{
		get{
			return mCharacterDanceMusicAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterRedCarpetAnimPlayerData{
		get{
			return mCharacterRedCarpetAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterRedCarpetOneByOnePlayerData
	{
		get{
			return mCharacterRedCarpetPoseOneByOneData;
		}
	}	
	
	public TallenorRoleIdleAnimPlayerData CharacterRedCarpetGetOffData
	{
		get{
			return mCharacterRedCarpetGetOffData;
		}
	}
	
	// 所有杯赛
	
	public TallenorRoleIdleAnimPlayerData CharacterCupIdelAnimPlayerData{
		get{
			return mCharacterCupIdelAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterCupPoseAnimPlayerData{
		get{
			return mCharacterCupPoseAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterCupLosePlayerData{
		get{
			return mCharacterCupLoseAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterPlayerChoosePlayerData
	{
		get{
			return mCharacterPlayerChooseAnimPlayerData;
		}
	}
	
	
	/// <summary>
	/// Creates all clip descriptors and pose lists first and the player objects after, because each
	/// player constructor receives references to descriptors and lists that must already exist.
	/// Init runs it before InitDressConfigurationInfos, which passes
	/// mCharacterDressPoseAnimPlayerData on to the dress asset manager.
	/// </summary>
	private void InitMainCharacerInfos()
	{
		// base data init		
		mCharacterBasicIdleAnimData = new TallenorRoleIdleAnimData("breath", null, null);
		// Public, and the idle fallback for the makeup, spa eye, role and spa players, so
		// replacing this field after Init does not change those players, while editing the object
		// itself does.
		mCharacterFaceIdleAnimData = new TallenorRoleIdleAnimData("face_breathe", null, null);
		//face
		mCharacterBow = new TallenorRoleIdleAnimData("face_headdown", null, null);
		mCharacterReBow = new TallenorRoleIdleAnimData("face_headdown01", null, null);
		
		mCharacterLookUp = new TallenorRoleIdleAnimData("face_headup", null, null);
		mCharacterReLookUp = new TallenorRoleIdleAnimData("face_headup01", null, null);
		
		mCharacterClosedEyes = new TallenorRoleIdleAnimData("face_closeeyes", null, null);
		
		mCharacterOpenEyes = new TallenorRoleIdleAnimData("face_openeyes", null, null);
		
		// Only a few face clips carry an audio descriptor, built from an id string and a false
		// flag; the third constructor argument is null for every descriptor in this method.
		mCharacterPain = new TallenorRoleIdleAnimData("face_pain", new TallenorRoleIdleAnimAudioData("3.19", false), null);
		mCharacterSmell = new TallenorRoleIdleAnimData("face_perfume", new TallenorRoleIdleAnimAudioData("3.17", false), null);
		
		mCharacterOpenEyeAfterSteam = new TallenorRoleIdleAnimData("face_zhengmian01", null, null);
		mCharacterCloseEyeAfterSteam = new TallenorRoleIdleAnimData("face_zhengmian", null, null);

		//dance
		mCharacterDanceMusicAnimData = new TallenorRoleIdleAnimData(null, null, null);
		
		mCharacterDanceEntanceAnimDatas = new TallenorRoleIdleAnimData[3];
		
		mCharacterDanceEntanceAnimDatas[0] = new TallenorRoleIdleAnimData(null, null, null);
		mCharacterDanceEntanceAnimDatas[1] = new TallenorRoleIdleAnimData(null, null, null);
		mCharacterDanceEntanceAnimDatas[2] = new TallenorRoleIdleAnimData(null, null, null);
		
		mCharacterDanceEntanceCycleAnimDatas = new TallenorRoleIdleAnimData[3];
		
		mCharacterDanceEntanceCycleAnimDatas[0] = new TallenorRoleIdleAnimData(null, null, null);
		mCharacterDanceEntanceCycleAnimDatas[1] = new TallenorRoleIdleAnimData(null, null, null);
		mCharacterDanceEntanceCycleAnimDatas[2] = new TallenorRoleIdleAnimData(null, null, null);
		
		
		// Third face clip with audio, alongside pain and perfume; like them it is exposed as a
		// public field rather than through a player.
		mCharacterPainting = new TallenorRoleIdleAnimData("face_lianhui", new TallenorRoleIdleAnimAudioData("3.15", false), null);

		// Five dress poses, each with its own audio id; this list reaches the dress asset manager
		// through mCharacterDressPoseAnimPlayerData.
		mCharacterDressPoseAnimDatas = new List<TallenorRoleIdleAnimData>();
		mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("clothes_01", new TallenorRoleIdleAnimAudioData("3.2", false), null));
		mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("clothes_02", new TallenorRoleIdleAnimAudioData("3.3", false), null));
		mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("clothes_03", new TallenorRoleIdleAnimAudioData("3.5", false), null));
		mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("clothes_04", new TallenorRoleIdleAnimAudioData("3.4", false), null));
		mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("clothes_05", new TallenorRoleIdleAnimAudioData("3.6", false), null));
		
		// Three makeup face poses; this single list object is shared by the makeup player and the
		// role player below.
		mCharacterMakeupPoseAnimDatas = new List<TallenorRoleIdleAnimData>();
		mCharacterMakeupPoseAnimDatas.Add(new TallenorRoleIdleAnimData("face_look", new TallenorRoleIdleAnimAudioData("3.14", false), null));
		mCharacterMakeupPoseAnimDatas.Add(new TallenorRoleIdleAnimData("face_sing", new TallenorRoleIdleAnimAudioData("3.12", false), null));
		mCharacterMakeupPoseAnimDatas.Add(new TallenorRoleIdleAnimData("face_no", new TallenorRoleIdleAnimAudioData("3.13", false), null));
		
		// Three spa reactions used only by mCharacterSpaAnimPlayerData; face_nod reuses the same
		// audio id string as face_no in the makeup list.
		mCharacterSpaPoseAnimDatas = new List<TallenorRoleIdleAnimData>();
		mCharacterSpaPoseAnimDatas.Add(new TallenorRoleIdleAnimData("face_hi", new TallenorRoleIdleAnimAudioData("3.16", false), null));
		mCharacterSpaPoseAnimDatas.Add(new TallenorRoleIdleAnimData("face_happylook", new TallenorRoleIdleAnimAudioData("3.11", false), null));
		mCharacterSpaPoseAnimDatas.Add(new TallenorRoleIdleAnimData("face_nod", new TallenorRoleIdleAnimAudioData("3.13", false), null));
		
		// A one-entry list holding a second face_breathe descriptor, separate from
		// mCharacterFaceIdleAnimData although the clip name matches.
		mCharacterSpaEyePoseAnimDatas = new List<TallenorRoleIdleAnimData>();
		mCharacterSpaEyePoseAnimDatas.Add(new TallenorRoleIdleAnimData("face_breathe", null, null));
		
		// Four photo poses; the audio ids are not in clip order, so each pose's sound is set here
		// per entry.
		mCharacterPhotoPoseAnimDatas = new List<TallenorRoleIdleAnimData>();
		mCharacterPhotoPoseAnimDatas.Add(new TallenorRoleIdleAnimData("photo_01", new TallenorRoleIdleAnimAudioData("3.7", false), null));
		mCharacterPhotoPoseAnimDatas.Add(new TallenorRoleIdleAnimData("photo_02", new TallenorRoleIdleAnimAudioData("3.9", false), null));
		mCharacterPhotoPoseAnimDatas.Add(new TallenorRoleIdleAnimData("photo_03", new TallenorRoleIdleAnimAudioData("3.8", false), null));
		mCharacterPhotoPoseAnimDatas.Add(new TallenorRoleIdleAnimData("photo_04", new TallenorRoleIdleAnimAudioData("3.10", false), null));
		
		// Adds the same three objects held by mCharacterDanceEntanceCycleAnimDatas rather than
		// copies, so the dance pose player sees whatever is later set on those array entries.
		mCharacterDancePoseAnimDatas = new List<TallenorRoleIdleAnimData>();
		mCharacterDancePoseAnimDatas.Add(mCharacterDanceEntanceCycleAnimDatas[0]);
		mCharacterDancePoseAnimDatas.Add(mCharacterDanceEntanceCycleAnimDatas[1]);
		mCharacterDancePoseAnimDatas.Add(mCharacterDanceEntanceCycleAnimDatas[2]);


		// instance data init
		mCharacterIdleAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOne,
		                                                              0.0f,
		                                                              mCharacterBasicIdleAnimData
		                                                              );
		// Random-switching players take an idle fallback, a pose list and a float setting that
		// differs per player (0.4 here, 0.8 for the spa eye player, 0.5 for spa, 0.6 for photo and
		// dance); the value is passed through unchanged.
		mCharacterDressPoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
		                                                                   0.4f,
		                                                                   mCharacterBasicIdleAnimData,
		                                                                   mCharacterDressPoseAnimDatas
		                                                                   );
		mCharacterMakeupPoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
		                                                                    0.4f,
		                                                                    mCharacterFaceIdleAnimData,
		                                                                    mCharacterMakeupPoseAnimDatas
		                                                                    );
		mCharacterSpaEyeAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
		                                                                    0.8f,
		                                                                    mCharacterFaceIdleAnimData,
		                                                                    mCharacterSpaEyePoseAnimDatas
		                                                                    );
		// Built from the same face idle and the same makeup pose list as
		// mCharacterMakeupPoseAnimPlayerData, so the role and makeup players share both objects.
		mCharacterRoleAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
		                                                                    0.4f,
		                                                                    mCharacterFaceIdleAnimData,
		                                                                    mCharacterMakeupPoseAnimDatas
		                                                                    );
		mCharacterSpaAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
		                                                                    0.5f,
		                                                                    mCharacterFaceIdleAnimData,
		                                                                    mCharacterSpaPoseAnimDatas
		                                                                    );
		mCharacterPhotoPoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
		                                                                   0.6f,
		                                                                   mCharacterBasicIdleAnimData,
		                                                                   mCharacterPhotoPoseAnimDatas
		                                                                   );
		mCharacterDancePoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
		                                                                   0.6f,
		                                                                   mCharacterBasicIdleAnimData,
		                                                                   mCharacterDancePoseAnimDatas);

		// A once-only player with -1.0 and no pose list, wrapping the dance music descriptor whose
		// clip name starts null.
		mCharacterDanceMusicAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOneOnce,
		                                                                    -1.0f,
		                                                                    mCharacterDanceMusicAnimData
		                                                                   );
		
		mCharacterRedCarpetAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
		                                                                   0.1f,
		                                                                   mCharacterBasicIdleAnimData,
		                                                                   mCharacterCarpetPoseAnimDatas
		                                                                   );
		mCharacterRedCarpetPoseOneByOneData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOne,
		                                                                    1.0f,
		                                                                    mCharacterBasicIdleAnimData,
		                                                                    mCharacterCarpetPoseAnimDatas
		                                                                    );
		mCharacterRedCarpetGetOffData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOne,
		                                                                    1.0f,
		                                                                    mCharacterBasicIdleAnimData,
		                                                                    mCharacterGetOffAnimDatas
		                                                                    );
		// 所有杯赛
		mCharacterCupIdelAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOneOnce,
		                                                                    -1.0f,
		                                                                    mCharacterBasicIdleAnimData
		                                                                   );
		
		mCharacterCupPoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
		                                                                   1.0f,
		                                                                   mCharacterBasicIdleAnimData,
		                                                                   mCharacterCarpetPoseAnimDatas
		                                                                   );
		
		mCharacterCupLoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOne,
		                                                                    1.0f,
		                                                                    mCharacterBasicIdleAnimData,
		                                                                    mCharacterLoseAnimDatas
		                                                                    );
	}
#endregion
	/// <summary>
	/// Starts true and is recomputed at the end of LoadRecord: false when the saved record version
	/// matched RECORD_VERSION, true otherwise; IsFristCheckNewVersion lets callers clear it for the
	/// rest of the session.
	/// </summary>
	private bool mIsFirstCheckNewVersion = true;
	
#region Band
	
	/// <summary>
	/// Write-only trigger: any assignment, true or false, runs one random fan update as if no new
	/// concert happened; the assigned value itself is discarded.
	/// </summary>
	public bool canBePossibleAddRandomFans
	{
		set
		{			
			RandomBandFans(false, true);
		}
	}
	
	/// <summary>
	/// The player's band name and PlayerPrefs key prefix; whenever mBandKey equals this string the
	/// SQL properties read and write the player's own band, and SQLBandFans also raises level-up
	/// flags.
	/// </summary>
	private static string TallenorBandKey = "My Band";
	/// <summary>
	/// Floor applied by SQLBandConcerts to saved concert counts and the value it returns when none
	/// is saved.
	/// </summary>
	private static int minConters = 0;
	/// <summary>
	/// Cap for the stored rank: SQLBandRank returns 4 when no rank is saved and never more than 4
	/// when one is.
	/// </summary>
	private static int minBandRank =4;
	/// <summary>
	/// Five localization keys, one per band level; bandLevelTitle indexes this array with the
	/// integer value of bandLevel.
	/// </summary>
	private string[] mBandLevelTitles = new string[5]{"band_RookieDebut", "band_Prospect", "band_RisingStar", "band_SuperStar", "band_LegendofRock"};
	/// <summary>
	/// Upper fan bounds of the five level ranges, from 100,000 up to 15,000,000; GetLevelExpPercent
	/// and GodAddFans walk it from index 0 and stop at the first bound the current fans do not
	/// exceed.
	/// </summary>
	public int[] BandLevelExp = new int[5]{100000, 500000, 2000000, 5000000, 15000000};
	/// <summary>
	/// Names of the ten computer-run bands; each name is also the PlayerPrefs key prefix under
	/// which that band's fans and concerts are stored.
	/// </summary>
	private static string[] virtenBandKey = new string[10]{ "Blue Eyes", "U4", "Deep White", "Black Box", "Pink Pepper", "Iron Lady", "Rush", "Blondie", "Waterfall", "Peppermint" };
	/// <summary>
	/// Floor applied to every saved fan count, and the exclusive upper bound of the random count a
	/// computer band with no saved fans reports.
	/// </summary>
	public int minFans = 10;
	public int maxPhotoImgNum = 3;
	public int minFansHugeIncreaseNum = 10000;
	/// <summary>
	/// Builds the leaderboard from saved values. For each of the ten names it points mBandKey at
	/// that name so bandConcerts and bandFans read that band's keys, then resets the key so the
	/// main band reads the player's keys. The main band takes the extra last slot, index 10, and
	/// SortBands orders all 11 entries; the method then fills the auto-screenshot scene list and
	/// the photo comment keys and empties the fan pool.
	/// </summary>
	private void InitBandInfo()
	{
		ResetBandKey();
        // One slot more than the name list, leaving the last index for the player's band.
        virtenBands = new BandModel[virtenBandKey.Length+1];
        for (int i = 0; i < virtenBandKey.Length; i++) 
		{ 
			bandKey = virtenBandKey[i];
			// bandKey is assigned first because bandConcerts and bandFans in this call read
			// through the shared mBandKey; a computer band's concert count is raised to at least 1
			// here, while its fans come back at least 10 when saved or a random 0 to 9 when not.
			virtenBands[i] = new BandModel(virtenBandKey[i], Mathf.Max(1, bandConcerts), bandFans, false);
        }
        // Without this reset, the main band would be built from the last computer band's keys, and
        // later bandFans writes would land there too.
        ResetBandKey();
        mainBand = new BandModel(TallenorBandKey, bandConcerts, bandFans, true);
        virtenBands[virtenBandKey.Length] = mainBand;
        SortBands();
		// Seven scenes allowed for automatic screenshots; the same seven scenes get comment keys
		// below.
		AllowAutoScreenshotScene =new List<GameSceneId>();
		AllowAutoScreenshotScene.Add(GameSceneId.Dress);
		AllowAutoScreenshotScene.Add(GameSceneId.Makeup);
		AllowAutoScreenshotScene.Add(GameSceneId.Photo);
		AllowAutoScreenshotScene.Add(GameSceneId.Instruments);
		AllowAutoScreenshotScene.Add(GameSceneId.Spa);
		AllowAutoScreenshotScene.Add(GameSceneId.Role);
		AllowAutoScreenshotScene.Add(GameSceneId.Dance);
		// Two localization keys per scene, the description key first and the photo text key
		// second, so callers index the array by position.
		bandPhotoCommentLanguage = new Dictionary<GameSceneId, string[]>();
		bandPhotoCommentLanguage.Add(GameSceneId.Dress, new string[]{ "band_dress_description", "band_photo_dress" });
		bandPhotoCommentLanguage.Add(GameSceneId.Makeup, new string[]{ "band_makeup_description", "band_photo_makeup" });
		bandPhotoCommentLanguage.Add(GameSceneId.Photo, new string[]{ "band_photo_description", "band_photo_photo" });
		bandPhotoCommentLanguage.Add(GameSceneId.Instruments, new string[]{ "band_instrument_description", "band_photo_instrument" });
		bandPhotoCommentLanguage.Add(GameSceneId.Spa, new string[]{ "band_spa_description", "band_photo_spa" });
		bandPhotoCommentLanguage.Add(GameSceneId.Role, new string[]{ "band_home_description", "band_photo_home" });
		bandPhotoCommentLanguage.Add(GameSceneId.Dance, new string[]{ "band_concert_description", "band_photo_concert" });
		
		// Passing the pool's current value subtracts all of it, so the fan pool is zero after
		// every InitBandInfo call.
		PoolBandAddFansBeUsed(PoolBandAddFans);
	}
	
	/// <summary>
	/// Sets mCurBandPhotoName first because SQLPhotoHeart builds its key from it; a photo never
	/// saved reads 0, the PlayerPrefs.GetInt default.
	/// </summary>
	public int GetBandPhotoHeart(string pPhotoName)
	{
		mCurBandPhotoName = pPhotoName;
		return SQLPhotoHeart;
	}
	
	/// <summary>
	/// Like GetBandPhotoHeart, it leaves mCurBandPhotoName pointing at this photo after the call,
	/// and the write is flushed by SQLPhotoHeart.
	/// </summary>
	public void SetBandPhotoHeart(string pPhotoName, int pNum)
	{
		mCurBandPhotoName = pPhotoName;
		SQLPhotoHeart = pNum;
	}
	
	private BandLevelUpResult CheckIsBandLevelUp(int pCurBandFans, int pLastBandFans)
	{
		if (pCurBandFans <= BandLevelExp[0])
		{
			if (pLastBandFans > BandLevelExp[0])
			{
				bandLevel = BandLevel.Level2;
			}
			return BandLevelUpResult.Up;
		}
		else if (pCurBandFans <= BandLevelExp[1])
		{
			if (pLastBandFans > BandLevelExp[1])
			{
				bandLevel = BandLevel.Level3;
				return BandLevelUpResult.Up;
			}
			else if (pLastBandFans <= BandLevelExp[0])
			{
				bandLevel = BandLevel.Level1;
				return BandLevelUpResult.Down;
			}
		}
		else if (pCurBandFans <= BandLevelExp[2])
		{
			if (pLastBandFans > BandLevelExp[2])
			{
				bandLevel = BandLevel.Level4;
				return BandLevelUpResult.Up;
			}
			else if (pLastBandFans <= BandLevelExp[1])
			{
				bandLevel = BandLevel.Level2;
				return BandLevelUpResult.Down;
			}
		}
		else if (pCurBandFans <= BandLevelExp[3])
		{
			if (pLastBandFans > BandLevelExp[3])
			{
				bandLevel = BandLevel.Level5;
				return BandLevelUpResult.Up;
				
			}
			else if (pLastBandFans <= BandLevelExp[2])
			{
				bandLevel = BandLevel.Level3;
				return BandLevelUpResult.Down;
			}
		}
		else
		{
			if (pLastBandFans <= BandLevelExp[3])
			{
				bandLevel = BandLevel.Level4;
				return BandLevelUpResult.Down;
			}
		}
		
		return BandLevelUpResult.None;
	}
	
	/// <summary>
	/// Returns progress inside the first level range the current fans do not exceed: at 300,000
	/// fans, index 1 gives (300,000 − 100,000) / (500,000 − 100,000) = 0.5. The first range is
	/// measured from zero, so 50,000 fans also gives 0.5, and above 15,000,000 no range matches and
	/// 1 is returned.
	/// </summary>
	public float GetLevelExpPercent()
	{
		for (int i = 0; i < BandLevelExp.Length; i++)
		{
			if (bandFans <= BandLevelExp[i])
			{
				if (i == 0)
				{
					return (float)bandFans / BandLevelExp[i];
				}
				else
				{
					return ((float)bandFans - BandLevelExp[i - 1]) / (BandLevelExp[i] - BandLevelExp[i - 1]);
				}
			}
		}
		
		return 1.0f;
	}
	
	/// <summary>
	/// Pools just enough fans to pass the next bound by 10: at 90,000 fans it adds 100,000 − 90,000
	/// + 10 = 10,010 through addBandFans. The fans go into the pool, not into bandFans, and past
	/// the last bound nothing is added.
	/// </summary>
	public void GodAddFans()
	{
		for (int i = 0; i < BandLevelExp.Length; i++)
		{
			if (bandFans <= BandLevelExp[i])
			{
				addBandFans = BandLevelExp[i] - bandFans + 10;
				break;
			}
		}
	}
	
	/// <summary>
	/// With pHasRandom false nothing happens. Otherwise it either grows the fan pool and nudges the
	/// computer bands slightly (no new concert) or gives every computer band a large boost (new
	/// concert); in both cases it then copies the player's saved totals into mainBand and re-sorts.
	/// </summary>
	public void RandomBandFans(bool pHasNewCorcent,bool pHasRandom = true)
	{
		if (pHasRandom)
		{
			if (!pHasNewCorcent)
			{
				// Integer Random.Range excludes its upper bound, so 10 to 99 fans are added to the
				// pool through addBandFans, not to the player's saved fans.
				addBandFans = UnityEngine.Random.Range(10, 100);
				
				// Random chang rank						
				if (UnityEngine.Random.value < 0.2f)
				{
					// A 20% chance per call; the bandRank setter clamps to 1–5, and SQLBandRank
					// caps what it reads back at 4.
					bandRank++;
				}
				
				// Each computer band independently has a 40% chance (value at most 0.4) to gain 3
				// to 9 fans, and those that do also have about a 5% chance of one more concert;
				// the main band is skipped because its numbers are copied from storage below.
				for (int i = 0; i < virtenBands.Length; i++)
				{
					if (virtenBands[i].isMainBand)
					{
						continue;
					}
					
					if (UnityEngine.Random.Range(0.0f, 1.0f) > 0.4f)
					{
						continue;
					}
					
					virtenBands[i].fansNum += UnityEngine.Random.Range(3, 10);
					virtenBands[i].concertsNum += UnityEngine.Random.value > 0.95f ? 1 : 0;
				}
			}
			else
			{
				// After a new concert every computer band gains 100 to 399 fans and, with a 50%
				// chance, one concert.
				for (int i = 0; i < virtenBands.Length; i++)
				{
					if (virtenBands[i].isMainBand)
					{
						continue;
					}
					
					virtenBands[i].fansNum += UnityEngine.Random.Range(100, 400);				
					virtenBands[i].concertsNum += UnityEngine.Random.value > 0.5f ? 1 : 0;
				}
			}
			
			// Refreshes the main band from the saved totals before sorting, so SortBands ranks it
			// by the player's current fans and concerts; both reads go through mBandKey.
			mainBand.concertsNum = bandConcerts;
			mainBand.fansNum = bandFans;
			
			SortBands();
		}
		
	}
	
	/// <summary>
	/// All 11 band models, the main band included, left sorted by fans after each SortBands call;
	/// index 0 is the top of the leaderboard.
	/// </summary>
	public BandModel[] virtenBands;
	public BandModel mainBand;
	/// <summary>
	/// Localized title picked by casting bandLevel to an index into the five keys; reading
	/// bandLevel for a key with no saved level goes through SQLBandLevel's first-read path, which
	/// stores 0 and reports an analytics count.
	/// </summary>
	public string bandLevelTitle
	{
		get
		{
			return Localization.Get(mBandLevelTitles[(int)bandLevel]);
		}
	}
	
	/// <summary>
	/// Passes through to SQLBandFans, so which band it means depends on mBandKey: the player's band
	/// after ResetBandKey, a computer band after bandKey is set.
	/// </summary>
	public int bandFans
	{
		get
		{
			return SQLBandFans;
		}
		set
		{
			SQLBandFans = value;
		}
	}
	
	private int mAddBandFans;
	/// <summary>
	/// Write-only: the value is added to the persistent pool through PoolBandAddFans rather than
	/// stored here, and a negative value adds nothing.
	/// </summary>
	public int addBandFans
	{		
		set{
			PoolBandAddFans = value;			
		}
	}
	
	/// <summary>
	/// Passes through to SQLBandConcerts and, like bandFans, follows whichever band mBandKey names.
	/// </summary>
	public int bandConcerts
	{
		get
		{
			return SQLBandConcerts;
		}
		set
		{
			SQLBandConcerts = value;
		}
	}
	
	/// <summary>
	/// Clamped to 1–5 in both directions; together with SQLBandRank's cap of 4, storing 5 reads
	/// back as 4, so the effective range is 1 to 4.
	/// </summary>
	public int bandRank
	{
		get
		{
			return Mathf.Clamp(SQLBandRank, 1, 5);
		}
		set
		{
			SQLBandRank = Mathf.Clamp(value, 1, 5);
		}
	}
	
	/// <summary>
	/// Passes through to SQLBandLevel; every assignment reports an analytics count and flushes,
	/// even when the level is unchanged.
	/// </summary>
	public BandLevel bandLevel
	{
		get
		{
			return SQLBandLevel;
		}
		set
		{
			SQLBandLevel = value;
		}
	}
	
	/// <summary>
	/// Key prefix shared by SQLBandFans, SQLBandConcerts, SQLBandLevel and SQLBandRank; it is null
	/// until ResetBandKey or bandKey runs, and a null prefix concatenates as an empty string.
	/// </summary>
	private string mBandKey;
	/// <summary>
	/// Write-only; after setting it, every band property reads and writes that band's keys until
	/// ResetBandKey is called.
	/// </summary>
	public string bandKey
	{
		set
		{
			mBandKey = value;
		}
	}

	
	/// <summary>
	/// Points the shared key prefix back at the player's band; call it after any bandKey use before
	/// touching bandFans again.
	/// </summary>
	public void ResetBandKey()
	{
		mBandKey = TallenorBandKey;
	}
	
	/// <summary>
	/// Orders the leaderboard by fans, forces the main band into slot bandRank while adjusting the
	/// fans of the bands it passes so the final re-sort keeps that placement, saves each computer
	/// band, and puts a zero-fan player in slot 4.
	/// </summary>
	private void SortBands()
	{
		// First pass: for each i, any later band with more fans is swapped into slot i, leaving
		// descending order by fans; equal counts are not swapped.
		for (int i = 0; i < virtenBands.Length; i++)
        {
            for (int j = i+1; j < virtenBands.Length; j++)
            {
                if (virtenBands[i].fansNum < virtenBands[j].fansNum)
                {
                    BandModel _temp = virtenBands[i];
                    virtenBands[i] = virtenBands[j];
                    virtenBands[j] = _temp;
                }
            }
        }        
       
        // mainRank is read once, so the shifts below target one fixed slot even though bandRank is
        // a property read from PlayerPrefs.
        int mainRank = bandRank;
        for (int i = 0; i < virtenBands.Length; i++)
        {
            if(virtenBands[i].isMainBand)
            {                         
                // A negative gap means the main band has fewer fans than the band now sitting in
                // the target slot, a positive one means it has more.
                int _fansGap = virtenBands[i].fansNum - virtenBands[bandRank].fansNum;
                if (_fansGap < 0)
                {
                    // Shifts the bands in slots mainRank to i − 1 down one place and sets each to
                    // the main band's fans minus 1 to 20 (integer Random.Range(-20, 0) gives −20
                    // to −1), so they rank just below it; for example, with the main band at 7 and
                    // rank 4, slots 4 to 6 move to 5 to 7 and the main band takes slot 4.
                    for (int _clear = i - 1; _clear >= mainRank; --_clear)
                    {
                        BandModel temp = virtenBands[_clear];
                        temp.fansNum = mainBand.fansNum + UnityEngine.Random.Range(-20, 0);
                        virtenBands[_clear + 1] = temp;
                    }
                    virtenBands[mainRank] = mainBand;
                } 
                else if(_fansGap >0)
                {
                    // Moves the bands from i + 1 up to the target slot up one place; each with no
                    // more fans than the main band gains the gap plus 1 or 2, so it ends above it,
                    // and the main band then takes the target slot.
                    int _tempChangeNum = _fansGap + UnityEngine.Random.Range(1, 3);
                    for (int _next = i + 1; _next <= bandRank; ++_next)
                    {
                        BandModel temp = virtenBands[_next];
						if(temp.fansNum<=mainBand.fansNum)
						{
                        	temp.fansNum +=_tempChangeNum ;
						}
                        virtenBands[_next - 1] = temp;
                    }
                    virtenBands[mainRank] = mainBand;
                }
                else
                {
                    // Equal fans: the main band simply swaps places with the band at the target
                    // slot.
                    BandModel temp = virtenBands[mainRank];
                    virtenBands[mainRank] = virtenBands[i];
                    virtenBands[i] = temp;
                }
                break;
            }
        }

		// Second pass re-sorts by the adjusted fan counts, with the same descending swap rule as
		// the first.
		for (int i = 0; i < virtenBands.Length; i++)
		{
			for (int j = i+1; j < virtenBands.Length; j++)
			{
				if (virtenBands[i].fansNum < virtenBands[j].fansNum)
				{
					BandModel _temp = virtenBands[i];
					virtenBands[i] = virtenBands[j];
					virtenBands[j] = _temp;
				}
			}
		} 
		
		// Each computer band saves itself through SQLInfos; the main band is skipped because its
		// numbers live under the player's keys.
		for (int i = 0; i < virtenBands.Length; i++)
        {
			if(virtenBands[i].isMainBand)
			{
				continue;
			}
			virtenBands[i].SQLInfos();
		}
		
		// A player with zero saved fans is shown in slot 4, swapped with whichever band held that
		// slot.
		if (bandFans == 0)
		{
			for (int i = 0; i < virtenBands.Length; i++)
			{
				if (virtenBands[i].isMainBand)
				{
					BandModel _tempMain = virtenBands[4];
					virtenBands[4] = virtenBands[i];
					virtenBands[i] = _tempMain;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Subtracts spent fans from the pool without going below zero: a pool of 500 with pFans 700
	/// leaves 0. When no pool key exists yet it only creates one at zero and ignores pFans.
	/// </summary>
	public void PoolBandAddFansBeUsed(int pFans)
	{
		// The key is the text of the literal's hash code, the same expression used by
		// PoolBandAddFans, so the two must be changed together.
		if (!PlayerPrefs.HasKey("poolbandaddfans".GetHashCode().ToString()))
		{
			PlayerPrefs.SetInt("poolbandaddfans".GetHashCode().ToString(), 0);
			SaveRecord();
		}	
		else
		{
			int tempValue = PlayerPrefs.GetInt("poolbandaddfans".GetHashCode().ToString());
			tempValue -= pFans;
			PlayerPrefs.SetInt("poolbandaddfans".GetHashCode().ToString(), Mathf.Max(0, tempValue));
			SaveRecord();
		}
	}
	
	/// <summary>
	/// Normalizes a fan text by lowercasing and removing spaces; a short value containing k is
	/// expanded to thousands, so "12 K" becomes "12k" (3 characters) and returns "12000", while
	/// "1500k" (5 characters) is returned unchanged as "1500k".
	/// </summary>
	public string ChangeFansDisplay(string pText)
	{
		if (pText.ToLower().Replace(" ", string.Empty).Contains("k"))
		{
			if (pText.ToLower().Replace(" ", string.Empty).Length >= 5)
			{
				return pText.ToLower().Replace(" ", string.Empty);
			}
			else
			{
				return (int.Parse(pText.ToLower().Replace(" ", string.Empty).Split('k')[0]) * 1000).ToString();
			}
		}
		
		return pText.ToLower().Replace(" ", string.Empty);
	}
	public int CurAddFans { get; set; }
	
	
	
	public bool FirstFromCover { get; set; }
	
	/// <summary>
	/// Persistent pool of fans waiting to be applied. The getter creates the key at 0 on first use;
	/// the setter adds rather than replaces, so with 200 pooled, assigning 50 stores 250, and a
	/// negative assignment adds 0.
	/// </summary>
	public int PoolBandAddFans{
		get{
			if (!PlayerPrefs.HasKey("poolbandaddfans".GetHashCode().ToString()))
			{
				PlayerPrefs.SetInt("poolbandaddfans".GetHashCode().ToString(), 0);
				SaveRecord();
				return 0;
			}
			return PlayerPrefs.GetInt("poolbandaddfans".GetHashCode().ToString());
		}
		set{
			if ( !PlayerPrefs.HasKey("poolbandaddfans".GetHashCode().ToString()))
			{
				PlayerPrefs.SetInt("poolbandaddfans".GetHashCode().ToString(), Mathf.Max(0, value));
				SaveRecord();
			}
			else
			{
				int tempValue = PlayerPrefs.GetInt("poolbandaddfans".GetHashCode().ToString());
				tempValue +=  Mathf.Max(0, value);
				PlayerPrefs.SetInt("poolbandaddfans".GetHashCode().ToString(), Mathf.Max(0, tempValue));
				SaveRecord();
			}
		}
	}
	
	#region band sql
	/// <summary>
	/// With no saved value the player's band reads 0 and a computer band reads a fresh random 0 to
	/// 9 on every read; a saved value is raised to at least minFans, so a stored 3 reads as 10.
	/// </summary>
	private int SQLBandFans
	{
		get
		{
			if (!PlayerPrefs.HasKey(mBandKey + "_band_fans"))
			{
				if (mBandKey == TallenorBandKey)
				{
					return 0;
				}
				else
				{
					return UnityEngine.Random.Range(0,minFans);
				}
			}
			else
			{
				return Mathf.Max(PlayerPrefs.GetInt(mBandKey + "_band_fans"),minFans);
			}
		}
		// For the player's band only, the stored count and the incoming value go through
		// CheckIsBandLevelUp, which may set bandLevel; when it reports Up, the flag for the level
		// it set is raised for the popup queue. Every write, for any band, sets isFansAdded and
		// flushes.
		set
		{
			if (mBandKey == TallenorBandKey)
			{               
				if (CheckIsBandLevelUp(SQLBandFans, value) == BandLevelUpResult.Up)
				{
					// This switch reads bandLevel after CheckIsBandLevelUp has written it, so the
					// two steps must stay in this order; Level1 has no flag.
					switch (bandLevel)
					{
						case BandLevel.Level2:
							BandLevelUp2 = true;
							break;
						case BandLevel.Level3:
							BandLevelUp3 = true;
							break;
						case BandLevel.Level4:
							BandLevelUp4 = true;
							break;
						case BandLevel.Level5:
							BandLevelUp5 = true;
							break;
					}
				}
			}
			isFansAdded = true;
			PlayerPrefs.SetInt(mBandKey + "_band_fans", value);
			SaveRecord();
		}
	}
	
	/// <summary>
	/// Returns minConters (0) when nothing is saved, and a saved value is floored at that same 0.
	/// </summary>
	private int SQLBandConcerts
	{
		get
		{
			if (!PlayerPrefs.HasKey(mBandKey + "_band_concerts"))
			{
				return minConters;
			}
			else
			{
				return Mathf.Max(PlayerPrefs.GetInt(mBandKey + "_band_concerts"), minConters);
			}
		}
		set
		{
			PlayerPrefs.SetInt(mBandKey + "_band_concerts", value);
			SaveRecord();
		}
	}
	
	/// <summary>
	/// Stored as the integer value of the level under the current band key; writes and first reads
	/// both report a Player_Level analytics count.
	/// </summary>
	BandLevel SQLBandLevel
	{
		get
		{
			if (!PlayerPrefs.HasKey(mBandKey + "_band_level"))
			{
				PlayerPrefs.SetInt(mBandKey + "_band_level", 0);
				// The first read for a band key stores level 0 and reports Level "1", so this
				// event fires once per key; later reads return the stored value cast to BandLevel.
				TallenorAdRewardController.SharedController.ActivitiesNumberCount("Player_Level", new Dictionary<string, string>(){{"Level", "1" }});
				return BandLevel.Level1;
			}
			else
			{
				return (BandLevel)PlayerPrefs.GetInt(mBandKey + "_band_level");
			}
		}
		set
		{
			TallenorAdRewardController.SharedController.ActivitiesNumberCount("Player_Level", new Dictionary<string, string>(){{"Level", ((int)value).ToString() }});
			PlayerPrefs.SetInt(mBandKey + "_band_level", (int)value);
			SaveRecord();
		}
	}
	
	/// <summary>
	/// Returns 4 when no rank is saved, and a saved rank is capped at 4 with Mathf.Min.
	/// </summary>
	int SQLBandRank
	{
		get
		{
			if (!PlayerPrefs.HasKey(mBandKey + "_band_rank"))
			{
				return minBandRank;
			}
			else
			{
				return Mathf.Min(PlayerPrefs.GetInt(mBandKey + "_band_rank"),minBandRank);
			}
		}
		set
		{
			PlayerPrefs.SetInt(mBandKey + "_band_rank", value);
			SaveRecord();
		}
	}
	
	/// <summary>
	/// Current photo name that SQLPhotoHeart builds its key from; set by GetBandPhotoHeart and
	/// SetBandPhotoHeart before each access.
	/// </summary>
	private string mCurBandPhotoName;
	/// <summary>
	/// Key is "band_photo_" plus mCurBandPhotoName; a null name concatenates as empty, so all reads
	/// and writes made before a name is set share one key.
	/// </summary>
	private int SQLPhotoHeart
	{
		get
		{
			return PlayerPrefs.GetInt("band_photo_" + mCurBandPhotoName);
		}
		set
		{
			PlayerPrefs.SetInt("band_photo_" + mCurBandPhotoName, value);
			SaveRecord();
		}
	}
	
	public bool canShootPhoto;
	/// <summary>
	/// Two localization keys per screenshot scene, filled in InitBandInfo; scenes outside those
	/// seven have no entry.
	/// </summary>
	public Dictionary<GameSceneId, string[]> bandPhotoCommentLanguage;
	
	public  List<GameSceneId>  AllowAutoScreenshotScene;
	
	/// <summary>
	/// Set by every SQLBandFans write; nothing in this class clears it.
	/// </summary>
	public bool isFansAdded = false;
	#endregion
#endregion
	
#region background music
	
	/// <summary>
	/// Per music type, an array of candidate tracks with a float each; BgMusicResourceName chooses
	/// among them.
	/// </summary>
	private Dictionary<GameBgMusicType, GameBgMusicContentInfo[]> mBgMusicResNamess;
	/// <summary>
	/// Returns null for an unknown type or an empty array, the only entry when there is one, and
	/// otherwise a uniform pick, since integer Random.Range excludes the array length.
	/// </summary>
	public GameBgMusicContentInfo BgMusicResourceName(GameBgMusicType pMusicType){

		
		if (!mBgMusicResNamess.ContainsKey(pMusicType))
		{
			return null;
		}
		
		var arrTemp = mBgMusicResNamess[pMusicType];
		
		if (arrTemp == null || arrTemp.Length <= 0)
		{
			return null;
		}
		
		if (arrTemp.Length == 1)
		{
			return arrTemp[0];
		}
		
		return arrTemp[UnityEngine.Random.Range(0, arrTemp.Length)];
	}
	
	/// <summary>
	/// Each of the five types has one track, so BgMusicResourceName never randomizes today; Spa
	/// shares music03 with DressupAndMakeup, and InStruments shares music05 with PhotoAndRole.
	/// </summary>
	private void InitBgMusicInfos()
	{
		mBgMusicResNamess = new Dictionary<GameBgMusicType, GameBgMusicContentInfo[]>();
		mBgMusicResNamess.Add(GameBgMusicType.CoverAndMap, new GameBgMusicContentInfo[1]{new GameBgMusicContentInfo("music01", 1.0f)});
		
		mBgMusicResNamess.Add(GameBgMusicType.PhotoAndRole, new GameBgMusicContentInfo[1]{new GameBgMusicContentInfo("music05", 1.0f)});
		
		mBgMusicResNamess.Add(GameBgMusicType.DressupAndMakeup, new GameBgMusicContentInfo[1]{new GameBgMusicContentInfo("music03", 1.0f)});
		mBgMusicResNamess.Add(GameBgMusicType.Spa, new GameBgMusicContentInfo[1]{new GameBgMusicContentInfo("music03", 1.0f)});
		mBgMusicResNamess.Add(GameBgMusicType.InStruments, new GameBgMusicContentInfo[1]{new GameBgMusicContentInfo("music05", 1.0f)});
	}
	
#endregion
	
#region shared instance
	/// <summary>
	/// Backing field for SharedData; created on first access with no Init call, so the owner of
	/// startup must call Init once before other code uses the tables.
	/// </summary>
	private static GameData mSharedInstance;
	public static GameData SharedData
	{
		get
		{
			if (mSharedInstance == null)
			{
				mSharedInstance = new GameData();
				
				// Emptying the prefix makes EncryptionPrefix fetch the platform UUID on its first
				// read, and every verification hash uses that value.
				mSharedInstance.mEncryptionPrefix = string.Empty;
			}
			
			return mSharedInstance;
		}
	
	}
	
#endregion
	
#region init
	public bool canShowRetausPopup = false;
	public Texture mMakeupTexture;
	public static int mDanceShowTime = 1770;
	public static int mDanceShowTimeEnd = 2220;
	/// <summary>
	/// Order matters: InitDressUICategoryInfos must come before InitDressConfigurationInfos and
	/// InitPlayerDataModels, which index its category table; InitMainCharacerInfos before
	/// InitDressConfigurationInfos, which passes on the dress pose player; InitStoreProductInfos
	/// before LoadRecord, which loads into its products and scene locks. InitPlayerDataModels and
	/// InitGroomDatas keep their dictionaries and Add into them, so a second Init throws on
	/// duplicate keys.
	/// </summary>
	public void Init()
	{
		InitBgMusicInfos();
		
		InitMainCharacerInfos();
		
		InitDressUICategoryInfos();
		
		InitDressConfigurationInfos();
		
		InitStoreProductInfos();
		
		InitSpaInfos();
		
		InitPlayerDataModels();
		
		InitGroomDatas();
		
		InitSceneNameInfos();
  
		// Runs after the store tables exist, so purchase status and scene unlocks load into them,
		// and before InitBandInfo.
		LoadRecord();
		
		InitInvitationData();
		
		InitRoleData();
		
		InitSceneAnimData();
		
		InitStrumentsInfos();
		
		// Last step, because it leaves mBandKey pointing at the player's band and empties the fan
		// pool.
		InitBandInfo();
	}
	
	#region animation

	//gesture icon is used
	public void GestureIconUsed(GameSceneId pSceneId, TallenorGestureType pGestureType)
	{
		// Key is the two enum names joined with an underscore, such as a scene name plus "_" plus
		// a gesture name; the write is not flushed here, so it reaches disk with the next
		// SaveRecord or PlayerPrefs.Save.
		PlayerPrefs.SetInt(pSceneId + "_" + pGestureType, 1);
	}
	
	/// <summary>
	/// A missing key reads 0, so a gesture never marked counts as unused.
	/// </summary>
	public bool GestureIconIsUsed(GameSceneId pSceneId, TallenorGestureType pGestureType)
	{
		return PlayerPrefs.GetInt(pSceneId + "_" + pGestureType) == 0 ? false : true;
	}
	
	public float mInterstitialsFinishedTime;
	public bool mFristTutorialShowed;
	/// <summary>
	/// True once the key exists; the setter writes the key whatever value is assigned, so assigning
	/// false also turns it on, and nothing in this class removes it.
	/// </summary>
	public bool isGodOpen
	{
		get{
			if (PlayerPrefs.HasKey("isGodOpen"))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		set{
			PlayerPrefs.SetInt("isGodOpen", 0);
		}
	}
	#endregion
#endregion
	
#region dress up ui data
	
	public Dictionary<string, string> lastMakeupPainting = new Dictionary<string, string>();
	public Dictionary<string, bool> makeupMakeOptionResult = new Dictionary<string, bool>();
	public Dictionary<string, bool> makeupDressOptionResult = new Dictionary<string, bool>();
	
	/// <summary>
	/// Palette name returned by GetDressColorSliderPalette for an empty name or any category
	/// without its own palette.
	/// </summary>
	private string mDressColorSliderDefaultPalette;
	private Dictionary<string, string> mDressColorSliderPalettes;
	/// <summary>
	/// The central name table, main category to sub category to string name; the other sets, maps,
	/// player presets and dress configuration all look names up here instead of repeating literals.
	/// </summary>
	private Dictionary<GameDressMainCategory, Dictionary<GameDressSubCategory, string>> mDressCategoryStepInfos;
	
	private GameDressMainCategory[] mDressCategoryStepOrders;
	
	/// <summary>
	/// Created empty in InitDressUICategoryInfos and given no entries, so
	/// DressUICategoryAllowCleaned returns false for every name.
	/// </summary>
	private HashSet<string> mDressAllowCleanUICategories;
	
	private HashSet<string> mDressAllowShowSuitUICategories;
	
	/// <summary>
	/// Holds the five makeup layer names plus the spa cleanser name, all looked up from the
	/// category table.
	/// </summary>
	private HashSet<string> mDressAllowMakuupCategories;
	
	private HashSet<string> mDressOnceMakeUpCategories;
	
	private HashSet<string> mDressMakeUpEaseMode;
	
	/// <summary>
	/// Maps five makeup category names to their step type; GetMakeupType uses the indexer, so only
	/// these names may be passed.
	/// </summary>
	private Dictionary<string, MakeupStepType> mDressMakeupTypes;
	
	private Dictionary<string, string> mDressMakeUpPropName;
	
	private Dictionary<string, MakeupLayerId> mMakeupLayerIdDic;
	
	private List<string> mDressSupportChangeColorCategories;
	
	public List<string> makeupHideCategorys;
	public List<string> danceHideCategorys;
	
	/// <summary>
	/// Builds the category name table first, because every set and map later in this method,
	/// InitPlayerDataModels and InitDressConfigurationInfos look names up in it by main and sub
	/// category; it finishes by building the suit presets.
	/// </summary>
	private void InitDressUICategoryInfos()
	{
		mDressCategoryStepInfos = new Dictionary<GameDressMainCategory, Dictionary<GameDressSubCategory, string>>();
		
		
		// dressup
		
		Dictionary<GameDressSubCategory, string> arrSubCategory = new Dictionary<GameDressSubCategory, string>();
		arrSubCategory.Add(GameDressSubCategory.Dress, "dress");
		arrSubCategory.Add(GameDressSubCategory.Tops, "tops");
		arrSubCategory.Add(GameDressSubCategory.Bottom, "bottom");
		arrSubCategory.Add(GameDressSubCategory.Hair, "hair");
		arrSubCategory.Add(GameDressSubCategory.Shoes, "shoes");
		// The Skirt sub category is stored under the name "socks", and that name is what the UI
		// registration, the light table and the suit presets use.
		arrSubCategory.Add(GameDressSubCategory.Skirt, "socks");
		arrSubCategory.Add(GameDressSubCategory.Necklace, "necklace");
		arrSubCategory.Add(GameDressSubCategory.Earrings, "earrings");
		arrSubCategory.Add(GameDressSubCategory.Accessories, "accessories");
		arrSubCategory.Add(GameDressSubCategory.Suit, "suit");
		arrSubCategory.Add(GameDressSubCategory.Towel, "towel");
		mDressCategoryStepInfos.Add(GameDressMainCategory.Dressup, arrSubCategory);
		
		// makeup
		arrSubCategory =  new Dictionary<GameDressSubCategory, string>();
		arrSubCategory.Add(GameDressSubCategory.eyebrow, "eyebrow");
		arrSubCategory.Add(GameDressSubCategory.eyeshadow, "eyeshadow");
		arrSubCategory.Add(GameDressSubCategory.lipstick, "lipstick");
		arrSubCategory.Add(GameDressSubCategory.lip_gloss, "lip_gloss");
		
		arrSubCategory.Add(GameDressSubCategory.eyelash, "eyelash");
		arrSubCategory.Add(GameDressSubCategory.eyeliner, "eyeliner");
		arrSubCategory.Add(GameDressSubCategory.eyecolor, "eyecolor");
		arrSubCategory.Add(GameDressSubCategory.cheek, "cheek");
		arrSubCategory.Add(GameDressSubCategory.painting, "painting");
		mDressCategoryStepInfos.Add(GameDressMainCategory.Makeup, arrSubCategory);		
		
		// spa
		arrSubCategory = new Dictionary<GameDressSubCategory, string>();
		arrSubCategory.Add(GameDressSubCategory.cleanser, "cleanser");
		arrSubCategory.Add(GameDressSubCategory.mask, "mask");
		arrSubCategory.Add(GameDressSubCategory.pimple, "pimple");
		arrSubCategory.Add(GameDressSubCategory.nosestrip, "nosestrip");
		arrSubCategory.Add(GameDressSubCategory.steam, "steam");
		arrSubCategory.Add(GameDressSubCategory.pouch, "pouch");
		arrSubCategory.Add(GameDressSubCategory.concealer, "concealer");
		arrSubCategory.Add(GameDressSubCategory.perfume, "perfume");
		mDressCategoryStepInfos.Add(GameDressMainCategory.Spa, arrSubCategory);
		
		//role
		arrSubCategory = new Dictionary<GameDressSubCategory, string>();
		arrSubCategory.Add(GameDressSubCategory.RoleDress, "roledress");
		arrSubCategory.Add(GameDressSubCategory.RoleSkin, "roleskin");
		arrSubCategory.Add(GameDressSubCategory.RoleEye, "roleeye");
		arrSubCategory.Add(GameDressSubCategory.RoleNose, "rolenose");
		arrSubCategory.Add(GameDressSubCategory.RoleMouth, "rolemouth");
		arrSubCategory.Add(GameDressSubCategory.RoleChain, "rolechain");

		arrSubCategory.Add(GameDressSubCategory.RoleFace, "roleface");
		mDressCategoryStepInfos.Add(GameDressMainCategory.Role, arrSubCategory);
		
		arrSubCategory = new Dictionary<GameDressSubCategory, string>();
		arrSubCategory.Add(GameDressSubCategory.Skin, "skin");
		mDressCategoryStepInfos.Add(GameDressMainCategory.Skins, arrSubCategory);
		
		
		// A single main category per step order, Dressup for dressing and Role for the role scene.
		mDressCategoryStepOrders = new GameDressMainCategory[]
		{
			GameDressMainCategory.Dressup
		};
		
		mRoleCategoryStepOrders = new GameDressMainCategory[]
		{
			GameDressMainCategory.Role
		};
		
		// These two sets stay empty, so the clean and show-suit checks answer false for every
		// name.
		mDressAllowCleanUICategories = new HashSet<string>();
		
		mDressAllowShowSuitUICategories = new HashSet<string>();
		
		mDressAllowMakuupCategories = new HashSet<string>();
		// Values come from the table rather than literals, so renaming an entry above carries
		// through to these sets and maps.
		mDressAllowMakuupCategories.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.lip_gloss]);
		mDressAllowMakuupCategories.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.cheek]);
		mDressAllowMakuupCategories.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyeshadow]);
		mDressAllowMakuupCategories.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.lipstick]);
		mDressAllowMakuupCategories.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyeliner]);
		
		mDressAllowMakuupCategories.Add(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.cleanser]);

		// Five makeup names with their step type; spa cleanser is allowed for makeup above but has
		// no step type here, so GetMakeupType must not be given "cleanser".
		mDressMakeupTypes = new Dictionary<string, MakeupStepType>();
		
		mDressMakeupTypes.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.lip_gloss], MakeupStepType.LipGloss);
		mDressMakeupTypes.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.cheek], MakeupStepType.Rouge);
		mDressMakeupTypes.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyeshadow], MakeupStepType.EyeShadow);
		mDressMakeupTypes.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.lipstick], MakeupStepType.LipStick);
		mDressMakeupTypes.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyeliner], MakeupStepType.EyeLine);
		
		mDressOnceMakeUpCategories = new HashSet<string>();

		// Concealer is the only name in ease mode, so DressUICategoryMakeupEaseMode is true for
		// "concealer" alone.
		mDressMakeUpEaseMode = new HashSet<string>();
		mDressMakeUpEaseMode.Add(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.concealer]);
		
		mDressMakeUpPropName = new Dictionary<string, string>();
		
		// Left empty, so GetDressSupportChangeColor returns false for every name.
		mDressSupportChangeColorCategories = new List<string>();
		
		mDressColorSliderDefaultPalette = "party_dressup_ui_biansetiao1";
		
		// Left empty, so GetDressColorSliderPalette returns the default palette for every name.
		mDressColorSliderPalettes = new Dictionary<string, string>();
		
		makeupHideCategorys = new List<string>();
		danceHideCategorys = new List<string>();

		// Keys are literal strings that match the table names; lipstick and lip_gloss map to the
		// same layer, so both paint on one layer.
		mMakeupLayerIdDic = new Dictionary<string, MakeupLayerId>();
		mMakeupLayerIdDic.Add("lipstick",MakeupLayerId.LayerId_LipGloss);
		mMakeupLayerIdDic.Add("lip_gloss",MakeupLayerId.LayerId_LipGloss);
		mMakeupLayerIdDic.Add("cheek",MakeupLayerId.LayerId_Rouge);
		mMakeupLayerIdDic.Add("eyeshadow",MakeupLayerId.LayerId_EyeShadow);
		mMakeupLayerIdDic.Add("eyeliner",MakeupLayerId.LayerId_EyeLine);
		
		// The suit presets are built here, so GetSuitDicData works only after
		// InitDressUICategoryInfos has run.
		InitDressSuitDatas();
	}
	
	public Dictionary<string, MakeupLayerId> MakeupLayerIdDictionary
	{
		get{
			return mMakeupLayerIdDic;
		}
	}
	
	/// <summary>
	/// Returns the live inner dictionary for the main category, or null for one not registered;
	/// edits by a caller change the shared table.
	/// </summary>
	public Dictionary<GameDressSubCategory, string> DressUISubCategoryInfos(GameDressMainCategory pMainCategory)
	{
		if (!mDressCategoryStepInfos.ContainsKey(pMainCategory))
		{
			return null;
		}
		
		return mDressCategoryStepInfos[pMainCategory];
	}
	
	public GameDressMainCategory[] DressCategoryStepOrders
	{
		get{
			return mDressCategoryStepOrders;
		}
	}
	
	/// <summary>
	/// Null or empty names answer false before the set is consulted; each of the boolean checks
	/// below follows the same rule.
	/// </summary>
	public bool DressUICategoryAllowCleaned(string pUICategoryName)
	{
		if (string.IsNullOrEmpty(pUICategoryName))
		{
			return false;
		}
		
		return mDressAllowCleanUICategories.Contains(pUICategoryName);
	}
	
	public bool DressAllowShowSuitUICategories(string pUICategoryName)
	{
		if (string.IsNullOrEmpty(pUICategoryName))
		{
			return false;
		}
		
		return mDressAllowShowSuitUICategories.Contains(pUICategoryName);
	}
	
	public bool DressUICategoryAllowMakeup(string pUICategoryName)
	{
		if (string.IsNullOrEmpty(pUICategoryName))
		{
			return false;
		}
		
		return mDressAllowMakuupCategories.Contains(pUICategoryName);
	}
	
	public bool DressUICategoryAllowOnceMakeup(string pUICategoryName)
	{
		if (string.IsNullOrEmpty(pUICategoryName))
		{
			return false;
		}	
		
		return mDressOnceMakeUpCategories.Contains(pUICategoryName);
	}
	
	public bool DressUICategoryMakeupEaseMode(string pUICategoryName)
	{
		if (string.IsNullOrEmpty(pUICategoryName))
		{
			return false;
		}

		return mDressMakeUpEaseMode.Contains(pUICategoryName);
	}
	
	/// <summary>
	/// An empty name gives MakeupStepType.None; any other name must be one of the five keys of
	/// mDressMakeupTypes, since the indexer throws KeyNotFoundException otherwise.
	/// </summary>
	public MakeupStepType GetMakeupType(string pCategory)
	{
		if (string.IsNullOrEmpty(pCategory))
		{
			return MakeupStepType.None;
		}
		
		return mDressMakeupTypes[pCategory];
	}
	
	/// <summary>
	/// An empty name gives string.Empty; any other name must be a key of mDressMakeUpPropName,
	/// since the indexer throws KeyNotFoundException otherwise.
	/// </summary>
	public string GetDressMakeUpPropName(string pUICategoryName)
	{
		if (string.IsNullOrEmpty(pUICategoryName))
		{
			return string.Empty;
		}
		
		return mDressMakeUpPropName[pUICategoryName];
	}
	
	public bool GetDressSupportChangeColor(string pUICategoryName)
	{
		if (string.IsNullOrEmpty(pUICategoryName))
		{
			return false;
		}
		
		return mDressSupportChangeColorCategories.Contains(pUICategoryName);
	}
	
	/// <summary>
	/// Falls back to the default palette for an empty or unlisted name, so it never returns null.
	/// </summary>
	public string GetDressColorSliderPalette(string pUICategoryName)
	{
		if (string.IsNullOrEmpty(pUICategoryName))
		{
			return mDressColorSliderDefaultPalette;
		}
		
		if (!mDressColorSliderPalettes.ContainsKey(pUICategoryName))
		{
			return mDressColorSliderDefaultPalette;
		}
		
		return mDressColorSliderPalettes[pUICategoryName];
	}
	
	/// <summary>
	/// Scans every main category for the sub category and returns the first name found; each sub
	/// category appears under one main category only, so there is one possible match, and
	/// string.Empty is returned when there is none.
	/// </summary>
	public string GetCategoryName(GameDressSubCategory pSubCategory)
	{
		foreach (var p in mDressCategoryStepInfos)
		{
			if (p.Value.ContainsKey(pSubCategory))
			{
				return p.Value[pSubCategory];
			}
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Set in InitDressUICategoryInfos alongside DressCategoryStepOrders, with Role as its only
	/// entry.
	/// </summary>
	public GameDressMainCategory[] RoleCategoryStepOrders
	{
		get{
			return mRoleCategoryStepOrders;
		}
	}
	
#endregion
	
#region dress up configuration data

	/// <summary>
	/// Registers every UI category with the shared dress asset manager, then the model pack
	/// configuration, the light configuration and the role animation player; it reads
	/// mDressCategoryStepInfos and mCharacterDressPoseAnimPlayerData, so both of those Init steps
	/// must already have run.
	/// </summary>
	private void InitDressConfigurationInfos()
	{
		TallenorDressAssetManager tempManager = TallenorDressAssetManager.SharedManager;
		
		// init category info
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Bottom],
				new TallenorUIFrameSpriteButtonData("bottom", "category_bg", "category_bg_xz", "bottom_xz"),
		                                                               new string[] {"bottom"}
		                                                               ));
		
		// Each registration gives the category name from the table, four sprite names for the
		// button and the list of item categories the button covers.
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Dress],
			new TallenorUIFrameSpriteButtonData("dress", "category_bg", "category_bg_xz", "dress_xz"),
		                                                               new string[] {"dress"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair],
			new TallenorUIFrameSpriteButtonData("hair", "category_bg", "category_bg_xz", "hair_xz"),
		                                                               new string[] {"hair"}
		                                                               ));		
		
		// One button covers three item categories, necklace, earrings and accessories, so those
		// have no buttons of their own.
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Necklace],
			new TallenorUIFrameSpriteButtonData("necklaces", "category_bg", "category_bg_xz", "necklaces_xz"),
		                                                               new string[] {"necklace", "earrings", "accessories"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Shoes],
			new TallenorUIFrameSpriteButtonData("shoes", "category_bg", "category_bg_xz", "shoes_xz"),
		                                                               new string[] {"shoes"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Skirt],
			new TallenorUIFrameSpriteButtonData("socks", "category_bg", "category_bg_xz", "socks_xz"),
		                                                               new string[] {"socks"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Tops],
			new TallenorUIFrameSpriteButtonData("tops", "category_bg", "category_bg_xz", "tops_xz"),
		                                                               new string[] {"tops"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Suit],
			new TallenorUIFrameSpriteButtonData("suit", "category_bg", "category_bg_xz", "suit_xz"),
		                                                               new string[] {"suit"}
		                                                               ));
		
		// Towel is registered with a literal name and all four sprite names empty, unlike the
		// other categories, which take their names from the table.
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData("towel",
			new TallenorUIFrameSpriteButtonData(string.Empty, string.Empty, string.Empty, string.Empty),
		                                                               new string[] {"towel"}
		                                                               ));		
		
		
		// Makeup buttons share the iconbg background pair and differ only in their icon sprites.
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyelash],
			new TallenorUIFrameSpriteButtonData("makeup_icon_eyelash", "iconbg", "iconbg_xz", "makeup_icon_eyelash_xz"),
		                                                               new string[] {"eyelash"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyebrow],
			new TallenorUIFrameSpriteButtonData("makeup_icon_eyebrow", "iconbg", "iconbg_xz", "makeup_icon_eyebrow_xz"),
		                                                               new string[] {"eyebrow"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.lipstick],
			new TallenorUIFrameSpriteButtonData("makeup_icon_lipstick", "iconbg", "iconbg_xz", "makeup_icon_lipstick_xz"),
		                                                               new string[] {"lipstick"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.lip_gloss],
			new TallenorUIFrameSpriteButtonData("makeup_icon_lip_gloss", "iconbg", "iconbg_xz", "makeup_icon_lip_gloss_xz"),
		                                                               new string[] {"lip_gloss"}
		                                                               ));		
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.cheek],
			new TallenorUIFrameSpriteButtonData("makeup_icon_cheek", "iconbg", "iconbg_xz", "makeup_icon_cheek_xz"),
		                                                               new string[] {"cheek"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyeshadow],
			new TallenorUIFrameSpriteButtonData("makeup_icon_eyeshadow", "iconbg", "iconbg_xz", "makeup_icon_eyeshadow_xz"),
		                                                               new string[] {"eyeshadow"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyeliner],
			new TallenorUIFrameSpriteButtonData("makeup_icon_eyeliner", "iconbg", "iconbg_xz", "makeup_icon_eyeliner_xz"),
		                                                               new string[] {"eyeliner"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyecolor],
			new TallenorUIFrameSpriteButtonData("makeup_icon_eyecolor", "iconbg", "iconbg_xz", "makeup_icon_eyecolor_xz"),
		                                                               new string[] {"eyecolor"}
		                                                               ));

		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.painting],
			new TallenorUIFrameSpriteButtonData("makeup_icon_painting", "iconbg", "iconbg_xz", "makeup_icon_painting_xz"),
		                                                               new string[] {"painting"}
		                                                               ));	
		
		// Spa buttons share the spa_zhantai background pair and use the same sprite name for the
		// first and fourth values.
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.cleanser],
			new TallenorUIFrameSpriteButtonData("spa_cleanser", "spa_zhantai", "spa_zhantai_xz", "spa_cleanser"),
		                                                               new string[] {"cleanser"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.mask],
			new TallenorUIFrameSpriteButtonData("spa_mask", "spa_zhantai", "spa_zhantai_xz", "spa_mask"),
		                                                               new string[] {"mask"}
		                                                               ));		
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.pimple],
			new TallenorUIFrameSpriteButtonData("spa_pimple", "spa_zhantai", "spa_zhantai_xz", "spa_pimple"),
		                                                               new string[] {"pimple"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.nosestrip],
			new TallenorUIFrameSpriteButtonData("spa_nosestrip", "spa_zhantai", "spa_zhantai_xz", "spa_nosestrip"),
		                                                               new string[] {"nosestrip"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.steam],
			new TallenorUIFrameSpriteButtonData("spa_steam", "spa_zhantai", "spa_zhantai_xz", "spa_steam"),
		                                                               new string[] {"steam"}
		                                                               ));		
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.pouch],
			new TallenorUIFrameSpriteButtonData("spa_pouch", "spa_zhantai", "spa_zhantai_xz", "spa_pouch"),
		                                                               new string[] {"pouch"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.concealer],
			new TallenorUIFrameSpriteButtonData("spa_concealer", "spa_zhantai", "spa_zhantai_xz", "spa_concealer"),
		                                                               new string[] {"concealer"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Spa][GameDressSubCategory.perfume],
			new TallenorUIFrameSpriteButtonData("spa_perfume", "spa_zhantai", "spa_zhantai_xz", "spa_perfume"),
		                                                               new string[] {"perfume"}
		                                                               ));
		
		// Role buttons share the btn_iconbg background pair; RoleFace is registered here although
		// it was added last to the role table.
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Role][GameDressSubCategory.RoleDress],
			new TallenorUIFrameSpriteButtonData("home_icon_role", "btn_iconbg", "btn_iconbg_xz", "home_icon_role_xz"),
		                                                               new string[] {"roledress"}
		                                                               ));
		
		tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Role][GameDressSubCategory.RoleFace],
			new TallenorUIFrameSpriteButtonData("home_icon_face", "btn_iconbg", "btn_iconbg_xz", "home_icon_face_xz"),
		                                                               new string[] {"roleface"}
		                                                               ));		

        tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Role][GameDressSubCategory.RoleEye],
            new TallenorUIFrameSpriteButtonData("home_icon_eye", "btn_iconbg", "btn_iconbg_xz", "home_icon_eye_xz"),
                                                                       new string[] {"roleeye"}
                                                                       ));
        
        tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Role][GameDressSubCategory.RoleNose],
                new TallenorUIFrameSpriteButtonData("home_icon_nose", "btn_iconbg", "btn_iconbg_xz", "home_icon_nose_xz"),
                                                                       new string[] {"rolenose"}
                                                                       ));
        
        tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Role][GameDressSubCategory.RoleMouth],
                new TallenorUIFrameSpriteButtonData("home_icon_mouth", "btn_iconbg", "btn_iconbg_xz", "home_icon_mouth_xz"),
                                                                       new string[] {"rolemouth"}
                                                                       ));
        
        tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Role][GameDressSubCategory.RoleChain],
                new TallenorUIFrameSpriteButtonData("home_icon_chain", "btn_iconbg", "btn_iconbg_xz", "home_icon_chain_xz"),
                                                                       new string[] {"rolechain"}
                                                                       ));
        
        tempManager.AddUICategoryData(new TallenorUIDressStyleCategoryData(mDressCategoryStepInfos[GameDressMainCategory.Role][GameDressSubCategory.RoleSkin],
			new TallenorUIFrameSpriteButtonData("home_icon_skin", "btn_iconbg", "btn_iconbg_xz", "home_icon_skin_xz"),
		                                                               new string[] {"roleskin"}
		                                                               ));
		
		// init configuration
		
		Dictionary<string, TallenorDressModelPackConfigurationData> tempConfigurations = new Dictionary<string, TallenorDressModelPackConfigurationData>();
		
		// The same 13 pack names as the _dressData array in InitStoreProductInfos, all with the
		// same (true, false) settings; the two lists must stay in step when packs are added.
		tempConfigurations.Add("model_role_002", new TallenorDressModelPackConfigurationData(true, false));
		
		tempConfigurations.Add("model_basic_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_makeup_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_dress_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_hair_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_shoes_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_tops_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_socks_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_earrings_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_necklace_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_accessories_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_bottom_002", new TallenorDressModelPackConfigurationData(true, false));
		tempConfigurations.Add("model_suit_002", new TallenorDressModelPackConfigurationData(true, false));
		
		tempManager.InitConfigurationDatas(tempConfigurations);
		
		// init light configuration
		
		Dictionary<string, bool> tempLightConfigurations = new Dictionary<string, bool>();
		// Nine item categories, all set to false, with an empty set as the second argument;
		// accessories is not in this table.
		tempLightConfigurations.Add("dress", false);
		tempLightConfigurations.Add("tops", false);
		tempLightConfigurations.Add("bottom", false);
		tempLightConfigurations.Add("hair", false);
		tempLightConfigurations.Add("shoes", false);
		tempLightConfigurations.Add("socks", false);
		tempLightConfigurations.Add("necklace", false);
		tempLightConfigurations.Add("earrings", false);
		tempLightConfigurations.Add("suit", false);	

		tempManager.InitLightEffectCategoryConfigurationDatas(tempLightConfigurations, new HashSet<string>());
		
        // Passes the dress pose player object itself, so the asset manager and
        // CharacterDressPoseAnimPlayerData hold the same instance.
        tempManager.InitRoleAnimationConfigurationDatas(mCharacterDressPoseAnimPlayerData);
        
    }
	
	/// <summary>
	/// Returns a new list of the names under one main category, in the inner dictionary's order;
	/// the main category must be one of the five registered, because the lookup uses the indexer.
	/// </summary>
	public List<string> DressStepCategoryNames(GameDressMainCategory pGameDressMainCategory)
	{
		List<string> tempNames = new List<string>();

		if (mDressCategoryStepInfos[pGameDressMainCategory] != null)
		{
			tempNames.AddRange(mDressCategoryStepInfos[pGameDressMainCategory].Values);
		}
		
		return tempNames;
	}
#endregion
	
#region dress suit data
	
	/// <summary>
	/// Suit presets keyed by button icon name, each mapping a category name to an item id.
	/// </summary>
	private Dictionary<string, Dictionary<string, string>> dicDressSuitData;
	
	/// <summary>
	/// Nine presets in three groups of three (free, getfree and locking); each preset lists only
	/// the categories it sets, so a category absent from a preset is left to the caller.
	/// </summary>
	private void InitDressSuitDatas()
	{
		dicDressSuitData = new Dictionary<string, Dictionary<string, string>>();
		
		Dictionary<string, string> dicTempData = new Dictionary<string, string>();
		dicTempData.Add("dress", "dress_010_001");
		dicTempData.Add("hair", "hair_004_001");
		dicTempData.Add("shoes", "shoes_005_001");
		dicDressSuitData.Add("free_01", dicTempData);
		
		dicTempData = new Dictionary<string, string>();
		dicTempData.Add("bottom", "bottom_008_002");
		dicTempData.Add("tops", "tops_009_001");
		dicTempData.Add("socks", "socks_004_001");
		dicTempData.Add("shoes", "shoes_002_001");
		dicTempData.Add("necklace", "necklace_004_001");
		dicTempData.Add("accessories", "accessories_004_004");
		dicDressSuitData.Add("free_02", dicTempData);
		
		dicTempData = new Dictionary<string, string>();
		dicTempData.Add("hair", "hair_010_001");
		dicTempData.Add("dress", "dress_016_001");
		dicTempData.Add("earrings", "earrings_001_001");
		dicTempData.Add("shoes", "shoes_008_003");
		dicDressSuitData.Add("free_03", dicTempData);
		
		dicTempData = new Dictionary<string, string>();
		dicTempData.Add("shoes", "shoes_002_001");
		dicTempData.Add("dress", "dress_004_001");
		dicTempData.Add("earrings", "earrings_004_003");
		dicTempData.Add("hair", "hair_009_001");
		dicDressSuitData.Add("getfree_01", dicTempData);
		
		dicTempData = new Dictionary<string, string>();
		dicTempData.Add("hair", "hair_020_001");
		dicTempData.Add("tops", "tops_001_001");
		dicTempData.Add("bottom", "bottom_016_001");
		dicTempData.Add("socks", "socks_001_002");
    	dicTempData.Add("accessories", "accessories_004_001");
		dicTempData.Add("shoes", "shoes_010_001");
		dicTempData.Add("necklace", "necklace_006_004");
		dicDressSuitData.Add("getfree_02", dicTempData);
		
		dicTempData = new Dictionary<string, string>();
		dicTempData.Add("necklace", "necklace_003_004");
		dicTempData.Add("accessories", "accessories_004_002");
		dicTempData.Add("dress", "dress_007_001");
		dicTempData.Add("earrings", "earrings_001_004");
		dicTempData.Add("shoes", "shoes_011_001");
		dicTempData.Add("hair", "hair_013_001");
		dicDressSuitData.Add("getfree_03", dicTempData);
		
		dicTempData = new Dictionary<string, string>();
		dicTempData.Add("hair", "hair_003_001");
		dicTempData.Add("earrings", "earrings_001_001");
		dicTempData.Add("necklace", "necklace_002_003");
		dicTempData.Add("dress", "dress_006_001");
		dicTempData.Add("shoes", "shoes_005_003");
		dicTempData.Add("accessories", "accessories_003_002");
		dicDressSuitData.Add("locking_01", dicTempData);
		
		dicTempData = new Dictionary<string, string>();
		dicTempData.Add("hair", "hair_014_003");
		dicTempData.Add("dress", "dress_017_001");
		dicTempData.Add("necklace", "necklace_006_004");
    	dicTempData.Add("accessories", "accessories_004_003");
		dicTempData.Add("shoes", "shoes_006_001");
		dicTempData.Add("earrings", "earrings_006_003");
		dicDressSuitData.Add("locking_02", dicTempData);
		
		dicTempData = new Dictionary<string, string>();
		dicTempData.Add("hair", "hair_008_001");
		dicTempData.Add("necklace", "necklace_002_002");
		dicTempData.Add("dress", "dress_002_001");
		dicTempData.Add("shoes", "shoes_006_003");
		dicTempData.Add("accessories", "accessories_003_003");
		dicDressSuitData.Add("locking_03", dicTempData);
	}
	
	/// <summary>
	/// Returns the live inner dictionary for the icon name, or null for a name with no preset.
	/// </summary>
	public Dictionary<string, string> GetSuitDicData(string pTargetButtonIconName)
	{
		if (!dicDressSuitData.ContainsKey(pTargetButtonIconName))
		{
			return null;
		}
		
		return dicDressSuitData[pTargetButtonIconName];
	}
	
#endregion
	
#region groom data
	
	/// <summary>
	/// Parallel to GroomPerfabNames: index i of each array belongs to the same groom, and
	/// InitGroomDatas reads the first four of both.
	/// </summary>
	public string[] GroomTagNames = new[]
	{
		"groom0",
		"groom1",
		"groom2",
		"groom3",
	};
	
	public string[] GroomPerfabNames = new[]
	{
		"groom/groom_001",
		"groom/groom_002",
		"groom/groom_003",
		"groom/groom_004",
	};
	
	/// <summary>
	/// Colors given on a 0–255 scale; GroomSkinColor converts them to 0–1 with ChangeColorToColor.
	/// </summary>
	public UnityEngine.Color[] GroomRandomColors = new UnityEngine.Color[]
	{
		new UnityEngine.Color(255f, 221f, 207f),
		new UnityEngine.Color(162f, 108f, 66f),
		new UnityEngine.Color(245f, 199f, 205f),
		new UnityEngine.Color(251f, 213f, 207f),
	};
	
	/// <summary>
	/// Raw color on the 0–255 scale as picked from GroomRandomColors; read it through
	/// GroomSkinColor to get 0–1 values.
	/// </summary>
	private Color mGroomSkinColor = Color.clear;
	
	/// <summary>
	/// Picks one random skin color, then builds four groom entries sharing that color; groomDatas
	/// is kept between calls and filled with Add, so a second call throws on the repeated keys.
	/// </summary>
	private void InitGroomDatas()
	{
		mGroomSkinColor = GroomRandomColors[UnityEngine.Random.Range(0, GroomRandomColors.Length)];
		
		if (groomDatas == null)
		{
			groomDatas = new Dictionary<GroomDreesType, GroomData>();
		}
		
		GroomData tempData;
		// The bound of 4 matches the four tag names, the four prefab names and the four switch
		// cases, so adding a groom means extending all of them together.
		for (int i = 0; i < 4; i++)
		{
			tempData = new GroomData();
			tempData.groomPerfab = GroomPerfabNames[i];
			tempData.groomObjectTag = GroomTagNames[i];
			// The getter converts, so the stored value is on the 0–1 scale: a raw (162, 108, 66)
			// becomes about (0.635, 0.424, 0.259).
			tempData.groomSkinColor = GroomSkinColor;
			switch (i)
			{
			case 0:
				groomDatas.Add(GroomDreesType.Groom0, tempData);
				break;
			case 1:
				groomDatas.Add(GroomDreesType.Groom1, tempData);
				break;
			case 2:
				groomDatas.Add(GroomDreesType.Groom2, tempData);
				break;
			case 3:
				groomDatas.Add(GroomDreesType.Groom3, tempData);
				break;
			}			
		}

	}
	
	public Color GroomSkinColor 
	{
		get{
			return ChangeColorToColor(mGroomSkinColor);
		}
	}

	/// <summary>
	/// Picks a new raw color; existing groom entries keep the old one until GetGroomDatas copies
	/// the new color into them.
	/// </summary>
	public void RandomGroomSkinColor()
	{
		mGroomSkinColor = GroomRandomColors[UnityEngine.Random.Range(0, GroomRandomColors.Length)];
		
		Debug.LogWarning("mGroomSkinColor : " + mGroomSkinColor);
	}
	
	/// <summary>
	/// Copies the current converted color into every groom entry before returning the shared
	/// dictionary; with the four preset colors the converted value never equals Color.clear, so the
	/// refresh runs on every call.
	/// </summary>
	public Dictionary<GroomDreesType, GroomData> GetGroomDatas()
	{	if (GroomSkinColor != UnityEngine.Color.clear)
		{
			foreach (GroomData gd in groomDatas.Values)
				{
				gd.groomSkinColor = GroomSkinColor;
				}
		}
		
		return groomDatas;
	}
	
	private GroomDreesType currentGroomDrees;

	private Dictionary<GroomDreesType, GroomData> groomDatas;
	/// <summary>
	/// Plain in-memory selection; it is not saved and starts at the enum's default value.
	/// </summary>
	public GroomDreesType CurrentGroomDress
	{
		get
		{
			return currentGroomDrees;
		}
		set
		{
			currentGroomDrees = value;
		}
	}

#endregion
	
#region invitation data
	
	/// <summary>
	/// The setter ignores the assigned value: it sets the field true only when the prefs key does
	/// not exist yet, then creates the key, so the flag can turn on once per install.
	/// </summary>
	public bool IsFirstBackFromDance{
		get{
			return isFirstBackFromDance;
		}
		set{
			if (!PlayerPrefs.HasKey("mFirstBackFromDance_forMessage"))
			{
				PlayerPrefs.SetInt("mFirstBackFromDance_forMessage", 0);
				PlayerPrefs.Save();
				isFirstBackFromDance = true;
			}
		}
	}
	
	//这里的判断是针对拉赛站后的弹窗
	public bool FirstFromDance { private get; set; }
	/// <summary>
	/// Write-only from outside; only HasNewMessage, CheckMessages and ResetInvitationData read
	/// these flags.
	/// </summary>
	public bool WinFromDance { private get; set; }
    public bool LoseFromDance { private get; set; }
	public bool DanceDayInvitation { private get; set; }
	
	public bool FromDressup { private get; set; }
	public bool FromMakeup { private get; set; }
	public bool FromSpa { private get; set; }
	public bool FirstFromBand { private get; set; }
	/// <summary>
	/// Readable from outside, and besides producing its own message it makes both
	/// FirstFromCoverLimit and DanceDayInvitationLimit return true.
	/// </summary>
	public bool IdleTimeout{ get; set;}
	
	/// <summary>
	/// Raised by the SQLBandFans setter when the player's band levels up, each one queuing a
	/// level-up message.
	/// </summary>
	public bool BandLevelUp2{get;set;}
	public bool BandLevelUp3{get;set;}
	public bool BandLevelUp4{get;set;}
	public bool BandLevelUp5{get;set;}
	
	public bool FansHugeIncrease{get;set;}
	
	public bool FromHome { private get; set; }
	
	public bool FirstNew { private get; set; }
	public bool FirstBtnNew { private get; set; }
	
	public float IdleTimeoutTime = 10f;
	public string PreviousInvitationMessage = string.Empty;
	
	/// <summary>
	/// Counter raised by the DanceDayInvitationLimit setter; it lives only in memory, so it
	/// restarts at zero on each launch.
	/// </summary>
	private int invitationLimit;
	public bool isNeedShowFromDanceForMap;
	/// <summary>
	/// Public field behind IsFirstBackFromDance; CheckMessages and HasNewMessage read it directly
	/// and ResetInvitationData clears it.
	/// </summary>
	public bool isFirstBackFromDance;
	
	public void InitInvitationData()
	{
	}
	
	/// <summary>
	/// Clears every popup flag after a message has been handled; a pending dance-day invitation is
	/// first recorded as shown, and that check must come before DanceDayInvitation is cleared
	/// below.
	/// </summary>
	public void ResetInvitationData()
	{
		if (DanceDayInvitation)
		{
			// 固定时间的推送已被使用
			SharedData.nextDailyPresentMessageIsShowed = true;
		}
		
		FirstFromCover = false;
		
		FirstFromDance = false;
		WinFromDance = false;
        LoseFromDance = false;
		
		FromDressup = false;
		FromMakeup = false;
		FromSpa = false;
		FirstFromBand = false;
		IdleTimeout = false;
		
		DanceDayInvitation = false;
		
		BandLevelUp2 = false;
		BandLevelUp3 = false;
		BandLevelUp4 = false;
		BandLevelUp5 = false;
		
		FansHugeIncrease = false;
		
		FromHome = false;
		
		FirstNew = false;
		FirstBtnNew = false;
		
		isFirstBackFromDance = false;
	}
	
	
	/// <summary>
	/// Rebuilt from scratch by every CheckMessages call, so it reflects only the flags raised at
	/// that moment.
	/// </summary>
	private List<GameNewsMessage> mNewsMessages;
	
	/// <summary>
	/// Adds one message for each raised flag, each with a fixed priority; FirstFromDance and
	/// isFirstBackFromDance produce the same single message.
	/// </summary>
	private void CheckMessages()
	{
		mNewsMessages = new List<GameNewsMessage>();
		
		if (FirstNew)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FirstNew;
			gm.msgPriority = PopupMessagePriority.Priority_4;
			mNewsMessages.Add(gm);
		}
		
		if (FirstBtnNew)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FirstBtnNew;
			gm.msgPriority = PopupMessagePriority.Priority_1;
			mNewsMessages.Add(gm);
		}
		
		if (FirstFromCover)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FirstFromCover;
			gm.msgPriority = PopupMessagePriority.Priority_5;
			mNewsMessages.Add(gm);
		}

		if (FirstFromBand)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FirstFromBand;
			gm.msgPriority = PopupMessagePriority.Priority_1;
			mNewsMessages.Add(gm);
		}
		
		if (BandLevelUp2)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FunsLevelUp2;
			gm.msgPriority = PopupMessagePriority.Priority_4;
			mNewsMessages.Add(gm);
		}
		
		if (BandLevelUp3)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FunsLevelUp3;
			gm.msgPriority = PopupMessagePriority.Priority_4;
			mNewsMessages.Add(gm);
		}
		
		if (BandLevelUp4)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FunsLevelUp4;
			gm.msgPriority = PopupMessagePriority.Priority_4;
			mNewsMessages.Add(gm);
		}
		
		if (BandLevelUp5)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FunsLevelUp5;
			gm.msgPriority = PopupMessagePriority.Priority_4;
			mNewsMessages.Add(gm);
		}

		if (isFirstBackFromDance || FirstFromDance)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FirstFromDance;
			gm.msgPriority = PopupMessagePriority.Priority_4;
			mNewsMessages.Add(gm);
		}
		
		if (FansHugeIncrease)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FansHugeIncrease;
			gm.msgPriority = PopupMessagePriority.Priority_3;
			mNewsMessages.Add(gm);
		}
		
		if (WinFromDance)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_WinFromDance;
			gm.msgPriority = PopupMessagePriority.Priority_2;
			mNewsMessages.Add(gm);
		}

		if (LoseFromDance)
		{
			GameNewsMessage gm = new GameNewsMessage();
            gm.msgType = PopupMessageTypes.msg_LoseFromDance;
			gm.msgPriority = PopupMessagePriority.Priority_2;
			mNewsMessages.Add(gm);
		}
		
		if (DanceDayInvitation)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_Invitation;
			gm.msgPriority = PopupMessagePriority.Priority_2;
			mNewsMessages.Add(gm);
		}
		
		if (FromDressup)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FromDressup;
			gm.msgPriority = PopupMessagePriority.Priority_1;
			mNewsMessages.Add(gm);
		}
		
		if (FromMakeup)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FromMakeup;
			gm.msgPriority = PopupMessagePriority.Priority_1;
			mNewsMessages.Add(gm);
		}
		
		if (FromSpa)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FromSpa;
			gm.msgPriority = PopupMessagePriority.Priority_1;
			mNewsMessages.Add(gm);
		}
		
		if (IdleTimeout)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_IdleTimeout;
			gm.msgPriority = PopupMessagePriority.Priority_1;
			mNewsMessages.Add(gm);
		}
		
		if (FromHome)
		{
			GameNewsMessage gm = new GameNewsMessage();
			gm.msgType = PopupMessageTypes.msg_FromHome;
			gm.msgPriority = PopupMessagePriority.Priority_1;
			mNewsMessages.Add(gm);
		}
	}
	
	/// <summary>
	/// HasNewMessage runs first because it may raise flags itself; only then does CheckMessages
	/// turn the flags into messages, and the highest-priority message type is returned without
	/// clearing any flag.
	/// </summary>
	public PopupMessageTypes GetNextMessageType()
	{
		if (HasNewMessage())
		{
			CheckMessages();
		}
		else
		{
			return PopupMessageTypes.msg_Empty;
		}
				
		// Sorted by the priority enum's value, highest first; LINQ ordering is stable, so among
		// equal priorities the message added earlier wins, for example FirstNew before a band
		// level-up, both Priority_4.
		List<GameNewsMessage> tempMessages = mNewsMessages.OrderByDescending(s => s.msgPriority).ToList();
		
		// The list cannot be empty here, since HasNewMessage returns true only when at least one
		// flag that CheckMessages turns into a message is set.
		if (tempMessages[0].msgType == PopupMessageTypes.msg_FirstNew)
		{
            // Records that the FirstNew message has been handed out, under a key built from a hash
            // code like the other guarded keys.
            PlayerPrefs.SetInt("isOpenFirstNewUsed".GetHashCode().ToString(), 1);
			SaveRecord();
		}
		return tempMessages[0].msgType;
	}
	
	/// <summary>
	/// Not a pure query: the first two branches raise FirstFromCover or DanceDayInvitation, and the
	/// first also records the first invitation, before reporting true.
	/// </summary>
	public bool HasNewMessage()
	{
		if (FirstFromCoverLimit)
		{
			// Recording the first invitation makes FirstFromCoverLimit return false from then on,
			// so this branch can fire only once per install.
			FirstFromCover = true;
			isGetFirstInvitation = true;
			return true;
		}
		else if (DanceDayInvitationLimit)
		{
			// Once ResetInvitationData marks the daily present message as shown,
			// DanceDayInvitationLimit returns false and this branch stops firing.
			DanceDayInvitation = true;
			return true;
		}
		else if (WinFromDance || LoseFromDance || FirstFromCover || FromDressup || FromMakeup || FromSpa || IdleTimeout || DanceDayInvitation || FirstFromBand || FromHome || BandLevelUp2 || BandLevelUp3 || BandLevelUp4 || BandLevelUp5 || isFirstBackFromDance || FirstFromDance || FansHugeIncrease || FirstNew || FirstBtnNew)
		{
			return true;
		} 
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// A dance result clears FirstFromDance once the Dance scene is unlocked, and raises the win or
	/// lose message only after the first invitation has been used.
	/// </summary>
	public void DanceSceneResult(bool pResult = false)
	{
		if (IsSceneReleasedAllowEnter(GameSceneId.Dance))
		{
			if (FirstFromDance)
			{
				FirstFromDance = false;
			}			
		}
		
		if(isUseFirstInvitation)
		{
			if (pResult)
			{
				WinFromDance = true;
			} 
			else
			{
				LoseFromDance = true;
			}
		}
	}
	
	/// <summary>
	/// 新版逻辑
	/// </summary>
	public bool isGetFirstInvitation
	{
		get
		{
			return PlayerPrefs.HasKey("isGetFirstInvitation");
		}
		// The key's presence is the flag, so any assignment, true or false, stores it, and nothing
		// in this class removes it.
		set
		{
			PlayerPrefs.SetInt("isGetFirstInvitation", 1);
			SaveRecord();
		}
	}
	public bool isUseFirstInvitation
	{
		get
		{
			return PlayerPrefs.HasKey("isUseFirstInvitation");
		}
		// Same one-way rule: any assignment records the first invitation as used for good.
		set
		{
			PlayerPrefs.SetInt("isUseFirstInvitation", 1);
			SaveRecord();
		}
	}
	
	/// <summary>
	/// Counter raised by the FirstFromCoverLimit setter; it lives only in memory and restarts at
	/// zero on each launch.
	/// </summary>
	private int firstFromCoverLimitTime;
	/// <summary>
	/// True after three setter calls in this session or once IdleTimeout is set, unless the daily
	/// present message is already marked shown; the setter ignores the assigned value and counts
	/// only while the message is still unshown.
	/// </summary>
	public bool DanceDayInvitationLimit
	{
		get
		{
			if (SharedData.nextDailyPresentMessageIsShowed)
			{
				return false;
			}
			
			if (IdleTimeout || invitationLimit >= 3)
			{
				return true;
			}
			return false;
		}
		set
		{
			if (!SharedData.nextDailyPresentMessageIsShowed)
			{
				invitationLimit++;
			}
		}
	}
    /// <summary>
    /// True after three setter calls or once IdleTimeout is set, until the first invitation has
    /// been recorded; the setter ignores the assigned value, logs the current count and counts only
    /// before that point.
    /// </summary>
    public bool FirstFromCoverLimit
	{
		get
		{
			if (isGetFirstInvitation)
			{
				return false;
			}
			
			if (IdleTimeout || firstFromCoverLimitTime >= 3)
			{
				return true;
			}
			return false;
		}
		set
		{
			Debug.LogWarning("firstFromCoverLimitTime : " + firstFromCoverLimitTime);
			if (!isGetFirstInvitation)
			{
				firstFromCoverLimitTime++;				
			}
		}
	}
#endregion
	
#region store data
	
	/// <summary>
	/// Visible store products, rebuilt by InitStoreProductInfos; PurchaseStoreProduct searches this
	/// list by bundle id.
	/// </summary>
	private List<TallenorStoreProductItemData> mStoreProductDatas;
	
	/// <summary>
	/// Cleared and left empty by InitStoreProductInfos, so HiddenStoreData returns null for every
	/// id.
	/// </summary>
	private Dictionary<GameStoreProductId, TallenorStoreProductItemData> mHiddenProductDatas;
	
	public bool IsSelectedBride { get; set; }
	
	/// <summary>
	/// Scans the preset dictionary for the requested type and falls back to the Face1 preset when
	/// it is absent.
	/// </summary>
	public GamePlayerDataModel CurrentPlayerDatas(GamePlayerTypes pGameSelectFaceType)
	{
		foreach (var p in mPlayerModels)
		{
			if (p.Key == pGameSelectFaceType)
			{
				return p.Value;
			}
		}
		return mPlayerModels[GamePlayerTypes.Face1];
	}
	
	/// <summary>
	/// Rebuilds every spa array with all flags false, so each call starts the spa state over;
	/// positions are pairs of values between 0 and 1.
	/// </summary>
	private void InitSpaInfos()
	{
		//初始的 点
		mRandPimplePos = new float[,]{{0.42089844f, 0.36816406f}, {0.36523438f, 0.4404297f}, {0.49804688f, 0.6425781f}, {0.57421875f, 0.63671875f}, {0.6484375f, 0.42578125f}, {0.5683594f, 0.55859375f}};
		
		//是否 存在大颗粉刺
		mIsCanEaserPimple = new bool[10]{false,false,false,false,false,false,false,false,false,false};
		
		//prick 是否light
		mIsOverPimple = new bool[6]{false, false, false, false, false, false};
		
		//面膜痕迹点
		mRandMaskMarkPos = new float[,]
			{{0.4638672f, 0.64746094f}, {0.64160156f, 0.6435547f}, {0.44433594f, 0.42871094f}, {0.5527344f, 0.47851562f}, {0.6611328f, 0.42871094f}, {0.5517578f, 0.47851562f}};
		
		// Each of these flag arrays has six entries, the same count as the rows of mRandPimplePos
		// and mRandMaskMarkPos.
		mIsOverCleanser = new bool[6]{false, false, false, false, false, false};
		
		mIsOverCorneum = new bool[6]{false, false, false, false, false, false};
		
		mIsOverMask = new bool[6]{false, false, false, false, false, false};
		
		mIsOverConcealer = new bool[6]{false, false, false, false, false, false};
		
		//眼袋, 决定脸部 左眼右眼底部
		mRandPouchMarkPos = new float[,] {{0.3466797f, 0.47753906f}, {0.75878906f, 0.47558594f}};
		
		// Two entries, one per row of mRandPouchMarkPos.
		mIsOverPouch = new bool[2]{false, false};
		
		//遮瑕, 决定面部左右
		mRandconcealerMarkPos = new float[,] {{0.44433594f, 0.42871094f}, {0.6611328f, 0.42871094f}};
	}
	
	/// <summary>
	/// Resets the scene locks to four locked scenes and rebuilds the product list; LoadRecord later
	/// unlocks scenes whose saved, verified flag is 1 and loads each product's purchase status, so
	/// this must run first.
	/// </summary>
	private void InitStoreProductInfos()
	{
		if (mSceneAllowEnterLimitation == null)
		{
			mSceneAllowEnterLimitation = new Dictionary<GameSceneId, bool>();
		}
		else
		{
			mSceneAllowEnterLimitation.Clear();
		}

		// Only these four scenes can be locked; IsSceneReleasedAllowEnter treats every other id as
		// open.
		mSceneAllowEnterLimitation.Add(GameSceneId.Spa, false);
		mSceneAllowEnterLimitation.Add(GameSceneId.Photo, false);
		mSceneAllowEnterLimitation.Add(GameSceneId.GroomDress, false);
		mSceneAllowEnterLimitation.Add(GameSceneId.Dance, false);
		
		// Bundle ids come from the plugin manager per product id, so they can differ by platform
		// without changing this table.
		GamePluginManager tempManager = GamePluginManager.ShareManager;
		
		TallenorStoreProductItemData tempData = null;

		if (mStoreProductDatas == null)
		{
			mStoreProductDatas = new List<TallenorStoreProductItemData>();
		}
		else
		{
			mStoreProductDatas.Clear();
		}
		
		// The same 13 pack names registered in InitDressConfigurationInfos; both the full set
		// product and the dresses product grant all of them.
		string[] _dressData = new string[13] {"model_role_002",
			"model_basic_002",
			"model_makeup_002",
			"model_dress_002",
			"model_hair_002",
			"model_shoes_002",
			"model_tops_002",
			"model_socks_002",
			"model_earrings_002",
			"model_necklace_002",
			"model_accessories_002",
			"model_bottom_002",
			"model_suit_002"};
		
		// full set product
		tempData = new TallenorStoreProductItemData(EncryptionPrefix,
		                                        tempManager.StoreProductBundleIdentifier(GameStoreProductId.Unlock_All),
			"txt_store_product_title_01",
			new TallenorUISpriteButtonData(string.Empty, string.Empty),
			string.Empty,
		                                        new TallenorStoreProductItemContentBaseData[]
		                                        {
			new GameStoreProductItemContentDressModelPackData(_dressData),
			new GameStoreProductItemContentInvitationLimitationData(),
			new GameStoreProductItemContentSceneLimitationData(GameSceneId.Dance,GameSceneId.Spa,GameSceneId.Photo),
			new GameStoreProductItemContentRemoveAdsData(),
			new GameStoreProductItemContentInstrumentsItemsData(),
			new GameStoreProductItemDrumData()
		                                        }
		                       );
		
		// The full set just built grants dress packs, the invitation limit release, the Dance, Spa
		// and Photo scenes, ad removal, instrument items and the drum in one purchase.
		mStoreProductDatas.Add(tempData);
		
		// full set product part purchase
		tempData = new TallenorStoreProductItemData(EncryptionPrefix,
		                                        tempManager.StoreProductBundleIdentifier(GameStoreProductId.SceneLimitation_Dance),
			"txt_store_product_title_02",
			new TallenorUISpriteButtonData(string.Empty, string.Empty),
			string.Empty,
		                                        new TallenorStoreProductItemContentBaseData[]
		                                        {
			new GameStoreProductItemContentSceneLimitationData(GameSceneId.Dance)
		                                        }
		                       );
		
		// Unlocks only the Dance scene, a subset of the full set.
		mStoreProductDatas.Add(tempData);
		
		// Dress packs, instrument items and the invitation limit release without the scenes.
		tempData = new TallenorStoreProductItemData(EncryptionPrefix,
		                                        tempManager.StoreProductBundleIdentifier(GameStoreProductId.Dresses),
			"txt_store_product_title_05",
			new TallenorUISpriteButtonData(string.Empty, string.Empty),
			string.Empty,
		                                        new TallenorStoreProductItemContentBaseData[]
		                                        {
			new GameStoreProductItemContentDressModelPackData(_dressData),
			new GameStoreProductItemContentInstrumentsItemsData(),
			new GameStoreProductItemContentInvitationLimitationData()
		                                        }
		                       );
		
		mStoreProductDatas.Add(tempData);
		
		// Unlocks the Spa scene alone.
		tempData = new TallenorStoreProductItemData(EncryptionPrefix,
		                                        tempManager.StoreProductBundleIdentifier(GameStoreProductId.SceneLimitation_Spa),
			"txt_store_product_title_03",
			new TallenorUISpriteButtonData(string.Empty, string.Empty),
			string.Empty,
		                                        new TallenorStoreProductItemContentBaseData[]
		                                        {
			new GameStoreProductItemContentSceneLimitationData(GameSceneId.Spa)
		                                        }
		                       );
		
		mStoreProductDatas.Add(tempData);
		
		// Unlocks the Photo scene alone.
		tempData = new TallenorStoreProductItemData(EncryptionPrefix,
		                                        tempManager.StoreProductBundleIdentifier(GameStoreProductId.SceneLimitation_Photo),
			"txt_store_product_title_04",
			new TallenorUISpriteButtonData(string.Empty, string.Empty),
			string.Empty,
		                                        new TallenorStoreProductItemContentBaseData[]
		                                        {
			new GameStoreProductItemContentSceneLimitationData(GameSceneId.Photo)
		                                        }
		                       );
		
		mStoreProductDatas.Add(tempData);
		
		// Built with GameStoreProductItemData, the one product here that takes an extra text key,
		// "txt_store_no_ads".
		tempData = new GameStoreProductItemData(EncryptionPrefix,
		                                        tempManager.StoreProductBundleIdentifier(GameStoreProductId.RemoveAds),
			"txt_store_remove_ads",
			new TallenorUISpriteButtonData(string.Empty, string.Empty),
			string.Empty,
		                                        new TallenorStoreProductItemContentBaseData[]
		                                        {
			new GameStoreProductItemContentRemoveAdsData()
		                                        },
			"txt_store_no_ads"
		                                        );
		
		
		mStoreProductDatas.Add(tempData);
		
		// The drum alone, the same content the full set includes.
		tempData = new TallenorStoreProductItemData(EncryptionPrefix,
		                                        tempManager.StoreProductBundleIdentifier(GameStoreProductId.Drum),
			"txt_store_drum",
			new TallenorUISpriteButtonData(string.Empty, string.Empty),
			string.Empty,
		                                        new TallenorStoreProductItemContentBaseData[]
		                                        {
			new GameStoreProductItemDrumData()
		                                        }
										);
		
		mStoreProductDatas.Add(tempData);

		// Left empty after every call, so the hidden product loop in LoadRecord does nothing.
		if (mHiddenProductDatas == null)
		{
			mHiddenProductDatas = new Dictionary<GameStoreProductId, TallenorStoreProductItemData>();
		}
		else
		{
			mHiddenProductDatas.Clear();
		}
	}
	
	public List<TallenorStoreProductItemData> StoreProductDatas
	{
		get{
			return mStoreProductDatas;
		}
	}
	
	/// <summary>
	/// Returns null for any id not in the hidden table.
	/// </summary>
	public TallenorStoreProductItemData HiddenStoreData(GameStoreProductId pProductId)
	{
		if (!mHiddenProductDatas.ContainsKey(pProductId))
		{
			return null;
		}
		
		return mHiddenProductDatas[pProductId];
	}
	
	/// <summary>
	/// Buys the first visible product whose bundle id matches and flushes; hidden products are not
	/// searched, and an unknown id changes nothing.
	/// </summary>
	public void PurchaseStoreProduct(string pProductBundleId)
	{
		foreach (var p in mStoreProductDatas)
		{
			if (p.BundleId == pProductBundleId)
			{
				p.Purchase();
				
				SaveRecord();
				break;
			}
		}
	}
	
	/// <summary>
	/// Locked until the key exists; the setter writes the key whatever value is assigned, so any
	/// assignment unlocks for good.
	/// </summary>
	public bool isLockedInstrumentsItem
	{
		get{
			if (PlayerPrefs.HasKey("InstrumentsItem".GetHashCode().ToString()))
			{
				return false;
			}
			
			return true;
		}
		set{
			PlayerPrefs.SetInt("InstrumentsItem".GetHashCode().ToString(), 1);
			SaveRecord();
		}
	}
	
#endregion
	
#region dance ui

	/// <summary>
	/// Set in InitDressUICategoryInfos and exposed through RoleCategoryStepOrders.
	/// </summary>
	private GameDressMainCategory[] mRoleCategoryStepOrders;
	
#endregion
	
#region player data model

	/// <summary>
	/// Six face presets keyed by player type, created once and kept between calls.
	/// </summary>
	private Dictionary<GamePlayerTypes, GamePlayerDataModel> mPlayerModels;
	
	public Dictionary<GamePlayerTypes, GamePlayerDataModel> PlayerModels
	{
		get{
			return mPlayerModels;
		}
	}
	
	/// <summary>
	/// In-memory only; defaults to Face2, while CurrentPlayerType defaults to Face1.
	/// </summary>
	public GamePlayerTypes CurrentMessageSendeType
	{
		get{
			return mCurrentMessageSendeType;
		}
		set{
			mCurrentMessageSendeType = value;
		}
	}
	
	public GamePlayerTypes CurrentPlayerType
	{
		get{
			return mCurrentPlayerType;
		}
		set{
			mCurrentPlayerType = value;
		}
	}
	
	/// <summary>
	/// Six face presets, Face1 to Face6, each with slider values, a raw skin color and three
	/// default items whose keys come from the category table, so InitDressUICategoryInfos must run
	/// first; the dictionary is kept and filled with Add, so a second call throws on duplicate
	/// keys.
	/// </summary>
	private void InitPlayerDataModels()
	{
		if (mPlayerModels == null)
		{
			mPlayerModels = new Dictionary<GamePlayerTypes, GamePlayerDataModel>();
		}
		
		GamePlayerDataModel tempPlayerData = new GamePlayerDataModel();
		tempPlayerData.playerName = "Grace";
		// Skin colors are stored raw on the 0–255 scale; a reader that needs 0–1 values converts
		// them with ChangeColorToColor.
		tempPlayerData.skinColor = new UnityEngine.Color(255f, 255f, 255f);
		tempPlayerData.lianda = 0.0f;
		tempPlayerData.lianxiao = 84.0f;
		tempPlayerData.yanshang = 0.0f;
		tempPlayerData.yanxia = 0.0f;
		tempPlayerData.yankuan = 0.0f;
		tempPlayerData.yanzhai = 0.0f;
		tempPlayerData.bizikuan = 0.0f;
		tempPlayerData.bizizhai = 75.0f;
		tempPlayerData.bizigao = 34.9f;
		tempPlayerData.bizidi = 0.0f;
		tempPlayerData.bizishang = 0.0f;
		tempPlayerData.bizixia = 18.5f;
		tempPlayerData.zuibahou = 0.0f;
		tempPlayerData.zuibabao = 10.0f;
		tempPlayerData.zuibakuan = 0.0f;
		tempPlayerData.zuibazhai = 30.0f;
		tempPlayerData.xiabachang = 0.0f;
		tempPlayerData.xiabaduan = 48.6f;

		// Default hair, eye color and eyebrow items keyed by the table names "hair", "eyecolor"
		// and "eyebrow".
		tempPlayerData.designDresses = new Dictionary<string, string>();
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair], "hair_001_001");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyecolor], "eyecolor_002");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyebrow], "eyebrow_012");
		
		mPlayerModels.Add(GamePlayerTypes.Face1, tempPlayerData);
		
		// Julia
		
		tempPlayerData = new GamePlayerDataModel();
		tempPlayerData.playerName = "Julia";
		tempPlayerData.skinColor = new UnityEngine.Color(162f, 108f, 66f);
		tempPlayerData.lianda = 0.0f;
		tempPlayerData.lianxiao = 56.8f;
		tempPlayerData.yanshang = 38.2f;
		tempPlayerData.yanxia = 0.0f;
		tempPlayerData.yankuan = 0.0f;
		tempPlayerData.yanzhai = 56.2f;
		tempPlayerData.bizikuan = 0.0f;
		tempPlayerData.bizizhai = 69.4f;
		tempPlayerData.bizigao = 0.0f;
		tempPlayerData.bizidi = 51.2f;
		tempPlayerData.bizishang = 0.0f;
		tempPlayerData.bizixia = 18.5f;
		tempPlayerData.zuibahou = 4.6f;
		tempPlayerData.zuibabao = 0.0f;
		tempPlayerData.zuibakuan = 0.0f;
		tempPlayerData.zuibazhai = 32.25f;
		tempPlayerData.xiabachang = 0.0f;
		tempPlayerData.xiabaduan = 26.7f;

		tempPlayerData.designDresses = new Dictionary<string, string>();
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair], "hair_002_001");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyecolor], "eyecolor_004");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyebrow], "eyebrow_010");
		
		// Second preset, stored under Face2, with a darker skin color than the first.
		mPlayerModels.Add(GamePlayerTypes.Face2, tempPlayerData);
		
		// Zoe
		
		tempPlayerData = new GamePlayerDataModel();
		tempPlayerData.playerName = "Zoe";
		tempPlayerData.skinColor = new UnityEngine.Color(255f, 255f, 255f);
		tempPlayerData.lianda = 0.0f;
		tempPlayerData.lianxiao = 31.9f;
		tempPlayerData.yanshang = 0.0f;
		tempPlayerData.yanxia = 60.9f;
		tempPlayerData.yankuan = 42.3f;
		tempPlayerData.yanzhai = 0.0f;
		tempPlayerData.bizikuan = 42.3f;
		tempPlayerData.bizizhai = 0.0f;
		tempPlayerData.bizigao = 80.2f;
		tempPlayerData.bizidi = 0.0f;
		tempPlayerData.bizishang = 0.0f;
		tempPlayerData.bizixia = 16.8f;
		tempPlayerData.zuibahou = 10.2f;
		tempPlayerData.zuibabao = 0.0f;
		tempPlayerData.zuibakuan = 69.9f;
		tempPlayerData.zuibazhai = 0.0f;
		tempPlayerData.xiabachang = 35.1f;
		tempPlayerData.xiabaduan = 0.0f;

		tempPlayerData.designDresses = new Dictionary<string, string>();
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair], "hair_004_001");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyecolor], "eyecolor_010");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyebrow], "eyebrow_001");
		
		// Third preset, under Face3, sharing the first preset's white skin color.
		mPlayerModels.Add(GamePlayerTypes.Face3, tempPlayerData);
		
		// Cindy
		
		tempPlayerData = new GamePlayerDataModel();
		tempPlayerData.playerName = "Cindy";
		tempPlayerData.skinColor = new UnityEngine.Color(255f, 239f, 218f);
		tempPlayerData.lianda = 0.0f;
		tempPlayerData.lianxiao = 0.0f;
		tempPlayerData.yanshang = 0.0f;
		tempPlayerData.yanxia = 41.7f;
		tempPlayerData.yankuan = 0.0f;
		tempPlayerData.yanzhai = 0.0f;
		tempPlayerData.bizikuan = 8.1f;
		tempPlayerData.bizizhai = 0.0f;
		tempPlayerData.bizigao = 10.1f;
		tempPlayerData.bizidi = 0.0f;
		tempPlayerData.bizishang = 0.0f;
		tempPlayerData.bizixia = 0.0f;
		tempPlayerData.zuibahou = 48.4f;
		tempPlayerData.zuibabao = 0.0f;
		tempPlayerData.zuibakuan = 0.0f;
		tempPlayerData.zuibazhai = 25.2f;
		tempPlayerData.xiabachang = 9.5f;
		tempPlayerData.xiabaduan = 0.0f;

		tempPlayerData.designDresses = new Dictionary<string, string>();
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair], "hair_010_001");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyecolor], "eyecolor_012");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyebrow], "eyebrow_013");
		
		// Fourth preset, under Face4.
		mPlayerModels.Add(GamePlayerTypes.Face4, tempPlayerData);
		
		// Mary
		
		tempPlayerData = new GamePlayerDataModel();
		tempPlayerData.playerName = "Mary";
		tempPlayerData.skinColor = new UnityEngine.Color(244f, 207f, 160f);
		tempPlayerData.lianda = 55.0f;
		tempPlayerData.lianxiao = 0.0f;
		tempPlayerData.yanshang = 75.0f;
		tempPlayerData.yanxia = 0.0f;
		tempPlayerData.yankuan = 75.0f;
		tempPlayerData.yanzhai = 0.0f;
		tempPlayerData.bizikuan = 75.0f;
		tempPlayerData.bizizhai = 0.0f;
		tempPlayerData.bizigao = 55.0f;
		tempPlayerData.bizidi = 0.0f;
		tempPlayerData.bizishang = 35.0f;
		tempPlayerData.bizixia = 0.0f;
		tempPlayerData.zuibahou = 48.4f;
		tempPlayerData.zuibabao = 0.0f;
		tempPlayerData.zuibakuan = 35.0f;
		tempPlayerData.zuibazhai = 0.0f;
		tempPlayerData.xiabachang = 9.5f;
		tempPlayerData.xiabaduan = 0.0f;

		tempPlayerData.designDresses = new Dictionary<string, string>();
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair], "hair_005_001");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyecolor], "eyecolor_002");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyebrow], "eyebrow_006");
		
		// Fifth preset, under Face5; it reuses eyecolor_002, the first preset's eye color.
		mPlayerModels.Add(GamePlayerTypes.Face5, tempPlayerData);
		
		// Lucy
		
		tempPlayerData = new GamePlayerDataModel();
		tempPlayerData.playerName = "Lucy";
		tempPlayerData.skinColor = new UnityEngine.Color(188f, 156f, 131f);
		tempPlayerData.lianda = 15.0f;
		tempPlayerData.lianxiao = 0.0f;
		tempPlayerData.yanshang = 0.0f;
		tempPlayerData.yanxia = 75.0f;
		tempPlayerData.yankuan = 0.0f;
		tempPlayerData.yanzhai = 35.0f;
		tempPlayerData.bizikuan = 0.0f;
		tempPlayerData.bizizhai = 15.0f;
		tempPlayerData.bizigao = 0.0f;
		tempPlayerData.bizidi = 35.0f;
		tempPlayerData.bizishang = 0.0f;
		tempPlayerData.bizixia = 18.5f;
		tempPlayerData.zuibahou = 75.0f;
		tempPlayerData.zuibabao = 0.0f;
		tempPlayerData.zuibakuan = 0.0f;
		tempPlayerData.zuibazhai = 55.0f;
		tempPlayerData.xiabachang = 0.0f;
		tempPlayerData.xiabaduan = 48.6f;

		tempPlayerData.designDresses = new Dictionary<string, string>();
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair], "hair_019_001");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyecolor], "eyecolor_008");
		tempPlayerData.designDresses.Add(mDressCategoryStepInfos[GameDressMainCategory.Makeup][GameDressSubCategory.eyebrow], "eyebrow_007");
		
		// Sixth and last preset, under Face6, matching the six Face entries the dictionary holds.
		mPlayerModels.Add(GamePlayerTypes.Face6, tempPlayerData);
	}
	
	private GamePlayerTypes mCurrentPlayerType = GamePlayerTypes.Face1;
	private GamePlayerTypes mCurrentMessageSendeType = GamePlayerTypes.Face2;
	
#endregion
	
#region pose
	
	private bool isFirstEndFromDance = true;
	/// <summary>
	/// Scenes visited since the last ClearEnterSceneData; three or more make IsShowRateus true.
	/// </summary>
	public List<GameSceneId> RateusSceneList = new List<GameSceneId>();
	/// <summary>
	/// Raw color as assigned; the getter converts it to 0–1 with ChangeColorToColor.
	/// </summary>
	private Color mCurrentPlayerSkinColor = Color.clear;
	public Color CurrentPlayerSkinColor
	{
		get{
			return ChangeColorToColor(mCurrentPlayerSkinColor);
		}
		set{
			mCurrentPlayerSkinColor = value;
		}
	}
	
	/// <summary>
	/// Converts each channel on its own: a value above 1 is divided by 255 and a value of 1 or less
	/// is kept, so (255, 240, 232) becomes about (1, 0.941, 0.910). Alpha is not assigned and stays
	/// at the default of 0.
	/// </summary>
	public Color ChangeColorToColor(Color pColor)
	{
		return new Color()
		{
			r = (pColor.r <= 1f ? pColor.r : pColor.r / 255f),
			g = (pColor.g <= 1f ? pColor.g : pColor.g / 255f),
			b = (pColor.b <= 1f ? pColor.b : pColor.b / 255f)
		};
	}
	
	/// <summary>
	/// A missing key reads as 1, so only an explicit stored 0 turns the first-end flag off.
	/// </summary>
	private void LoadRateusRecord()
	{
		if (PlayerPrefs.GetInt("isFirstEndFromDance", 1) == 0)
		{
			isFirstEndFromDance = false;
		}
	}
	
	/// <summary>
	/// The setter ignores the assigned value: it always turns the flag off and stores 0 without
	/// flushing.
	/// </summary>
	public bool IsFirstEndFromDance
	{
		get
		{
			return isFirstEndFromDance;
		}
		
		set
		{
			isFirstEndFromDance = false;
			PlayerPrefs.SetInt("isFirstEndFromDance", 0);
		}
	}
	
	public bool IsEndFromDance = false;
	/// <summary>
	/// True after three or more recorded scenes or once IsEndFromDance is set.
	/// </summary>
	public bool IsShowRateus()
	{
		if (RateusSceneList.Count >= 3 || IsEndFromDance)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Resets both inputs of IsShowRateus.
	/// </summary>
	public void ClearEnterSceneData()
	{
		RateusSceneList.Clear();
		IsEndFromDance = false;
	}
#endregion
	
#region InvitationData SceneAllowEnterLimitation
	
	private string mEncryptionPrefix;
	/// <summary>
	/// Filled lazily from the platform UUID; every verification hash uses it, so if the UUID
	/// changes, saved unlocks, purchases and invitation counts fail verification and fall back to
	/// their defaults.
	/// </summary>
	public string EncryptionPrefix
	{
		get{
			if (string.IsNullOrEmpty(mEncryptionPrefix))
			{
				mEncryptionPrefix = TallenorPlatformSpecialSettings.UUID;
			}
			
			return mEncryptionPrefix;
		}
	}
	
	/// <summary>
	/// The setter writes through to PlayerPrefs and flushes on every assignment.
	/// </summary>
	public int SessionNumber{
		get{
			return mSessionNumber;
		}
		set{
			mSessionNumber = value;
			savemSessionNumber();
		}
	}

	private void savemSessionNumber ()
	{
		PlayerPrefs.SetInt(mSessionNumberKey, mSessionNumber);
		SaveRecord();
	}

	/// <summary>
	/// A missing key reads 0, so a new install starts at session 0.
	/// </summary>
	private void loadSessionNumber ()
	{
		mSessionNumber = PlayerPrefs.GetInt(mSessionNumberKey);
	}

	/// <summary>
	/// Like SessionNumber, each assignment is written and flushed immediately.
	/// </summary>
	public float GameDuration{
		get{
			return mGameDuration;
		}
		set{
			mGameDuration = value;
			saveGameDuration();
		}
	}

	private void saveGameDuration ()
	{
		PlayerPrefs.SetFloat(mGameDurationKey, mGameDuration);
		
		SaveRecord();
	}

	private void loadGameDuration ()
	{
		mGameDuration = PlayerPrefs.GetFloat(mGameDurationKey);
	}

	/// <summary>
	/// Reads the saved version before UpdateRecordVersion overwrites it, then loads invitations,
	/// scene locks, ads, drum and rating flags, and finally each product's purchase status; the
	/// product loops need the lists from InitStoreProductInfos.
	/// </summary>
	public void LoadRecord()
	{
		loadSessionNumber();
		loadGameDuration();
		LoadRecrodVersion();
		UpdateRecordVersion();
		
		InvitationLoadRemainingTimes();
		
		LoadSceneLimitation();
		
		LoadRemoveAdsState();
		
		LoadDrumsState();
		
		LoadRateusRecord();
		
		foreach (var instance in mStoreProductDatas)
		{
			instance.LoadPurchaseStatus();
		}
		
		foreach (var instance in mHiddenProductDatas.Values)
		{
			instance.LoadPurchaseStatus();
		}
		
		// Uses the version as loaded, which UpdateRecordVersion does not change, so after an
		// upgrade the flag is true for the whole session.
		mIsFirstCheckNewVersion = mLoadedRecordVersion == RECORD_VERSION ? false : true;
	}
	
	/// <summary>
	/// Flushes all pending PlayerPrefs writes to disk; it writes no values of its own.
	/// </summary>
	public void SaveRecord()
	{		
		PlayerPrefs.Save();
		
	}

	/// <summary>
	/// Also true on a fresh install, because the loaded version is then −1.
	/// </summary>
	public bool RecordVersionIsChanged
	{
		get{
			return mLoadedRecordVersion == RECORD_VERSION ? false : true;
		}
	}
	
	public bool IsFristCheckNewVersion
	{
		get{
			return mIsFirstCheckNewVersion;
		}
		set{
			mIsFirstCheckNewVersion = value;
		}
	}
	
	/// <summary>
	/// True only when no record_version key existed at load time.
	/// </summary>
	public bool RecordIsNewInstalled
	{
		get{
			return mLoadedRecordVersion < 0;
		}
	}

	#region record version
	
	private string mRecordVersionKey = "record_version";
	
	private int mLoadedRecordVersion;
	
	/// <summary>
	/// Stores −1 when no version key exists; it also loads the three dance tutorial flags, each
	/// defaulting to still-to-show when its key is missing (GetInt default 1).
	/// </summary>
	private void LoadRecrodVersion()
	{
		if (PlayerPrefs.HasKey(mRecordVersionKey))
		{
			mLoadedRecordVersion = PlayerPrefs.GetInt(mRecordVersionKey);
		}
		else
		{
			mLoadedRecordVersion = -1;
		}
		
		if (PlayerPrefs.GetInt("isFirstShowDanceTutorial", 1) == 0)
		{
			isFirstShowDanceTutorial = false;
		}
		if (PlayerPrefs.GetInt("isFirstShowDancePressLabel", 1) == 0)
		{
			isFirstShowDancePressLabel = false;
		}
		if (PlayerPrefs.GetInt("isFirstShowDanceNormalPressLable", 1) == 0)
		{
			isFirstShowDanceNormalPressLable = false;
		}
		
		
	}
	
	public bool isFristShowTimeEndOpenMiniStore = true;
	public bool isFirstShowDanceTutorial = true;
	public bool isFirstShowDancePressLabel = true;
	public bool isFirstShowDanceNormalPressLable = true;
	
	
	/// <summary>
	/// Writes the current version only when it differs from the loaded one; mLoadedRecordVersion
	/// keeps the old value.
	/// </summary>
	private void UpdateRecordVersion()
	{
		if (!RecordVersionIsChanged)
		{
			return;
		}
		
		PlayerPrefs.SetInt(mRecordVersionKey, RECORD_VERSION);
		
		SaveRecord();
	}
	
	#endregion
	
	#region invitation
	
	private string mInvitationRemainngTimesKey = "invitation_remaining_times";
	
	private string mDailyPresentLastDayKey = "daily_present_last_date";
	
	private string mDailyPresentNextDayKey = "daily_present_next_date";
	
	private int mInvitationRemainingTimes;
	
	/// <summary>
	/// Writes the count and a verification hash of EncryptionPrefix plus the count; it does not
	/// flush, so the data reaches disk with the next SaveRecord.
	/// </summary>
	private void InvitationSaveRemainingTimes()
	{
		string tempKey = mInvitationRemainngTimesKey.GetHashCode().ToString();
		PlayerPrefs.SetInt(tempKey, mInvitationRemainingTimes);
		
		string tempVerificationKey = (mInvitationRemainngTimesKey + "_verification").GetHashCode().ToString();
		int verificationValue = (EncryptionPrefix + mInvitationRemainingTimes.ToString()).GetHashCode();
		PlayerPrefs.SetInt(tempVerificationKey, verificationValue);
	}
	
	/// <summary>
	/// A first run starts with one invitation and saves it; when the stored hash does not match,
	/// the method returns without assigning, leaving the field as it was, 0 on a fresh instance.
	/// </summary>
	private void InvitationLoadRemainingTimes()
	{
		string tempKey = mInvitationRemainngTimesKey.GetHashCode().ToString();
		
		if (!PlayerPrefs.HasKey(tempKey))
		{
			mInvitationRemainingTimes = 1;
			
			InvitationSaveRemainingTimes();
			return;
		}
		
		int tempTimes = PlayerPrefs.GetInt(tempKey);
		
		string tempVerificationKey = (mInvitationRemainngTimesKey + "_verification").GetHashCode().ToString();
		int verificationValue = (EncryptionPrefix + tempTimes.ToString()).GetHashCode();
		
		if (verificationValue != PlayerPrefs.GetInt(tempVerificationKey))
		{
			return;
		}
		
		mInvitationRemainingTimes = tempTimes;
	}
	
	/// <summary>
	/// int.MaxValue marks an unlimited count; InvitationReleaseRemainingTimesLimitation sets it.
	/// </summary>
	public bool InvitationTimesLimitationIsReleased
	{
		get{
			return mInvitationRemainingTimes == int.MaxValue;
		}
	}
	
	/// <summary>
	/// Does nothing once unlimited, so the sentinel is written at most once.
	/// </summary>
	public void InvitationReleaseRemainingTimesLimitation()
	{
		if (InvitationTimesLimitationIsReleased)
		{
			return;
		}
		
		mInvitationRemainingTimes = int.MaxValue;
		
		InvitationSaveRemainingTimes();
	}
	
	/// <summary>
	/// Unlimited always has remaining times; otherwise any count above zero does.
	/// </summary>
	public bool InvitationHasRemainingTimes
	{
		get
		{
			if (InvitationTimesLimitationIsReleased)
			{
				return true;
			}
			
			return mInvitationRemainingTimes > 0;
		}
	}
	
	public int InvitationRemainingTimes
	{
		get{
			return mInvitationRemainingTimes;
		}
	}
	
	/// <summary>
	/// Ignored once unlimited; a negative pTimes subtracts, and the new count is saved with a fresh
	/// verification hash.
	/// </summary>
	public void InvitationAddRemainingTimes(int pTimes)
	{
		if (InvitationTimesLimitationIsReleased)
		{
			return;
		}
		
		mInvitationRemainingTimes += pTimes;		
		
		InvitationSaveRemainingTimes();
	}
	
	/// <summary>
	/// Stores today's short date at most once per day, together with a verification hash of
	/// EncryptionPrefix plus the date text; the write is not flushed here.
	/// </summary>
	public void DailyPresentSaveDate()
	{		
		string tempKey = mDailyPresentLastDayKey.GetHashCode().ToString();
		
		DateTime tempCurrentDate = DateTime.Today;
		string tempCurrentDateValue = tempCurrentDate.ToShortDateString();
		string tempRecordedDateValue = PlayerPrefs.GetString(tempKey);
		if (tempCurrentDateValue == tempRecordedDateValue)
		{
			return;
		}	
		
		PlayerPrefs.SetString(tempKey, tempCurrentDateValue);
		
		string tempVerificationKey = (mDailyPresentLastDayKey + "_verification").GetHashCode().ToString();
		string verificationValue = (EncryptionPrefix + tempCurrentDateValue).GetHashCode().ToString();
		
		PlayerPrefs.SetString(tempVerificationKey, verificationValue);
	}
	
	/// <summary>
	/// Days between today and the stored date, or 0 when the date is missing, unparseable or fails
	/// verification; a date stored three days ago gives 3.
	/// </summary>
	public int DailyPresentIntervalDays
	{
		get{
			string tempRecordKey = mDailyPresentLastDayKey.GetHashCode().ToString();
			
			string tempRecordedDateValue = PlayerPrefs.GetString(tempRecordKey);
			
			if (string.IsNullOrEmpty(tempRecordedDateValue))
			{
				return 0;
			}
			
			DateTime tempRecordedDate = DateTime.MinValue;
			
			if ( !DateTime.TryParse(tempRecordedDateValue, out tempRecordedDate))
			{
				return 0;
			}
			
			
			string tempVerificationKey = (mDailyPresentLastDayKey + "_verification").GetHashCode().ToString();
			string verificationValue = (EncryptionPrefix + tempRecordedDateValue).GetHashCode().ToString();
			
			if (verificationValue != PlayerPrefs.GetString(tempVerificationKey))
			{
				return 0;
			}
			
			DateTime tempCurrentDate = DateTime.Today;
			
			return (tempCurrentDate - tempRecordedDate).Days;
		}
	}
	
	/// <summary>
	/// Falls back to the current time when nothing is stored or the text does not parse, which
	/// makes the present unlockable immediately.
	/// </summary>
	private DateTime GetNextDailyPresentStartTime()
	{
		string tempKey = mDailyPresentNextDayKey.GetHashCode().ToString();
		
		string tempRecordValue = PlayerPrefs.GetString(tempKey);
		
		if (string.IsNullOrEmpty(tempRecordValue))
		{
			return DateTime.Now;
		}
		
		DateTime tempTargetTime = DateTime.MinValue;
		
		if ( !DateTime.TryParse(tempRecordValue, out tempTargetTime))
		{
			return DateTime.Now;
		}
		return tempTargetTime;
	}
	
	/// <summary>
	/// Stores a time six hours ahead and marks the message unshown: called at 10:00, it stores
	/// 16:00, so at 13:00 the remaining span is 3 hours.
	/// </summary>
	public void SetNextDailyPresentStartTime()
	{
		nextDailyPresentMessageIsShowed = false;
		
		string tempKey = mDailyPresentNextDayKey.GetHashCode().ToString();
		
		string tempValue = DateTime.Now.AddHours(6).ToString("G");
		
		PlayerPrefs.SetString(tempKey, tempValue);
		
		SaveRecord();
	}
	
	/// <summary>
	/// Reads true when no key exists (GetInt default 1), so the dance-day invitation stays off
	/// until SetNextDailyPresentStartTime stores false.
	/// </summary>
	public bool nextDailyPresentMessageIsShowed
	{
		get{
			string tempKey = (mDailyPresentNextDayKey + "_IsShowed").GetHashCode().ToString();
			
			return PlayerPrefs.GetInt(tempKey, 1) == 0 ? false : true;
		}
		set{
			string tempKey = (mDailyPresentNextDayKey + "_IsShowed").GetHashCode().ToString();
			
			PlayerPrefs.SetInt(tempKey, (!value ? 0 : 1));
			
			SaveRecord();
		}
	}
	
	/// <summary>
	/// True once the stored start time is now or in the past.
	/// </summary>
	public bool NextDailyPresentCanUnlocked
	{
		get{
			if (UnlockRemainingTimespan.TotalSeconds > 0.0f)
			{
				return false;
			}
			return true;
		}
	}
	
	/// <summary>
	/// Stored start time minus the current time; negative after the start time has passed.
	/// </summary>
	public TimeSpan UnlockRemainingTimespan
	{
		get{
			DateTime tempTargetTime = GetNextDailyPresentStartTime();
			TimeSpan tempResult = tempTargetTime - DateTime.Now;
			
			return tempResult;
		}
	}
	
	/// <summary>
	/// Dance follows its own rule: once bought it is always open, and entering it clears
	/// FirstFromCover and records the first invitation as used; before that, it is open while an
	/// unused first invitation exists or once the daily timer has run out, and closed otherwise.
	/// Every other scene uses the saved lock table.
	/// </summary>
	public bool IsSceneAllowEnter(GameSceneId pSceneId)
	{
		if (pSceneId == GameSceneId.Dance)
		{
			//这里需要判断是不是 已经解锁房间
			if (IsSceneReleasedAllowEnter(pSceneId))
			{
				FirstFromCover = false;
				isUseFirstInvitation = true;
				return true;
			}
			else
			{
				if (isGetFirstInvitation)
				{
					if (!isUseFirstInvitation && isGetFirstInvitation)
					{
						return true;
					}
					else
					{
						if (NextDailyPresentCanUnlocked)
						{
							return true;
						}
					}
				}
				else
				{
					return false;
				}
			}
		}
		return IsSceneReleasedAllowEnter(pSceneId);
		
	}
	
	/// <summary>
	/// Scenes not in the lock table are always open.
	/// </summary>
	public bool IsSceneReleasedAllowEnter(GameSceneId pSceneId)
	{
		if (mSceneAllowEnterLimitation.ContainsKey(pSceneId))
		{
			return mSceneAllowEnterLimitation[pSceneId];
		}
		
		return true;
	}
	
	/// <summary>
	/// Each scene's flag is saved with its verification hash, unflushed; releasing GroomDress also
	/// lifts the invitation count limit.
	/// </summary>
	public void ReleaseSceneAllowEnter(GameSceneId[] pSceneIds, bool pAllowEnter)
	{
		foreach (var s in pSceneIds)
		{
			mSceneAllowEnterLimitation[s] = pAllowEnter;

			if (s == GameSceneId.GroomDress)
			{
				InvitationReleaseRemainingTimesLimitation();
			}
			
			SaveSceneLimitation(s, pAllowEnter);
		}
	}
	
	private string mSceneAllowEnterKey = "scene_allow_enter_id";
	
	private Dictionary<GameSceneId, bool> mSceneAllowEnterLimitation;
	
	/// <summary>
	/// Copies the keys into a list first, so the loop can assign into the dictionary without
	/// enumerating it at the same time.
	/// </summary>
	private void LoadSceneLimitation()
	{
		List<GameSceneId> tempAllowEnterSceneIds = new List<GameSceneId>();
		tempAllowEnterSceneIds.AddRange(mSceneAllowEnterLimitation.Keys);
		
		foreach (var s in tempAllowEnterSceneIds)
		{
			string tempKey = MakeSceneAllowEnterKey(s);
			
			if ( !PlayerPrefs.HasKey(tempKey))
			{
				continue;
			}
			
			int tempValue = PlayerPrefs.GetInt(tempKey);
			
			// A stored 0 is skipped, so loading can only unlock; a scene stays at its locked
			// default from InitStoreProductInfos.
			if (tempValue == 0)
			{
				continue;
			}
			
			string tempVerificationKey = (tempKey + "_verification").GetHashCode().ToString();
			int verificationValue = (EncryptionPrefix + tempValue.ToString()).GetHashCode();
			if (verificationValue != PlayerPrefs.GetInt(tempVerificationKey))
			{
				continue;
			}
			
			mSceneAllowEnterLimitation[s] = true;
		}
	}
	
	/// <summary>
	/// Stores 1 or 0 plus a hash of EncryptionPrefix and that digit; LoadSceneLimitation accepts
	/// the value only when the hash matches.
	/// </summary>
	private void SaveSceneLimitation(GameSceneId pSceneId, bool pAllowEnter)
	{
		string tempKey = MakeSceneAllowEnterKey(pSceneId);
		int tempValue = pAllowEnter ? 1 : 0;
		PlayerPrefs.SetInt(tempKey, tempValue);
		
		string tempVerificationKey = (tempKey + "_verification").GetHashCode().ToString();
		int verificationValue = (EncryptionPrefix + tempValue.ToString()).GetHashCode();
		
		PlayerPrefs.SetInt(tempVerificationKey, verificationValue);
	}
	
	/// <summary>
	/// The saved key is the hash-code text of "scene_allow_enter_id_" followed by the scene id, not
	/// the readable string.
	/// </summary>
	private string MakeSceneAllowEnterKey(GameSceneId pSceneId)
	{
		string tempKey = string.Format("{0}_{1}", mSceneAllowEnterKey, pSceneId);
		return tempKey.GetHashCode().ToString();
	}
	
	#endregion
#endregion
	
#region store limitation
	
	private string mRemoveAdsStateKey = "remove_ads";
	
	private bool mAdsIsRemoved;
	
	public bool AdsIsRemoved
	{
		get{
			return mAdsIsRemoved;
		}
	}
	
	/// <summary>
	/// One-way: once removed, ads stay removed, and the state is saved only on the first call.
	/// </summary>
	public void RemoveAds()
	{
		if (mAdsIsRemoved)
		{
			return;
		}
		
		mAdsIsRemoved = true;
		
		SaveRemoveAdsState(true);
	}
	
	/// <summary>
	/// Same value-plus-verification scheme as the scene locks, flushed at the end.
	/// </summary>
	private void SaveRemoveAdsState(bool pRemoveAds)
	{
		string tempKey = mRemoveAdsStateKey.GetHashCode().ToString();
		int tempValue = pRemoveAds ? 1 : 0;
		PlayerPrefs.SetInt(tempKey, tempValue);
		
		string tempVerificationKey = (mRemoveAdsStateKey + "_verification").GetHashCode().ToString();
		int verificationValue = (EncryptionPrefix + tempValue.ToString()).GetHashCode();
		
		PlayerPrefs.SetInt(tempVerificationKey, verificationValue);
		
		SaveRecord();
	}
	
	/// <summary>
	/// Starts from false, so a missing key or a failed hash leaves ads on.
	/// </summary>
	private void LoadRemoveAdsState()
	{
		mAdsIsRemoved = false;
		
		string tempKey = mRemoveAdsStateKey.GetHashCode().ToString();
		
		if ( !PlayerPrefs.HasKey(tempKey))
		{
			return;
		}
		
		int tempValue = PlayerPrefs.GetInt(tempKey);
		
		string tempVerificationKey = (mRemoveAdsStateKey + "_verification").GetHashCode().ToString();
		int verificationValue = (EncryptionPrefix + tempValue.ToString()).GetHashCode();
		
		if (verificationValue == PlayerPrefs.GetInt(tempVerificationKey))
		{
			mAdsIsRemoved = tempValue == 1 ? true : false;
		}
	}
	
#endregion
	
#region drum
	
	private string mDrumStateKey = "drum";
	
	private bool mDrumIsUnLock;
	
	public bool DrumIsUnlock{
		get{
			return mDrumIsUnLock;
		}
	}
	
	/// <summary>
	/// One-way unlock, saved only the first time it is called.
	/// </summary>
	public void UnlockDrum()
	{
		if (mDrumIsUnLock)
		{
			return;
		}
		
		mDrumIsUnLock = true;
		
		SaveDrumsState(true);
	}
	
	private void SaveDrumsState(bool pDrum)
	{
		string tempKey = mDrumStateKey.GetHashCode().ToString();
		int tempValue = pDrum ? 1 : 0;
		PlayerPrefs.SetInt(tempKey, tempValue);
		
		string tempVerificationKey = (mDrumStateKey + "_verification").GetHashCode().ToString();
		int verificationValue = (EncryptionPrefix + tempValue.ToString()).GetHashCode();
		
		PlayerPrefs.SetInt(tempVerificationKey, verificationValue);
		
		SaveRecord();
	}
	
	/// <summary>
	/// Starts from false, so a missing key or a failed hash leaves the drum locked.
	/// </summary>
	private void LoadDrumsState()
	{
		mDrumIsUnLock = false;
		
		string tempKey = mDrumStateKey.GetHashCode().ToString();
		
		if ( !PlayerPrefs.HasKey(tempKey))
		{
			return;
		}
		
		int tempValue = PlayerPrefs.GetInt(tempKey);
		
		string tempVerificationKey = (mDrumStateKey + "_verification").GetHashCode().ToString();
		int verificationValue = (EncryptionPrefix + tempValue.ToString()).GetHashCode();
		
		if (verificationValue == PlayerPrefs.GetInt(tempVerificationKey))
		{
			mDrumIsUnLock = tempValue == 1 ? true : false;
		}
	}
	
#endregion
	
#region record general data
	
	private string mSessionNumberKey = "session_number";
	
	private int mSessionNumber;
	
	
	private string mGameDurationKey = "game_duration";
	
	private float mGameDuration;
	
#endregion
	
#region scene data
	
	/// <summary>
	/// Maps scene ids to scene names; several differ from the id, such as Main to "CoverPage" and
	/// Role to "Home".
	/// </summary>
	public Dictionary<GameSceneId, string> mSceneName;
	
	public void InitSceneNameInfos()
	{
		mSceneName = new Dictionary<GameSceneId, string>();
		
		mSceneName.Add(GameSceneId.Main, "CoverPage");
		mSceneName.Add(GameSceneId.Role, "Home");
		mSceneName.Add(GameSceneId.Spa, "Spa");
		mSceneName.Add(GameSceneId.Makeup, "MakeUp");
		mSceneName.Add(GameSceneId.Dress, "DressUp");
		mSceneName.Add(GameSceneId.Store, "Store");
		mSceneName.Add(GameSceneId.Photo, "Photo");
		mSceneName.Add(GameSceneId.Dance, "Dance");
		mSceneName.Add(GameSceneId.GroomDress, "GroomDress");
		mSceneName.Add(GameSceneId.PlayerChoose, "PlayerChoose");
		mSceneName.Add(GameSceneId.Wedding, "Wedding");
		
		mSceneName.Add(GameSceneId.Map, "Map");
		mSceneName.Add(GameSceneId.Instruments, "Instruments");
	}
#endregion
	
#region role datas
	
	//三围数据
	private Dictionary<RoleItemTypes, float[,]> mRoleCateGoryData;
	
	/// <summary>
	/// Treats the text as whole seconds since 1970 by appending seven zeros to make ticks: "60"
	/// becomes 600,000,000 ticks, 60 seconds after the epoch. The input must be digits only, or
	/// long.Parse throws.
	/// </summary>
	public static DateTime GetTime(string timeStamp)
	{
		DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
		long lTime = long.Parse(timeStamp + "0000000");
		TimeSpan toNow = new TimeSpan(lTime);
		return dtStart.Add(toNow);
	}
	
	/// <summary>
	/// Inverse of GetTime: whole seconds since the same 1970 base, truncated to an int.
	/// </summary>
	public static int ConvertDateTimeInt(System.DateTime time)
	{
		System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
		return (int)(time - startTime).TotalSeconds;
	}
	
	/// <summary>
	/// Each table is six "first,second" pairs separated by semicolons, parsed into a 6×2 array; in
	/// every row one of the two values is zero.
	/// </summary>
	private string mLianDaXiao = "90.00,0.00;75.00,0.00;55.00,0.00;35.00,0.00;15.00,0.00;0.00,75.00";
	private string mYanShangXia = "0.00,90.00;0.00,75.00;0.00,15.00;15.00,0.00;75.00,0.00;90.00,0.00";
	private string mYanKuanZhai = "0.00,90.00;0.00,75.00;0.00,35.00;20.00,0.00;75.00,0.00;90.00,0.00";
	private string mBiZiShangXia = "0.00,90.00;0.00,75.00;0.00,55.00;35.00,0.00;55.00,0.00;85.00,0.00";
	private string mBiZiKuanZhai = "0.00,90.00;0.00,55.00;0.00,35.00;0.00,15.00;55.00,0.00;75.00,0.00";
	private string mBiZiGaoDi = "0.00,90.00;0.00,75.00;0.00,35.00;0.00,15.00;55.00,0.00;90.00,0.00";
	private string mZuiHouBao = "0.00,90.00;0.00,75.00;0.00,55.00;0.00,35.00;0.00,15.00;75.00,0.00";
	private string mZuiKuanZhai = "0.00,90.00;0.00,75.00;0.00,55.00;15.00,0.00;35.00,0.00;80.00,0.00";
	private string mXiaBaChangDuan = "0.00,90.00;0.00,75.00;0.00,10.00;55.00,0.00;75.00,0.00;90.00,0.00";
	
	/// <summary>
	/// Parses the nine slider tables once into mRoleCateGoryData; GetRoleValue reads from them.
	/// </summary>
	private void InitRoleData()
	{
		mRoleCateGoryData = new Dictionary<RoleItemTypes, float[,]>();
		mRoleCateGoryData.Add(RoleItemTypes.LianDaXiao, GetRoleDatasFormString(mLianDaXiao));
		mRoleCateGoryData.Add(RoleItemTypes.YanShangXia, GetRoleDatasFormString(mYanShangXia));
		mRoleCateGoryData.Add(RoleItemTypes.YanKuanZhai, GetRoleDatasFormString(mYanKuanZhai));
		mRoleCateGoryData.Add(RoleItemTypes.BiZiShangXia, GetRoleDatasFormString(mBiZiShangXia));
		mRoleCateGoryData.Add(RoleItemTypes.BiZiKuanZhai, GetRoleDatasFormString(mBiZiKuanZhai));
		mRoleCateGoryData.Add(RoleItemTypes.BiZiGaoDi, GetRoleDatasFormString(mBiZiGaoDi));
		mRoleCateGoryData.Add(RoleItemTypes.ZuiHouBao, GetRoleDatasFormString(mZuiHouBao));
		mRoleCateGoryData.Add(RoleItemTypes.ZuiKuanZhai, GetRoleDatasFormString(mZuiKuanZhai));
		mRoleCateGoryData.Add(RoleItemTypes.XiaBaChangDuan, GetRoleDatasFormString(mXiaBaChangDuan));
	}
	
	/// <summary>
	/// With the default −1 it returns the stored 6×2 table itself, not a copy; with an index from 0
	/// to 5 it returns a new 1×2 copy of that row, so GetRoleValue(LianDaXiao, 1) gives {{75, 0}}.
	/// </summary>
	public float[,] GetRoleValue(RoleItemTypes pTypes, int pIndex = -1)
	{
		float[,] temp = mRoleCateGoryData[pTypes];
		
		if (pIndex != -1) 
		{
			temp = new float[1, 2];
			temp[0, 0] = mRoleCateGoryData[pTypes][pIndex, 0];
			temp[0, 1] = mRoleCateGoryData[pTypes][pIndex, 1];
		}
	
		return temp;
	}
	
	/// <summary>
	/// Splits on semicolons, then commas, into a fixed 6×2 array; the text must hold at most six
	/// pairs of two numbers each, or the indexing throws.
	/// </summary>
	private float[,] GetRoleDatasFormString(string pVal)
	{
		float[,] tempDatas = new float[6, 2];
		string[] tempPairs = pVal.Trim().Split(';');
		
		for (int i = 0; i < tempPairs.Length; i++)
		{
			string[] datas = tempPairs[i].Trim().Split(',');
			tempDatas[i, 0] = float.Parse(datas[0]);
			tempDatas[i, 1] = float.Parse(datas[1]);
		}
		
		return tempDatas;
	}
	
	/// <summary>
	/// Six selectable skin colors on the 0–255 scale, converted when read back through
	/// CurrentPlayerSkinColor.
	/// </summary>
	private Color[] mRoleSkinColors = new Color[]{
		new Color(255f, 240f, 232f),
		new Color(255f, 229f, 213f),
		new Color(250f, 202f, 205f),
		new Color(236f, 182f, 151f),
		new Color(229f, 167f, 136f),
		new Color(172f, 123f, 107f)
		
		
	};
	
	/// <summary>
	/// A valid index stores the raw color as the player's skin and returns it converted, so index 0
	/// gives about (1, 0.941, 0.910); an index outside 0 to 5 logs a warning, leaves the current
	/// color unchanged and returns Color.clear.
	/// </summary>
	public Color GetRoleSkinColor(int pIndex)
	{
		if (pIndex >= 0 && pIndex < mRoleSkinColors.Length)
		{
			CurrentPlayerSkinColor = mRoleSkinColors[pIndex];
			
			return CurrentPlayerSkinColor;
		}
		
		Debug.LogWarning("can't find color,please cheek!!!");
		return Color.clear;
	}
	
	
#endregion
	
#region spa ui
	//Prick  靠右的颗粒
	
	//初始的 点
	public float[,] mRandPimplePos;
	//是否 存在大颗粉刺
	public bool[] mIsCanEaserPimple;
	//prick 是否light
	public bool[] mIsOverPimple;
	
	//面膜痕迹点
	public float[,] mRandMaskMarkPos;
	
	public bool[] mIsOverCleanser;
	
	public bool[] mIsOverCorneum;
	
	public bool[] mIsOverMask;
	
	public bool[] mIsOverConcealer;
	
	//眼袋, 决定脸部 左眼右眼底部
	public float[,] mRandPouchMarkPos;
	
	public bool[] mIsOverPouch;
	
	//遮瑕, 决定面部左右
	public float[,]mRandconcealerMarkPos;
	
	//在此基础上乘以 底部的长度和高度 得出生成点.
	
#endregion
	
#region instruments

	private Dictionary<GameInstrumentsType, InstrumentsCategory> mInstrumentsCategorys;
	
	/// <summary>
	/// Per instrument type, the ordered list of selectable models; each model owns its material
	/// list.
	/// </summary>
	private Dictionary<GameInstrumentsType, List<GameInstrumentsModel>> mInstrumentsModels;
	
	/// <summary>
	/// Builds five instrument categories, each with four sprite names, then the model lists: six
	/// guitars, four drum kits, four amps, four keyboards and four microphones. For each type the
	/// first model and its first material become the recorded default, so the record lookups answer
	/// for every type right after Init.
	/// </summary>
	private void InitStrumentsInfos()
	{
		mInstrumentsCategorys = new Dictionary<GameInstrumentsType, InstrumentsCategory>();
		// Each category gives its icon, its selected icon and the shared btn_iconbg background
		// pair.
		mInstrumentsCategorys.Add(GameInstrumentsType.Jita, new InstrumentsCategory(new string[]
		{
			"jita",
			"jita_sel",
			"btn_iconbg",
			"btn_iconbg_xz"
		}));
		mInstrumentsCategorys.Add(GameInstrumentsType.JiaZiGu, new InstrumentsCategory(new string[]
		{
			"jiazigu",
			"jiazigu_sel",
			"btn_iconbg",
			"btn_iconbg_xz"
		}));
		mInstrumentsCategorys.Add(GameInstrumentsType.JianPan, new InstrumentsCategory(new string[]
		{
			"jianpan",
			"jianpan_sel",
			"btn_iconbg",
			"btn_iconbg_xz"
		}));
		mInstrumentsCategorys.Add(GameInstrumentsType.HuaTong, new InstrumentsCategory(new string[]
		{
			"maikefeng",
			"maikefeng_sel",
			"btn_iconbg",
			"btn_iconbg_xz"
		}));
		
		mInstrumentsCategorys.Add(GameInstrumentsType.YinXiang, new InstrumentsCategory(new string[]
		{
			"yinxiang",
			"yinxiang_sel",
			"btn_iconbg",
			"btn_iconbg_xz"
		}));
		
		// The record dictionaries are created here, so AddRecord and GetRecord calls work only
		// after InitStrumentsInfos has run.
		dicRecordInstruments = new Dictionary<GameInstrumentsType, GameInstrumentsModel>();
		dicRecordMaterials = new Dictionary<GameInstrumentsType, GameInstrumentsMaterial>();
		
		mInstrumentsModels = new Dictionary<GameInstrumentsType, List<GameInstrumentsModel>>();
		
		List<GameInstrumentsModel> arrItemInstrumentsModels = new List<GameInstrumentsModel>();
		
		GameInstrumentsModel temModel;
		
		List<GameInstrumentsMaterial> tempMaterials;
		
		// Jita  1 
		temModel = new GameInstrumentsModel("guitar/guitar_001", new string[]
		{
			"guitar_001",
			"guitar_001",
			string.Empty,
			"jita_bg"
		}, false);
		
		// Eight materials for this guitar; each gives one resource path, four sprite names with
		// the last two empty, and two flags, and only the first entry has the second flag set,
		// which holds for every material list in this method.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_001_1"
		}, 
		                                              new string[]
		                                              {
			"guitar_001_01",
			"guitar_001_01_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_001_5"
		}, 
		                                              new string[]
		                                              {
			"guitar_001_05",
             "guitar_001_05_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_001_4"
		}, 
		                                              new string[]
		                                              {
			"guitar_001_04",
			"guitar_001_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_001_6"
		}, 
		                                              new string[]
		                                              {
			"guitar_001_06",
			"guitar_001_06_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_001_2"
		}, 
		                                              new string[]
		                                              {
			"guitar_001_02",
			"guitar_001_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_001_7"
		}, 
		                                              new string[]
		                                              {
			"guitar_001_07",
			"guitar_001_07_sl",
			string.Empty,
			string.Empty
		
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_001_8"
		}, 
		                                              new string[]
		                                              {
			"guitar_001_08",
			"guitar_001_08_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_001_3"
		}, 
		                                              new string[]
		                                              {
			"guitar_001_03",
			"guitar_001_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		// The model keeps a reference to this list, so the next model must get a new list instead
		// of reusing this one.
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		//user record init 
		dicRecordInstruments.Add(GameInstrumentsType.Jita,temModel);
		// The default material is list index 0, the entry built with the second flag set.
		dicRecordMaterials.Add(GameInstrumentsType.Jita,tempMaterials[0]);

		
		//jita2 2
		temModel = new GameInstrumentsModel("guitar/guitar_006", new string[]
		{
			"guitar_006",
			"guitar_006",
			string.Empty,
			"jita_bg"
		}, false);
		
		// Second guitar; its materials are listed in a different order from their numbered names,
		// and the list order is what callers see.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_006_5"
		}, 
		                                              new string[]
		                                              {
			"guitar_006_05",
			"guitar_006_05_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_006_6"
		}, 
		                                              new string[]
		                                              {
			"guitar_006_06",
			"guitar_006_06_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_006_7"
		}, 
		                                              new string[]
		                                              {
			"guitar_006_07",
			"guitar_006_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_006_3"
		}, 
		                                              new string[]
		                                              {
			"guitar_006_03",
			"guitar_006_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_006_8"
		}, 
		                                              new string[]
		                                              {
			"guitar_006_08",
			"guitar_006_08_sl",
			string.Empty,
			string.Empty
		
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_006_2"
		}, 
		                                              new string[]
		                                              {
			"guitar_006_02",
			"guitar_006_02_sl",
			string.Empty,
			string.Empty
		
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_006_4"
		}, 
		                                              new string[]
		                                              {
			"guitar_006_04",
			"guitar_006_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_006_1"
		}, 
		                                              new string[]
		                                              {
			"guitar_006_01",
			"guitar_006_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jita3 3
		temModel = new GameInstrumentsModel("guitar/guitar_004", new string[]
		{
			"guitar_004",
			"guitar_004",
			string.Empty,
			"jita_bg"
		}, true);
		
		// Third guitar, the first in the list whose model is built with its flag true.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_004_8"
		}, 
		                                              new string[]
		                                              {
			"guitar_004_08",
			"guitar_004_08_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_004_7"
		}, 
		                                              new string[]
		                                              {
			"guitar_004_07",
			"guitar_004_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_004_1"
		}, 
		                                              new string[]
		{
			"guitar_004_01",
			"guitar_004_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_004_3"
		}, 
		                                              new string[]
		{
			"guitar_004_03",
			"guitar_004_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_004_6"
		}, 
		                                              new string[]
		{
			"guitar_004_06",
			"guitar_004_06_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_004_5"
		}, 
		                                              new string[]
		{
			"guitar_004_05",
			"guitar_004_05_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_004_2"
		}, 
		                                              new string[]
		{
			"guitar_004_02",
			"guitar_004_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_004_4"
		}, 
		                                              new string[]
		{
			"guitar_004_04",
			"guitar_004_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jita4 4
		temModel = new GameInstrumentsModel("guitar/guitar_002", new string[]
		{
			"guitar_002",
			"guitar_002",
			string.Empty,
			"jita_bg"
		}, true);
		
		// Fourth guitar, also built with its model flag true.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_002_6"
		}, 
		                                              new string[]
		                                              {
			"guitar_002_06",
			"guitar_002_06_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_002_5"
		}, 
		                                              new string[]
		                                              {
			"guitar_002_05",
			"guitar_002_05_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_002_3"
		}, 
		                                              new string[]
		{
			"guitar_002_03",
			"guitar_002_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_002_7"
		}, 
		                                              new string[]
		{
			"guitar_002_07",
			"guitar_002_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_002_4"
		}, 
		                                              new string[]
		{
			"guitar_002_04",
			"guitar_002_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_002_8"
		}, 
		                                              new string[]
		{
			"guitar_002_08",
			"guitar_002_08_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_002_1"
		}, 
		                                              new string[]
		{
			"guitar_002_01",
			"guitar_002_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_002_2"
		}, 
		                                              new string[]
		{
			"guitar_002_02",
			"guitar_002_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jita5 5
		temModel = new GameInstrumentsModel("guitar/guitar_003", new string[]
		{
			"guitar_003",
			"guitar_003",
			string.Empty,
			"jita_bg"
		}, true);
		
		// Fifth guitar, again with its model flag true.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_003_4"
		}, 
		                                              new string[]
		                                              {
			"guitar_003_04",
			"guitar_003_04_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_003_1"
		}, 
		                                              new string[]
		                                              {
			"guitar_003_01",
			"guitar_003_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_003_7"
		}, 
		                                              new string[]
		{
			"guitar_003_07",
			"guitar_003_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_003_5"
		}, 
		                                              new string[]
		{
			"guitar_003_05",
			"guitar_003_05_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_003_8"
		}, 
		                                              new string[]
		{
			"guitar_003_08",
			"guitar_003_08_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_003_2"
		}, 
		                                              new string[]
		{
			"guitar_003_02",
			"guitar_003_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_003_6"
		}, 
		                                              new string[]
		{
			"guitar_003_06",
			"guitar_003_06_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_003_3"
		}, 
		                                              new string[]
		{
			"guitar_003_03",
			"guitar_003_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jita6 6
		temModel = new GameInstrumentsModel("guitar/guitar_005", new string[]
		{
			"guitar_005",
			"guitar_005",
			string.Empty,
			"jita_bg"
		}, true);
		
		// Sixth and last guitar; the guitar list holds six models.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_005_5"
		}, 
		                                              new string[]
		                                              {
			"guitar_005_05",
			"guitar_005_05_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_005_7"
		}, 
		                                              new string[]
		                                              {
			"guitar_005_07",
			"guitar_005_07_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_005_1"
		}, 
		                                              new string[]
		{
			"guitar_005_01",
			"guitar_005_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_005_2"
		}, 
		                                              new string[]
		{
			"guitar_005_02",
			"guitar_005_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_005_8"
		}, 
		                                              new string[]
		                                              {
			"guitar_005_08",
			"guitar_005_08_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_005_6"
		}, 
		                                              new string[]
		                                              {
			"guitar_005_06",
			"guitar_005_06_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_005_3"
		}, 
		                                              new string[]
		                                              {
			"guitar_005_03",
			"guitar_005_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"guitar/Materials/guitar_005_4"
		}, 
		                                              new string[]
		                                              {
			"guitar_005_04",
			"guitar_005_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jita init
		
		mInstrumentsModels.Add(GameInstrumentsType.Jita, arrItemInstrumentsModels);
		
		//================ jiazigu
		arrItemInstrumentsModels = new List<GameInstrumentsModel>();
		//jiazigu1  1
		temModel = new GameInstrumentsModel("drums/drum_kit_01", new string[]
		{
			"drum_kit_001",
			"drum_kit_001",
			string.Empty,
			"jiazigu_bg"
		}, false);
		
		// Eight materials for the first drum kit, whose model is built with its flag false like
		// every default model in this method.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_001_3"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_001_03",
			"drum_kit_001_03_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_001_8"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_001_08",
			"drum_kit_001_08_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_001_5"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_001_05",
			"drum_kit_001_05_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_001_7"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_001_07",
			"drum_kit_001_07_sl",
			string.Empty,
			string.Empty
		
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_001_1"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_001_01",
			"drum_kit_001_01_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_001_2"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_001_02",
			"drum_kit_001_02_sl",
			string.Empty,
			string.Empty
		
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_001_4"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_001_04",
			"drum_kit_001_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_001_6"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_001_06",
			"drum_kit_001_06_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		// The first drum kit and its first material become the recorded default for drums.
		dicRecordInstruments.Add(GameInstrumentsType.JiaZiGu,temModel);
		dicRecordMaterials.Add(GameInstrumentsType.JiaZiGu,tempMaterials[0]);
		
		//jiazigu2 2
		temModel = new GameInstrumentsModel("drums/drum_kit_02", new string[]
		{
			"drum_kit_002",
			"drum_kit_002",
			string.Empty,
			"jiazigu_bg"
		}, true);
		
		// Second drum kit, built with its model flag true.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_002_5"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_002_05",
			"drum_kit_002_05_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_002_7"
		}, 
		                                              new string[]
		{
			"drum_kit_002_07",
			"drum_kit_002_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_002_1"
		}, 
		                                              new string[]
		{
			"drum_kit_002_01",
			"drum_kit_002_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
                                              {
			"drums/Materials/drum_kit_002_3"
		}, 
		                                              new string[]
		{
			"drum_kit_002_03",
			"drum_kit_002_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_002_8"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_002_08",
			"drum_kit_002_08_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_002_6"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_002_06",
			"drum_kit_002_06_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_002_2"
		}, 
		                                              new string[]
		{
			"drum_kit_002_02",
			"drum_kit_002_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_002_4"
                                              },
		                                              new string[]
		{
			"drum_kit_002_04",
			"drum_kit_002_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jiazigu3 3
		temModel = new GameInstrumentsModel("drums/drum_kit_03", new string[]
		{
			"drum_kit_003",
			"drum_kit_003",
			string.Empty,
			"jiazigu_bg"
		}, false);
		
		// Third drum kit, with its model flag false.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_003_5"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_003_05",
			"drum_kit_003_05_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_003_8"
		}, 
		                                              new string[]
		{
			"drum_kit_003_08",
			"drum_kit_003_08_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_003_2"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_003_02",
			"drum_kit_003_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_003_4"
		}, 
		                                              new string[]
		{
			"drum_kit_003_04",
			"drum_kit_003_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_003_7"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_003_07",
			"drum_kit_003_07_sl",
			string.Empty,
			string.Empty
		
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_003_6"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_003_06",
			"drum_kit_003_06_sl",
			string.Empty,
			string.Empty
		
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_003_3"
		}, 
		                                              new string[]
		{
			"drum_kit_003_03",
			"drum_kit_003_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_003_1"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_003_01",
			"drum_kit_003_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jiazigu4 4
		temModel = new GameInstrumentsModel("drums/drum_kit_04", new string[]
		{
			"drum_kit_004",
			"drum_kit_004",
			string.Empty,
			"jiazigu_bg"
		}, true);
		
		// Fourth and last drum kit; the drum list holds four models.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_004_8"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_004_08",
			"drum_kit_004_08_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_004_7"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_004_07",
			"drum_kit_004_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_004_2"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_004_02",
			"drum_kit_004_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_004_4"
		}, 
		                                              new string[]
		{
			"drum_kit_004_04",
			"drum_kit_004_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_004_5"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_004_05",
			"drum_kit_004_05_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_004_6"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_004_06",
			"drum_kit_004_06_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_004_1"
		}, 
		                                              new string[]
		                                              {
			"drum_kit_004_01",
			"drum_kit_004_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"drums/Materials/drum_kit_004_3"
		}, 
		                                              new string[]
		{
			"drum_kit_004_03",
			"drum_kit_004_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jiazigu init
		
		mInstrumentsModels.Add(GameInstrumentsType.JiaZiGu, arrItemInstrumentsModels);

		//yinxiang===============================================
		arrItemInstrumentsModels = new List<GameInstrumentsModel>();
		//yinxiang 1
		temModel = new GameInstrumentsModel("amp/amp_003", new string[]
		{
			"amp_003",
			"amp_003",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, false);
		
		// Eight materials for the first amp, which becomes the default amp.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_003_1"
		}, 
		                                              new string[]
		                                              {
			"amp_003_01",
			"amp_003_01_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_003_5"
		}, 
		                                              new string[]
		                                              {
			"amp_003_05",
			"amp_003_05_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_003_2"
		}, 
		                                              new string[]
		                                              {
			"amp_003_02",
			"amp_003_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_003_4"
		}, 
		                                              new string[]
		{
			"amp_003_04",
			"amp_003_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_003_6"
		}, 
		                                              new string[]
		{
			"amp_003_06",
			"amp_003_06_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_003_7"
		}, 
		                                              new string[]
		{
			"amp_003_07",
			"amp_003_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_003_8"
		}, 
		                                              new string[]
		{
			"amp_003_08",
			"amp_003_08_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_003_3"
		}, 
		                                              new string[]
		{
			"amp_003_03",
			"amp_003_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		// The amp default record points at this first amp and its first material.
		dicRecordInstruments.Add(GameInstrumentsType.YinXiang,temModel);
		dicRecordMaterials.Add(GameInstrumentsType.YinXiang,tempMaterials[0]);
		
		//yinxiang 2
		temModel = new GameInstrumentsModel("amp/amp_004", new string[]
		{
			"amp_004",
			"amp_004",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, false);
		
		// Second amp, with its model flag false like the first.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_004_3"
		}, 
		                                              new string[]
		                                              {
			"amp_004_03",
			"amp_004_03_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_004_7"
		}, 
		                                              new string[]
		                                              {
			"amp_004_07",
			"amp_004_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_004_4"
		}, 
		                                              new string[]
		                                              {
			"amp_004_04",
			"amp_004_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_004_6"
		}, 
		                                              new string[]
		{
			"amp_004_06",
			"amp_004_06_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_004_8"
		}, 
		                                              new string[]
		{
			"amp_004_08",
			"amp_004_08_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_004_5"
		}, 
		                                              new string[]
		                                              {
			"amp_004_05",
			"amp_004_05_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_004_1"
		}, 
		                                              new string[]
		{
			"amp_004_01",
			"amp_004_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_004_2"
		}, 
		                                              new string[]
		{
			"amp_004_02",
			"amp_004_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//yinxiang 3
		temModel = new GameInstrumentsModel("amp/amp_002", new string[]
		{
			"amp_002",
			"amp_002",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, true);
		
		// Third amp, with its model flag true.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_002_5"
		}, 
		                                              new string[]
		                                              {
			"amp_002_05",
			"amp_002_05_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_002_7"
		}, 
		                                              new string[]
		                                              {
			"amp_002_07",
			"amp_002_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_002_4"
		}, 
		                                              new string[]
		                                              {
			"amp_002_04",
			"amp_002_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_002_2"
		}, 
		                                              new string[]
		{
			"amp_002_02",
			"amp_002_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_002_8"
		}, 
		                                              new string[]
		                                              {
			"amp_002_08",
			"amp_002_08_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_002_6"
		}, 
		                                              new string[]
		{
			"amp_002_06",
			"amp_002_06_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_002_3"
		}, 
		                                              new string[]
		{
			"amp_002_03",
			"amp_002_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_002_1"
		}, 
		                                              new string[]
		                                              {
			"amp_002_01",
			"amp_002_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//yinxiang 4
		temModel = new GameInstrumentsModel("amp/amp_001", new string[]
		{
			"amp_001",
			"amp_001",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, true);
		
		// Fourth and last amp; the amp list holds four models.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_001_1"
		}, 
		                                              new string[]
		                                              {
			"amp_001_01",
			"amp_001_01_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_001_4"
		}, 
		                                              new string[]
		                                              {
			"amp_001_04",
			"amp_001_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_001_3"
		}, 
		                                              new string[]
		                                              {
			"amp_001_03",
			"amp_001_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_001_5"
		}, 
		                                              new string[]
		                                              {
			"amp_001_05",
			"amp_001_05_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_001_6"
		}, 
		                                              new string[]
		{
			"amp_001_06",
			"amp_001_06_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_001_8"
		}, 
		                                              new string[]
		                                              {
			"amp_001_08",
			"amp_001_08_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_001_7"
		}, 
		                                              new string[]
		                                              {
			"amp_001_07",
			"amp_001_07_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"amp/Materials/amp_001_2"
		}, 
		                                              new string[]
		{
			"amp_001_02",
			"amp_001_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//yinxiang init
		
		mInstrumentsModels.Add(GameInstrumentsType.YinXiang, arrItemInstrumentsModels);
		
		//jianpan ==========================================

		arrItemInstrumentsModels = new List<GameInstrumentsModel>();
		//jianpan 1
		temModel = new GameInstrumentsModel("keyboarder/keyboarder_001", new string[]
		{
			"keyboard_001",
			"keyboard_001",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, false);
		
		// Keyboards have four materials each instead of eight.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_001_1"
		}, 
		                                              new string[]
		                                              {
			"keyboard_001_01",
			"keyboard_001_01_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_001_4"
		}, 
		                                              new string[]
		                                              {
			"keyboard_001_04",
			"keyboard_001_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_001_2"
		}, 
		                                              new string[]
		{
			"keyboard_001_02",
			"keyboard_001_02_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_001_3"
		}, 
		                                              new string[]
		{
			"keyboard_001_03",
			"keyboard_001_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//record init
		dicRecordInstruments.Add(GameInstrumentsType.JianPan,temModel);
		// The first keyboard and its first material become the recorded default for keyboards.
		dicRecordMaterials.Add(GameInstrumentsType.JianPan,tempMaterials[0]);
		
		//jianpan 2
		temModel = new GameInstrumentsModel("keyboarder/keyboarder_002", new string[]
		{
			"keyboard_002",
			"keyboard_002",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, true);
		
		// Second keyboard, with its model flag true.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_002_2"
		}, 
		                                              new string[]
		                                              {
			"keyboard_002_02",
			"keyboard_002_02_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_002_1"
		}, 
		                                              new string[]
		                                              {
			"keyboard_002_01",
			"keyboard_002_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_002_4"
		}, 
		                                              new string[]
		{
			"keyboard_002_04",
			"keyboard_002_04_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_002_3"
		}, 
		                                              new string[]
		{
			"keyboard_002_03",
			"keyboard_002_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jianpan 3
		temModel = new GameInstrumentsModel("keyboarder/keyboarder_003", new string[]
		{
			"keyboard_003",
			"keyboard_003",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, false);
		
		// Third keyboard, with its model flag false.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_003_4"
		}, 
		                                              new string[]
		                                              {
			"keyboard_003_04",
			"keyboard_003_04_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_003_2"
		}, 
		                                              new string[]
		                                              {
			"keyboard_003_02",
			"keyboard_003_02_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_003_1"
		}, 
		                                              new string[]
		                                              {
			"keyboard_003_01",
			"keyboard_003_01_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_003_3"
		}, 
		                                              new string[]
		{
			"keyboard_003_03",
			"keyboard_003_03_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jianpan 4
		temModel = new GameInstrumentsModel("keyboarder/keyboarder_004", new string[]
		{
			"keyboard_004",
			"keyboard_004",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, true);
		
		// Fourth and last keyboard; the keyboard list holds four models.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_004_3"
		}, 
		                                              new string[]
		                                              {
			"keyboard_004_03",
			"keyboard_004_03_sl",
			string.Empty,
			string.Empty
		}, false, true));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_004_1"
		}, 
		                                              new string[]
		                                              {
			"keyboard_004_01",
			"keyboard_004_01_sl",
			string.Empty,
			string.Empty
		}, true, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_004_2"
		}, 
		                                              new string[]
		{
			"keyboard_004_02",
			"keyboard_004_02_sl",
			string.Empty,
			string.Empty
		}, false, false));
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"keyboarder/Materials/keyboarder_004_4"
		}, 
		                                              new string[]
		                                              {
			"keyboard_004_04",
			"keyboard_004_04_sl",
			string.Empty,
			string.Empty
		}, true, false));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//jianpan init
		
		mInstrumentsModels.Add(GameInstrumentsType.JianPan, arrItemInstrumentsModels);
		
		//maikefeng ============================================
		arrItemInstrumentsModels = new List<GameInstrumentsModel>();
		//maikefeng 1
		temModel = new GameInstrumentsModel("microphone/microphone_002", new string[]
		{
			"microphone_002",
			"microphone_002",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, false);
		
		// Each microphone has one material, which is also its first, so it carries the second flag
		// set.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"microphone/Materials/microphone_002_1"
		}, 
		                                              new string[]
		                                              {
			"microphone_002_01",
			"microphone_002_01_sl",
			string.Empty,
			string.Empty
		}, false, true));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//record init
		dicRecordInstruments.Add(GameInstrumentsType.HuaTong,temModel);
		// The first microphone and its only material become the recorded default for microphones.
		dicRecordMaterials.Add(GameInstrumentsType.HuaTong,tempMaterials[0]);
		
		//maikefeng 2
		temModel = new GameInstrumentsModel("microphone/microphone_001", new string[]
		{
			"microphone_001",
			"microphone_001",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, true);
		
		// Second microphone, with its model flag true.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"microphone/Materials/microphone_001_1"
		}, 
		                                              new string[]
		                                              {
			"microphone_001_01",
			"microphone_001_01_sl",
			string.Empty,
			string.Empty
		}, false, true));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//maikefeng 3
		temModel = new GameInstrumentsModel("microphone/microphone_004", new string[]
		{
			"microphone_004",
			"microphone_004",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, false);
		
		// Third microphone, with its model flag false.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"microphone/Materials/microphone_004_1"
		}, 
		                                              new string[]
		                                              {
			"microphone_004_01",
			"microphone_004_01_sl",
			string.Empty,
			string.Empty
		}, false, true));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//maikefeng 4
		temModel = new GameInstrumentsModel("microphone/microphone_003", new string[]
		{
			"microphone_003",
			"microphone_003",
			string.Empty,
			"yinxiang_maikefeng_jianpan_bg"
		}, true);
		
		// Fourth and last microphone; the microphone list holds four models.
		tempMaterials = new List<GameInstrumentsMaterial>();
		tempMaterials.Add(new GameInstrumentsMaterial(new string[]
		{
			"microphone/Materials/microphone_003_1"
		}, 
		                                              new string[]
		                                              {
			"microphone_003_01",
			"microphone_003_01_sl",
			string.Empty,
			string.Empty
		}, false, true));
		
		temModel.instrumentMats = tempMaterials;
		arrItemInstrumentsModels.Add(temModel);
		
		//maikefeng init
		
		mInstrumentsModels.Add(GameInstrumentsType.HuaTong, arrItemInstrumentsModels);

	}
	
	/// <summary>
	/// Returns the live category dictionary built in InitStrumentsInfos.
	/// </summary>
	public Dictionary<GameInstrumentsType, InstrumentsCategory> InstrumentsCategorys
	{
		get{
			return mInstrumentsCategorys;
		}
	}
	
	/// <summary>
	/// Returns the live model lists; edits by a caller change the shared table.
	/// </summary>
	public Dictionary<GameInstrumentsType, List<GameInstrumentsModel>> InstrumentsModels
	{
		get{
			return mInstrumentsModels;
		}
	}
	
	private Dictionary<GameInstrumentsType,GameInstrumentsMaterial> dicRecordMaterials;
	
	private Dictionary<GameInstrumentsType,GameInstrumentsModel> dicRecordInstruments;
	
	/// <summary>
	/// Replaces any recorded model for the type, so the last call wins; the record is in memory
	/// only and is not saved.
	/// </summary>
	public  void AddRecordInstruments(GameInstrumentsType pTargetType,GameInstrumentsModel pTargetModel)
	{
		if(dicRecordInstruments.ContainsKey(pTargetType))
		{
			dicRecordInstruments.Remove(pTargetType);
		}
		
		dicRecordInstruments.Add(pTargetType,pTargetModel);
    }
	
	/// <summary>
	/// Returns null only for a type with no record; after Init every one of the five types has a
	/// default.
	/// </summary>
	public GameInstrumentsModel GetRecordInstrument(GameInstrumentsType pTargetType)
	{
		GameInstrumentsModel tGm;
		
		if(dicRecordInstruments.TryGetValue(pTargetType,out tGm))
		{
			return tGm;
        }
	
		return null;
    }
	
	
	/// <summary>
	/// Replaces any recorded material for the type; like the model record it is not saved.
	/// </summary>
	public  void AddRecordMaterial(GameInstrumentsType pTargetType,GameInstrumentsMaterial pTargetMaterial)
	{
		if(dicRecordMaterials.ContainsKey(pTargetType))
		{
			dicRecordMaterials.Remove(pTargetType);
		}
		
		dicRecordMaterials.Add(pTargetType,pTargetMaterial);
	}
	
	/// <summary>
	/// Returns null only for a type with no recorded material.
	/// </summary>
	public GameInstrumentsMaterial GetRecordMaterial(GameInstrumentsType pTargetType)
	{
		GameInstrumentsMaterial tGm;
		
		if(dicRecordMaterials.TryGetValue(pTargetType,out tGm))
		{
			return tGm;
        }
		
		return null;
	}
	

#endregion
}
