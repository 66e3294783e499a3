/*
 * Runs the concert rhythm-game scene. It loads the concert level, builds a four-member band around
 * the player's dressed character and adds the instrument props. It then plays a camera entrance,
 * lets the player pick guitar or drums, shows an optional tutorial and the difficulty, counts
 * down, and hands the note chart to GuitarGamePlay. Hit results come back through the static
 * GuitarGamePlay.sendScore and SongFinish events into ScoreAdd and PlayFinished, which drive
 * combo, fever and failure, then the win or fail ending, the score panel and the return to the Map
 * scene. Most coroutines poll mPlayStatus, holding while it is Pause. The phase flags
 * (isPlayingEntrace, isPlayingCountDown, isPlayingConcert, IsAnimationEnd, isFailedAnimationEnd)
 * tell the pause and continue buttons which animation to freeze or restart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using TallenorCommon;
using TallenorCommon.DressOrganization;
using TallenorCommon.SceneManagement;
using TallenorCommon.GlobalCommon;

/// <summary>
/// Scene controller derived from GameSceneManagerBase; fields it uses but does not declare, such as
/// mCharacterTrans, mCharacterRootTrans, mMainCamera, mUiRootTrans and mStoreController, are
/// inherited.
/// </summary>
public class GameConcertSceneManger : GameSceneManagerBase {
	/// <summary>
	/// Panel prefabs for the difficulty, instrument choice, pause and score screens;
	/// ShowDiffcultLevelPopup instantiates the first and ShowPanelPopup the others, under the
	/// screen root.
	/// </summary>
	public GameObject DanceDiffcultPerfab;
	public GameObject DanceChooseInstrumentPerfab;
	public GameObject DancePausePerfab;
	public GameObject DanceScorePanelPerfab;
	/// <summary>
	/// Prefab for the hit-rating sprite that CreateDanceComments spawns on every scored note.
	/// </summary>
	public GameObject mDanceCommentsPerfab;
	/// <summary>
	/// Shared body prefab used for both the Singer and the Drum band members, which CreateCharate
	/// then dresses with random outfits.
	/// </summary>
	public GameObject dancerPrefab;
	/// <summary>
	/// Keyboard-player prefab; unlike the other members it is not dressed or given a random face.
	/// </summary>
	public GameObject keyPerfab;
	/// <summary>
	/// Drum-stick prefab whose skinned meshes CreateInstrument rebinds to the Drum member's bones.
	/// </summary>
	public GameObject DrumStickPerfab;
	public GameObject InstrumentsPerfab;
	/// <summary>
	/// Tutorial prefab, shown once per install while mData.isFirstShowDanceTutorial is true.
	/// </summary>
	public GameObject DanceTutorialPerfab;
	public GameObject TryAgainPerfab;
	
	/// <summary>
	/// Shared game data singleton, captured in Init; it supplies instrument records, band level,
	/// unlock state and receives the concert results.
	/// </summary>
	private GameData mData;
	/// <summary>
	/// Also used by ProcessScenePress and ProcessSceneUp to pick the lane under a finger;
	/// PlayFailEndAnimation and PlayInstrumentsEndAnimation disable it for the endings and RePlay
	/// enables it again.
	/// </summary>
	private Camera DanceCamera; // 舞台上的摄像机
	/// <summary>
	/// Level loaded by Init when the scene starts; CleanContent later loads the level named Empty
	/// in its place.
	/// </summary>
	public string DanceLevelName = "Dance";
	// 舞台上的舞者
	GameObject Singer;
	/// <summary>
	/// Band members. Guitar is not a new instance but the player's own character (mCharacterTrans),
	/// so the cleanup code destroys only the spawned Singer, Drum and Key.
	/// </summary>
	GameObject Drum;
	GameObject Key;
	GameObject Guitar;
	GameObject Instruments;
	
	// 舞台场景对象
	GameObject mDanceSceneRoot;
	// 吉他场景root
	GameObject GuitarGameObject;
	// Panel选择难度对象
	GameObject mDanceDiffcultObj;
	// Panel选择乐器对象
	GameObject mDanceChooseInstrumentObj;
	// 舞台暂停对象
	GameObject mDancePauseObj;
	// 舞台完成对象
	GameObject mDanceScorePanelObj;
	// combo panel
	GameObject mCenterUIPanelObj;
	// 开场摄像机 动画目标值
	Transform animationCameraEntranceTrans;
	
	// 舞台场景Root
	GameObject m3DSceneRoot;
	// 舞台特效对象
	GameObject FirePariticlesObj;
	// 舞台内教学
	GameObject mDanceTutorial;
	// try Again Panel
	GameObject mTryAgainGameObject;
	// 摄像机旧位置
	Vector3 mMainCameraOldPosition = Vector3.zero;
	/// <summary>
	/// InitUI captures both old-camera fields before moving the main camera, and CleanUI writes
	/// both back.
	/// </summary>
	Vector3 mMainCameraOldRotation = Vector3.zero;
	// 舞台元素NPC位置
	Vector3 SingerPostion = new Vector3 (0.189f, 0.001f, 1.291f);
	/// <summary>
	/// Local positions for the band members: Singer and Drum are added under m3DSceneRoot, while
	/// GuitarPostion is applied to the player's character.
	/// </summary>
	Vector3 DrumPostion = new Vector3 (0.967f, 0.13f, 0.06f);
	Vector3 GuitarPostion = new Vector3 (-0.34f, 0f, 1.2f);
	Vector3 KeyPostion = new Vector3 (-0.95f, 0.13f, 0.057f);
	
	/// <summary>
	/// Current phase of the scene; set through ChangePlayStatus, or directly when continue restores
	/// a phase without reopening its panel.
	/// </summary>
	private PlayStatus mPlayStatus;
	/// <summary>
	/// Set by the instrument choice buttons; Drums makes ChangeCharaterBand swap the player's
	/// outfit onto the drummer and selects the drum chart and camera endings.
	/// </summary>
	private DanceType mDanceType;
	/// <summary>
	/// Cleared on any miss or unpressed note and reset to true by ResetGameStateValues and RePlay.
	/// </summary>
	private bool AllCombo = true;
	/// <summary>
	/// Raw sum of positive hit values from ScoreAdd; the label and CalculateScore multiply it by
	/// Multiplier, so 37 points show as 370.
	/// </summary>
	private float Score;
	private int ComboCount;
	/// <summary>
	/// Misses since the last positive hit; reaching 10 starts the failure sequence, so only an
	/// unbroken run of 10 misses or unpressed notes fails the song.
	/// </summary>
	private int MissCount;
	private UILabel mScoreLabel;
	private UILabel mComboLabel;
	private GameObject mScoreGameObject;
	private GameObject mComboGameObject;
	// 侧边背景地板
	Material mDanceFloorMaterial;
	
	// 舞台分数
	private int mSpaHighScore = 180;
	private int mMakeupHighScore = 180;
	private int mDressupHighScore = 180;
	private int mDanceHighScore = 460;
	
	// 评论台词数组
	ArrayList CommentsList = new ArrayList ();
	
	/// <summary>
	/// Phase flags read by the pause and continue handlers: entrance camera running, countdown
	/// before notes start, and concert camera running.
	/// </summary>
	private bool isPlayingEntrace;
	private bool isPlayingCountDown;
	private bool isPlayingConcert;
	
	/// <summary>
	/// Shared dress controller, captured in Init and used to dress the player and spawn random
	/// outfits for the band.
	/// </summary>
	private TallenorDressController mDressController;
	private GameScreenshotCapture mGameScreenshotCapture;
	/// <summary>
	/// Resources path of the screenshot capture prefab that DisplayWinPanel instantiates after a
	/// good result.
	/// </summary>
	public string screenshotCaptureObjectPrefabName = "common_screenshot_capture";
	
	/// <summary>
	/// True from StartFever until StopFever; while true, hits no longer add to FeverCombo.
	/// FeverCombo counts qualifying hits toward the 20 that start a fever.
	/// </summary>
	bool isFeverTiming = false;
	int FeverCombo = 0;
	GameObject FeverGameObject;
	
	// 乐队难度
	BandLevel mBandLevel;
	/// <summary>
	/// Chart difficulty derived from mData.bandLevel in ShowDiffcultLevelPopup and passed to
	/// GuitarGamePlay.StartPlaying and CalculateScore.
	/// </summary>
	RockType mRockType;
	
	/// <summary>
	/// Set only by RePlay and never cleared, so a second failure in the same visit skips the Try
	/// Again panel.
	/// </summary>
	private bool IsReplay = false;	// 是否重试（重试则不是结束动画）
	// 难度区间
	int[] EasyScore = new int[]{100,200,300,400};
	int[] NormalScore = new int[]{400,550,700,800};
	int[] HardScore = new int[]{800,1000,1200,1400};

	/// <summary>
	/// Written to mData by CleanContent; it becomes true only when a finished song reaches star
	/// level 2 or more.
	/// </summary>
	bool mDanceResult = false;
	/// <summary>
	/// IsAnimationEnd covers the win ending and isFailedAnimationEnd the fail ending;
	/// PlayingCameraEndAnimation or PlayFailEndAnimation clears them, which releases
	/// DisplayWinPanel and DisplayFailPanel.
	/// </summary>
	bool IsAnimationEnd = false;
	bool isFailedAnimationEnd = false;
	/// <summary>
	/// Final results filled by CalculateScore: the multiplied per-scene scores, the total shown on
	/// the panel and the 1-to-5 star level.
	/// </summary>
	int mTotalScore;
	int mDanceScore;
	int mDressScore;
	int mMakeupScore;
	int mSpaScore;
	int mScoreLevel;

	/// <summary>
	/// Buttons cached when their panels are wired, so ProcessBackEvent can route the hardware back
	/// key through ProcessButtonClick.
	/// </summary>
	private IGameUIButtonIdentifier mPauseButton;
	private IGameUIButtonIdentifier mContinueButton;
	private IGameUIButtonIdentifier mHomeButton;
	private IGameUIButtonIdentifier mDanceChooseGuitarButton;
	private IGameUIButtonIdentifier mDanceStartDiffButton;
	private IGameUIButtonIdentifier mTutorialButton;
	
	/// <summary>
	/// Replaced in InitUI by the scene's spectrumMeter component; PlayAnimFlowAudio and
	/// StartPlayingDance point its audioSource at whichever source is playing the music.
	/// </summary>
	spectrumMeter mSpectrumMeter = new spectrumMeter ();

	// 动作
	string SingerCurrentAnimationName = string.Empty;
	string GuitarCurrentAnimationName = string.Empty;
	string DrumCurrentAnimationName = string.Empty;
	string KeyCurrentAnimationName = string.Empty;
	// 
	ArrayList InstrumentObjs = new ArrayList();
	
	/// <summary>
	/// isSceenShotting is true while the capture prefab is active, letting the back key reach it;
	/// isLose stops the failure sequence from starting twice.
	/// </summary>
	private bool isSceenShotting;
	private bool isLose;
	/// <summary>
	/// Scale applied to every displayed score, every scene score and every threshold in
	/// CalculateScore.
	/// </summary>
	int Multiplier = 10;
	
	/// <summary>
	/// Camera pose saved by DisplayWinPanel before it moves the camera for the screenshot.
	/// </summary>
	private Vector3 screenshotCameraPos = Vector3.zero;
	private Vector3 screenshotCameraEul = Vector3.zero;
	
	/// <summary>
	/// Phases of the scene; ChangePlayStatus opens the matching panel or starts the matching
	/// coroutine for most of them.
	/// </summary>
	private enum PlayStatus {
		None = 0,			// 全屏空白
		Pause,				// 暂停
		ShowDiffcultyLevel,	// 选择难度面板
		ShowChooseInstrumentPanel,// 选择乐器面板
		Dance,				// 舞台动画
		ShowScorePanle,		// 难度总结界面
		ShowEntrance,		// 开场动画
		ShowTutorial,		// 初次进入教学
		ShowTryAgain,		// 舞台失败
	}
	
	/// <summary>
	/// Silences the main controller's audio source while the concert plays its own music (CleanUI
	/// turns it back on), then loads the concert level.
	/// </summary>
	protected override void Init() {
		base.Init();
		mGameMainController.GetComponent<AudioSource>().enabled = false;
		mData = GameData.SharedData;
		mDressController = TallenorDressController.SharedController;
		Application.LoadLevel(DanceLevelName);
	}
	
	protected override void InitSceneElementTypes() {
		base.InitSceneElementTypes();
		mOwnedSceneElementTypes |= SceneElementType.UI | SceneElementType.Content;
	}
		
	protected override void Clean() {
		Debug.Log("clean");
		base.Clean();
	}

	/// <summary>
	/// Wires the scene UI and scene objects by name; the objects must exist in the loaded level,
	/// since each Find result is used without a check.
	/// </summary>
	protected override void InitUI() {
		base.InitUI();
		
		// Each sprite button reports to the shared click and press handlers; only the pause button
		// is kept, for the back key.
		GameUISpriteIDButton[] buttons = mUiRootTrans.GetComponentsInChildren<GameUISpriteIDButton>();
		foreach(GameUISpriteIDButton button in buttons) {
			button.onWidgetClicked += OnSpriteButtonClicked;
			button.onWidgetPressed += OnSpriteButtonPressed;
			GameButtonId tButtonId = button.buttonId;
			switch (tButtonId) {
			case GameButtonId.Dance_Pause :
				mPauseButton = button;
				break;
			}
		}
		
		// Combo && Score
		mComboLabel = GameObject.Find("Label_Combo").GetComponent<UILabel>();
		mScoreLabel = GameObject.Find("Label_Score").GetComponent<UILabel>();
		mComboGameObject = GameObject.Find("Sprite_Combo");
		mScoreGameObject = GameObject.Find("Sprite_Score");
		// Score and combo sprites stay hidden until InitDance shows the score and the third
		// straight hit shows the combo.
		mComboGameObject.SetActive(false);
		mScoreGameObject.SetActive(false);
		// 摄像机
		DanceCamera = GameObject.FindWithTag("DanceCamera").GetComponent<Camera>();
		// 舞台场景Root
		mDanceSceneRoot = GameObject.Find("Root-Dance");
		// Lowers the stage root to y = -1; InitDance raises it back to 0 in 0.02 steps, which
		// takes 50 frames.
		mDanceSceneRoot.transform.localPosition = new Vector3(mDanceSceneRoot.transform.localPosition.x,-1f,0);
		// 添加吹入消息
		GuitarGamePlay.sendScore += ScoreAdd;
		GuitarGamePlay.SongFinish += PlayFinished;
		// 保存用户位置
		mMainCameraOldPosition = mMainController.SceneMainCamera.transform.localPosition;
		mMainCameraOldRotation = mMainController.SceneMainCamera.transform.localEulerAngles;
		mMainController.SceneMainCamera.transform.localPosition = new Vector3(0, 1, 36.20083f);
		mMainController.SceneMainCamera.transform.localEulerAngles = new Vector3(1.1f, 179.8f, 0);
		GuitarGameObject = GameObject.Find("Guitar");
		mCenterUIPanelObj = GameObject.Find("Center_Panel");
		mDanceFloorMaterial = GameObject.Find("jt_floor_under_01").GetComponent<Renderer>().material;
		// 3D 场景 root
		m3DSceneRoot = GameObject.Find("Root_Concert");
		FeverGameObject = GameObject.Find("Fever");
		mSpectrumMeter = GameObject.Find("spectrumMeter").GetComponent<spectrumMeter>();
		// Store events unlock the drums button after a purchase; CleanUI removes this handler.
		mStoreController.onStoreEvent += OnMiniStoreFinished;	
		// Starts the setup chain: band creation, then StartDanceFlow, then the entrance.
		StartCoroutine(CreateCharate());
	}
	
	/// <summary>
	/// Undoes scene changes in reverse of InitUI. With drums chosen, a second ChangeCharaterBand
	/// swaps the outfits back, returning the player's meshes to the player's own rig.
	/// </summary>
	protected override void CleanUI () {
		if (mDanceType == DanceType.Drums) {
			ChangeCharaterBand();
		}
		if (mDressController != null) {
			mDressController.StopCharacterIdleAnimation(true);
		}
		if (mCharacterTrans != null) {
			mCharacterTrans.gameObject.SetActive(false);
			mCharacterTrans.localEulerAngles = Vector3.zero;
		}
		mDanceSceneRoot = null;
		DanceCamera = null;
		// Restores the main audio source that Init disabled.
		mGameMainController.GetComponent<AudioSource>().enabled = true;
		GuitarGamePlay.sendScore -= ScoreAdd;
		GuitarGamePlay.SongFinish -= PlayFinished;
		// Clears the chart and resets the camera and references so the scene objects can be
		// released.
		GuitarGameObject.GetComponent<GuitarGamePlay>().ClearData();
		GuitarGameObject = null;
		mMainController.SceneMainCamera.transform.localPosition = mMainCameraOldPosition;
		mMainController.SceneMainCamera.transform.localEulerAngles = mMainCameraOldRotation;
		mCenterUIPanelObj = null;
		animationCameraEntranceTrans = null;
		FeverGameObject = null;
		m3DSceneRoot = null;
		mDanceFloorMaterial = null;
		mComboLabel = null;
		mScoreLabel = null;
		mComboGameObject = null;
		mSpectrumMeter = null;
		mStoreController.onStoreEvent -= OnMiniStoreFinished;
		FirePariticlesObj = null;
		base.CleanUI();
	}
	
	protected override void InitContent () {
		base.InitContent();
	}
	
	/// <summary>
	/// Records the visit: it spends one invitation, stores the win flag and marks the return from
	/// the concert.
	/// </summary>
	protected override void CleanContent () {
		mData.InvitationAddRemainingTimes(-1);
		mData.DanceSceneResult(mDanceResult);
		mData.IsFirstBackFromDance = true;
		
		// Removes the audio sources PlayAnimFlowAudio added, so the shared character does not keep
		// them into other scenes.
		if (mCharacterRootTrans.GetComponent<AudioSource>() != null) {
			Destroy(mCharacterRootTrans.GetComponent<AudioSource>());
		}
		if (mCharacterTrans.GetComponent<AudioSource>() != null) {
			Destroy(mCharacterTrans.GetComponent<AudioSource>());
		}
		
		if (mCharacterRootTrans) {
			mCharacterRootTrans.localPosition = Vector3.zero;
		}
		
		if (mCharacterRootTrans != null) {
			mCharacterRootTrans.gameObject.SetActive(false);
		}
		if (mCharacterTrans != null) {
			mCharacterTrans.gameObject.SetActive(false);
		}
		// Destroys the spawned band copies after the dress controller releases them. Drum and
		// Guitar are compared with mCharacterTrans so the player's own character is never
		// destroyed.
		if (Singer != null) {
			if (TallenorDressController.SharedController != null) {
				TallenorDressController.SharedController.CleanDressCharacter(Singer.transform);
			}
			Destroy(Singer);
		}
		if (Drum != null && Drum != mCharacterTrans.gameObject) {
			if (TallenorDressController.SharedController != null) {
				TallenorDressController.SharedController.CleanDressCharacter(Drum.transform);
			}
			Destroy(Drum);
		}
		if (Guitar != null && Guitar != mCharacterTrans.gameObject) {
			if (TallenorDressController.SharedController != null) {
				TallenorDressController.SharedController.CleanDressCharacter(Guitar.transform);
			}
			Destroy(Guitar);
		}
		if (Key != null) {
			if (TallenorDressController.SharedController != null) {
				TallenorDressController.SharedController.CleanDressCharacter(Key.transform);
			}
			Destroy(Key);
		}
		Guitar = null;
		Singer = null;
		Drum = null;
		Key = null;
		foreach (GameObject tGameObject in InstrumentObjs) {
			UnityEngine.Object.Destroy(tGameObject);
		}
		InstrumentObjs.Clear();
		base.CleanContent();
		// Replaces the concert level after the base cleanup has run.
		Application.LoadLevel("Empty");
	}
	
	protected override void PlayEnd() {
		base.PlayEnd();
	}
	
	/// <summary>
	/// Maps the back key to the button for the current phase: pause during play or entrance,
	/// continue while paused, home on failure, and the first choice on other panels. It returns
	/// false even when it simulated a click.
	/// </summary>
	public override bool ProcessBackEvent() {
		if(base.ProcessBackEvent()) {
			return true;
		}
		switch(mPlayStatus) {
		case PlayStatus.Dance:
		case PlayStatus.ShowEntrance:
			ProcessButtonClick(mPauseButton);
			break;
		case PlayStatus.Pause:
			ProcessButtonClick(mContinueButton);
			break;
		case PlayStatus.ShowTryAgain:
			ProcessButtonClick(mHomeButton);
			break;
		case PlayStatus.ShowChooseInstrumentPanel:
			ProcessButtonClick(mDanceChooseGuitarButton);
			break;
		case PlayStatus.ShowDiffcultyLevel:
			ProcessButtonClick(mDanceStartDiffButton);
			break;
		case PlayStatus.ShowTutorial:
			ProcessButtonClick(mTutorialButton);
			break;
		case PlayStatus.ShowScorePanle:
			// On the score screen the back key only matters while a screenshot capture is active.
			if(isSceenShotting) {
				mGameScreenshotCapture.ProcessBackEvent();
			}
			break;
		}
		return false;
	}
	
	// 创建角色信息
	IEnumerator CreateCharate() {
		PSDKAnimationScene("Dance_Scene_Started");
		mCharacterRootTrans.gameObject.SetActive(true);
		// Turns off auto-yaw and the idle player, so the character animations started here are the
		// only ones playing.
		mCharacterRootTrans.GetComponent<WindowAutoYaw>().enabled = false;
		mCharacterTrans.GetComponent<TallenorRoleIdleAnimationPlayer>().enabled = false;
		mCharacterTrans.gameObject.SetActive(true);
		mCharacterTrans.localPosition = GuitarPostion; 
		
		// Applies the player's current style items before the player is registered as the dress
		// target.
		mDressController.UpdateStyleItems(false, false, true);
		mDressController.SetDressCharacter(mCharacterTrans, mData.CharacterRootBoneName);
		Guitar = mCharacterTrans.gameObject;
		
		while (!mDressController.AllWillAddedStyleItemsIsReady) {
			yield return new WaitForEndOfFrame();
		}
		// 歌手
		Singer = TallenorGlobalDefs.AddChild(m3DSceneRoot, dancerPrefab);
		Singer.transform.localPosition = SingerPostion;
		Singer.name = "Singer";
        mDressController.SetDressCharacter(Singer.transform, mData.CharacterRootBoneName);
        // Gives the new member random clothes; the wait below holds until they are loaded before
        // UpdateStyleItems applies them.
        mDressController.PrepareRandomStyleItems(false);
        while(!mDressController.AllWillAddedStyleItemsIsReady) {
        	yield return new WaitForEndOfFrame();
        }
        mDressController.UpdateStyleItems(false, false, true);
		// The face comes from a stored player type other than the current one, so a band member
		// never shares the player's face data.
		int curPlayerType = (int)mData.CurrentPlayerType;
		int randomPlayerType = curPlayerType;
		GamePlayerTypes SingerGamePlayerTypes = GamePlayerTypes.None;
		// This picks a random player type from 1 to 4 that differs from the current one, because
		// Range(1,5) never returns 5.
		while (randomPlayerType == curPlayerType) {
			randomPlayerType = UnityEngine.Random.Range(1,5);
		}
		GameFaceController.SharedController.SetDesignMegaMorph(mData.CurrentPlayerDatas((GamePlayerTypes)randomPlayerType),Singer.transform);
		
		// 鼓手
		Drum = TallenorGlobalDefs.AddChild(m3DSceneRoot, dancerPrefab);
		Drum.transform.localPosition = DrumPostion;
		Drum.name = "Drum";
        mDressController.SetDressCharacter(Drum.transform, mData.CharacterRootBoneName);
        mDressController.PrepareRandomStyleItems(false);
        while(!mDressController.AllWillAddedStyleItemsIsReady) {
        	yield return new WaitForEndOfFrame();
        }
        mDressController.UpdateStyleItems(false, false, true);
		// Resets the candidate so the loop draws again for the drummer, whose type can match the
		// singer's.
		randomPlayerType = curPlayerType;
		while (randomPlayerType == curPlayerType) {
			randomPlayerType = UnityEngine.Random.Range(1,5);
		}
		GameFaceController.SharedController.SetDesignMegaMorph(mData.CurrentPlayerDatas((GamePlayerTypes)randomPlayerType),Drum.transform);
		// 键盘手
		Key = TallenorGlobalDefs.AddChild(m3DSceneRoot, keyPerfab);
		Key.transform.localPosition = KeyPostion;
		Key.name = "Key";
		// Points the dress controller back at the player's character once the spawned members are
		// done.
		mDressController.SetDressCharacter(mCharacterTrans, mData.CharacterRootBoneName);
		
		// 乐器
		CreateInstrument();
		// 开始上台连接
		StartCoroutine(StartDanceFlow());
	}
	
	// 更改角色装备
	private void ChangeCharaterBand() {
		List<SkinnedMeshRenderer> myGuitarList = new List<SkinnedMeshRenderer>();
		List<SkinnedMeshRenderer> myDrumsList = new List<SkinnedMeshRenderer>();
		
		foreach (SkinnedMeshRenderer meshRendere in Guitar.transform.GetComponentsInChildren<SkinnedMeshRenderer>() ) {
			myGuitarList.Add(meshRendere);
		}
		foreach (SkinnedMeshRenderer meshRendere in Drum.transform.GetComponentsInChildren<SkinnedMeshRenderer>() ) {
			myDrumsList.Add(meshRendere);
		}
		// 鼓的装备变到guitar be
		foreach (SkinnedMeshRenderer meshRendere in myGuitarList) {
			// Builds the new bone array by name lookup in the other rig; a bone without a match is
			// dropped, so the array can end up shorter than the original.
			List<Transform> tBones =new List<Transform>();
			Transform[] tDrumItems = Drum.GetComponentsInChildren<Transform>();
			foreach (Transform itemBone in meshRendere.bones) {
				foreach (Transform tBone in tDrumItems) {
					if (tBone.name == itemBone.name) {
						tBones.Add(tBone);
						break;
					}
				}
			}
			meshRendere.bones = tBones.ToArray();
			// Keeps the rebound mesh skinned even when its bounds, now driven by another rig,
			// leave the view.
			meshRendere.updateWhenOffscreen = true;
		}
		// guitar 的装备变到drum be
		foreach (SkinnedMeshRenderer meshRendere in myDrumsList) {
			List<Transform> tBones =new List<Transform>();
			Transform[] tGuitarItems = Guitar.GetComponentsInChildren<Transform>();
			foreach (Transform itemBone in meshRendere.bones) {
				foreach (Transform tBone in tGuitarItems) {
					if (tBone.name == itemBone.name) {
						tBones.Add(tBone);
						break;
					}
				}
			}
			meshRendere.bones = tBones.ToArray();
			meshRendere.updateWhenOffscreen = true;
		}
		// guitar 的装备移到drum下
		foreach (SkinnedMeshRenderer meshRendere in myGuitarList) {
			meshRendere.transform.parent = Drum.transform;
		}
		// drums 的装备移到guitar下
		foreach (SkinnedMeshRenderer meshRendere in myDrumsList) {
			meshRendere.transform.parent = Guitar.transform;
		}
	}
	
	/// <summary>
	/// Places five static props (two YinXiang speakers mirrored on x), then a guitar pick bound to
	/// the player's bones and drum sticks bound to the Drum member's bones.
	/// </summary>
	private void CreateInstrument () {
		// 静止状态的 乐器
		CreateStaticInstruments(GameInstrumentsType.JiaZiGu, new Vector3(0.967f, 0.136f, 0.055f));
		CreateStaticInstruments(GameInstrumentsType.JianPan, new Vector3(-0.94f, 0.138f, 0.073f));
		CreateStaticInstruments(GameInstrumentsType.HuaTong, new Vector3(0.1926f, 0.0015f, 1.4337f));
		CreateStaticInstruments(GameInstrumentsType.YinXiang, new Vector3(1.134f, 0.005f, 1.638f));
		CreateStaticInstruments(GameInstrumentsType.YinXiang, new Vector3(-1.128f, 0.005f, 1.638f));
		
		// 拨片
		List<Transform> tStickBones =new List<Transform>();
		// guitar
		Transform[] tGuitarItems = Guitar.GetComponentsInChildren<Transform>();
		// Uses the recorded guitar model and material; if no renderer results, it falls back to
		// the first Jita model with the first material of its first material set.
		GameInstrumentsModel jitaGameInstrumentsModel = mData.GetRecordInstrument(GameInstrumentsType.Jita);
		GameInstrumentsMaterial jitaGameInstrumentsMaterial = mData.GetRecordMaterial(GameInstrumentsType.Jita);
        SkinnedMeshRenderer tStickSkinnedMeshRenderer = AddDynamicChildObject<SkinnedMeshRenderer>(m3DSceneRoot,
			Resources.Load<GameObject>(jitaGameInstrumentsModel.model));
		if (tStickSkinnedMeshRenderer != null) {
			tStickSkinnedMeshRenderer.material = Resources.Load<Material>(jitaGameInstrumentsMaterial.materials[0]);
		}
		if (tStickSkinnedMeshRenderer == null) {
			GameInstrumentsModel jitaFirstGameInstrumentsModel = mData.InstrumentsModels[GameInstrumentsType.Jita][0];
			tStickSkinnedMeshRenderer = AddDynamicChildObject<SkinnedMeshRenderer>(m3DSceneRoot,
			Resources.Load<GameObject>(jitaFirstGameInstrumentsModel.model));
			tStickSkinnedMeshRenderer.material = 
				Resources.Load<Material>(jitaFirstGameInstrumentsModel.instrumentMats[0].materials[0]);
		}
		// Rebinds the pick to same-named bones in the player's rig so it follows the guitarist's
		// hand.
		foreach (Transform itemBone in tStickSkinnedMeshRenderer.bones) {
			foreach (Transform tBone in tGuitarItems) {
				if (tBone.name == itemBone.name) {
					tStickBones.Add(tBone);
					break;
				}
			}
		}
		tStickSkinnedMeshRenderer.bones = tStickBones.ToArray();
		tStickSkinnedMeshRenderer.updateWhenOffscreen = true;
		InstrumentObjs.Add(tStickSkinnedMeshRenderer.gameObject);
		
		// drums
		SkinnedMeshRenderer[] tDrumSkinnedMeshRenderer = TallenorGlobalDefs.AddChild(m3DSceneRoot,DrumStickPerfab).GetComponentsInChildren<SkinnedMeshRenderer>();
		
		List<Transform> tDrumList =new List<Transform>();
		Transform[] tDrumItems = Drum.GetComponentsInChildren<Transform>();
		foreach (SkinnedMeshRenderer meshRender in tDrumSkinnedMeshRenderer) {
			// Reusing the list is safe because ToArray copies it before Clear runs for the next
			// mesh.
			tDrumList.Clear();
			foreach (Transform itemBone in meshRender.bones) {
				foreach (Transform tBone in tDrumItems) {
					if (tBone.name == itemBone.name) {
						tDrumList.Add(tBone);
						break;
					}
				}
			}
			meshRender.bones = tDrumList.ToArray();
			meshRender.updateWhenOffscreen = true;	
			InstrumentObjs.Add(meshRender.gameObject);
		}
	}
	
	/// <summary>
	/// Adds one prop from the recorded model and its first material at a local position under the
	/// stage root; it does nothing when either record is missing.
	/// </summary>
	private void CreateStaticInstruments (GameInstrumentsType type, Vector3 position) {
		GameInstrumentsModel gameInstrumentsModel = mData.GetRecordInstrument(type);
		GameInstrumentsMaterial gameInstrumentsMaterial = mData.GetRecordMaterial(type);
		Debug.LogWarning(gameInstrumentsModel == null);
		if (gameInstrumentsModel == null) { return; }
		if (gameInstrumentsMaterial == null) { return; }
		Debug.LogWarning("----"+gameInstrumentsMaterial.selectIconName);
		Renderer tInstrumentRenderer = AddDynamicChildObject<Renderer>(m3DSceneRoot,
			Resources.Load<GameObject>(gameInstrumentsModel.model));
		tInstrumentRenderer.material = Resources.Load<Material>(gameInstrumentsMaterial.materials[0]);
		tInstrumentRenderer.transform.localPosition = position;
		InstrumentObjs.Add(tInstrumentRenderer.gameObject);
	}
	
	// 开场动画
	IEnumerator StartDanceFlow() {
		while (!mGameMainController.SceneSwitchTransitionFinished) {
			yield return new WaitForEndOfFrame();
		}
		InitPar ();
		// A name containing "music" routes the clip to the player's audio source and the spectrum
		// meter (see PlayAnimFlowAudio).
		PlayAnimFlowAudio("music06",false);
		ChangePlayStatus(PlayStatus.ShowEntrance);
	}
	
	// 初始化粒子
	void InitPar () {
		FirePariticlesObj = GameObject.Find("Fire");
	}
	
	/// <summary>
	/// Runs the base lock-mask check as its own coroutine and finishes after one frame, so this
	/// coroutine ends without waiting for the base check.
	/// </summary>
	protected override IEnumerator CheckCreateSceneLockMask() {
		StartCoroutine(base.CheckCreateSceneLockMask());
		yield return null;
	}
	
	// 改变状态
	private void ChangePlayStatus(PlayStatus pPlayStatus) {
		mPlayStatus = pPlayStatus;
		switch(mPlayStatus){
		case PlayStatus.ShowEntrance :
			// Started by name so it can be stopped by name; Unity's StopCoroutine(string) only
			// stops coroutines started with the string overload.
			StartCoroutine("StartEntrance");
			break;
		case PlayStatus.ShowChooseInstrumentPanel :
			mDanceChooseInstrumentObj = ShowPanelPopup(DanceChooseInstrumentPerfab);
			// With the drums unlocked, hides the lock overlay and enables the real drums button's
			// collider.
			if(GameData.SharedData.DrumIsUnlock == true) {
				GameObject.Find("Button_Drums_lock").SetActive(false);
				GameObject.Find("Button_Drums").GetComponent<BoxCollider>().enabled = true;
			}
			// 开场
			StopAnimFlowAudio();
			PlayAnimFlowAudio("music07",true);
			break;
		case PlayStatus.ShowDiffcultyLevel :
			// 开场
			PlayAnimFlowAudio("4.1",false);
			// Started by name so the Dance_Start button can cancel the three-second auto-start.
			StartCoroutine("ShowDiffcultLevelPopup");
			break;
		case PlayStatus.Dance :
			// Dance can be reached from the Start button or from the popup's timer, so the
			// difficulty panel may or may not still be open.
			if(mDanceDiffcultObj != null) {
				HidePanel(mDanceDiffcultObj);
			}
			mData.canShootPhoto=true;
			mData.canBePossibleAddRandomFans=true;
			// 开始跳舞，开始判断界面
			StartCoroutine(StartPlayingDance());
			break;
		case PlayStatus.Pause :
			mDancePauseObj = ShowPanelPopup(DancePausePerfab);
			break;
		case PlayStatus.ShowScorePanle :
			mDanceScorePanelObj = ShowPanelPopup(DanceScorePanelPerfab);
			break;
		case PlayStatus.ShowTutorial :
			mDanceTutorial = ShowPanelPopup(DanceTutorialPerfab);
			break;
		// A failure replaces the score panel with the Try Again panel.
		case PlayStatus.ShowTryAgain :
			// 失败后 点击再玩一次出现的界面
			HidePanel(mDanceScorePanelObj);
			mTryAgainGameObject = ShowPanelPopup(TryAgainPerfab);
			break;
		}
	}
	
	/// <summary>
	/// Handles the concert buttons and passes unknown ids to the base class. Pause and continue
	/// mirror each other: pause sets animation speeds to 0 and continue restores them for whichever
	/// phase flag is set.
	/// </summary>
	protected override bool ProcessButtonClick(IGameUIButtonIdentifier pButton) {
		bool result = true;
		switch(pButton.ButtonId) {
		case GameButtonId.Dance_Pause :
			Debug.LogWarning("mPlayStatus:" + mPlayStatus);
			Debug.LogWarning("isPlayingConcert:" + isPlayingConcert);
			Debug.LogWarning("IsAnimationEnd:" + IsAnimationEnd);
			Debug.LogWarning("isFailedAnimationEnd:" + isFailedAnimationEnd);
			Debug.LogWarning("!isPlayingCountDown:" + !isPlayingCountDown); 
			Debug.Log("Dance:              Pause");
			// 暂停音乐
			PauseAudio();
			// 暂停粒子
			if(isFeverTiming == true) {
				PauseFever();
			}
			// 暂停按键动画
			if(GameObject.Find("Press_Hold").GetComponent<Animation>().isPlaying) {
				GameObject.Find("Press_Hold").GetComponent<Animation>()["Dance_Press_Hold"].speed = 0;
			}
			if(GameObject.Find("Press").GetComponent<Animation>().isPlaying) {
				GameObject.Find("Press").GetComponent<Animation>()["Dance_Press"].speed = 0;
			}
			// 暂停舞台动画
			if(mPlayStatus == PlayStatus.Dance) {
				PauseDance();
				// 开场
				if (isPlayingConcert) {
					animationCameraEntranceTrans.GetComponent<Animation>()["yanchanghui"].speed = 0;
				}
				if (IsAnimationEnd) {
					animationCameraEntranceTrans.GetComponent<Animation>()[animationCameraEntranceTrans.GetComponent<Animation>().clip.name].speed = 0;
				}
				if (isFailedAnimationEnd) {
					animationCameraEntranceTrans.GetComponent<Animation>()[animationCameraEntranceTrans.GetComponent<Animation>().clip.name].speed = 0;
				}
				// During the countdown, StartPlayingDance has already frozen the characters.
				if (!isPlayingCountDown) {
					PauseCharacterAnimation ();
				}
			}
			// 暂停入场动画
			if(mPlayStatus == PlayStatus.ShowEntrance) {
				if (animationCameraEntranceTrans.GetComponent<Animation>().isPlaying) {
					animationCameraEntranceTrans.GetComponent<Animation>()["entrance"].speed = 0;
				}
				PauseCharacterAnimation();
			}
			ChangePlayStatus(PlayStatus.Pause);
			break;
		// Hides the gray overlay while the mini store is open; OnMiniStoreFinished shows it again
		// whatever the store result.
		case GameButtonId.Dance_ChooseDrums_lock:
			if(GameObject.Find("danceGray").GetComponent<UITexture>().enabled == true) {
				GameObject.Find("danceGray").GetComponent<UITexture>().enabled = false;
			}
			PSDKAnimationScene("PopUp_Drums_Locked");
			StartCoroutine(mStoreController.UpdateProductInfosAndShowMiniStore(GameStoreProductId.Drum, true));
			break;
		// Cancelling the timed coroutine stops it from calling ChangePlayStatus(Dance) a second
		// time, which would start a second StartPlayingDance.
		case GameButtonId.Dance_Start :
			Debug.LogWarning("Dance:              Start");
			StopCoroutine("ShowDiffcultLevelPopup");
			ChangePlayStatus(PlayStatus.Dance);
			break;
		case GameButtonId.Dance_ChooseGuitar :
			PSDKAnimationScene("PopUp_Guitar");
			Debug.LogWarning("Dance:              ChooseGuitar");
			// The first instrument choice shows the tutorial and saves 0 to PlayerPrefs so it is
			// not shown again; later choices go straight to the difficulty popup.
			mDanceType = DanceType.Guitar;
			HidePanel(mDanceChooseInstrumentObj);
			if (mData.isFirstShowDanceTutorial) {
				ChangePlayStatus(PlayStatus.ShowTutorial);
				mData.isFirstShowDanceTutorial = false;
				PlayerPrefs.SetInt("isFirstShowDanceTutorial",0);
			} else {
				ChangePlayStatus(PlayStatus.ShowDiffcultyLevel);
			}
			break;
		case GameButtonId.Dance_ChooseDrums :
			PSDKAnimationScene("PopUp_Drums_UnLocked");
			Debug.LogWarning("Dance:              ChooseDrums");
			mDanceType = DanceType.Drums;
			HidePanel(mDanceChooseInstrumentObj);
			if (mData.isFirstShowDanceTutorial) {
				ChangePlayStatus(PlayStatus.ShowTutorial);
				mData.isFirstShowDanceTutorial = false;
				PlayerPrefs.SetInt("isFirstShowDanceTutorial",0);
			} else {
				ChangePlayStatus(PlayStatus.ShowDiffcultyLevel);
			}
			break;
		case GameButtonId.Dance_Tutorial_Close :
			HidePanel(mDanceTutorial);
			ChangePlayStatus(PlayStatus.ShowDiffcultyLevel);
			break;
		// Continue restores the first matching phase in order: entrance, countdown, concert, win
		// ending, fail ending, otherwise plain play.
		case GameButtonId.Dance_Continue :
			// 继续音乐
			ResumeAudio();
			// 继续粒子
			if(isFeverTiming == true) {
				ResumeFever();
			}
			// 继续按键动画
			if(GameObject.Find("Press_Hold").GetComponent<Animation>().isPlaying) {
				// The guitar plays its hold prompt at half speed and the drums at full speed.
				GameObject.Find("Press_Hold").GetComponent<Animation>()["Dance_Press_Hold"].speed = mDanceType == DanceType.Guitar? 0.5f:1;
			}
			if(GameObject.Find("Press").GetComponent<Animation>().isPlaying) {
				GameObject.Find("Press").GetComponent<Animation>()["Dance_Press"].speed = 1;
			}
			// 起身动画啥的暂停之后
			if (isPlayingEntrace) {
				if (animationCameraEntranceTrans.GetComponent<Animation>().isPlaying) {
					animationCameraEntranceTrans.GetComponent<Animation>()["entrance"].speed = 1;
				}
				ResumeCharacterAnimation();
				mPlayStatus = PlayStatus.ShowEntrance;
			} else if (isPlayingCountDown) {
				mPlayStatus = PlayStatus.Dance;
			}  else if (isPlayingConcert) {
				mPlayStatus = PlayStatus.Dance;
				ResumeDance();
				animationCameraEntranceTrans.GetComponent<Animation>()["yanchanghui"].speed = 1;
				ResumeCharacterAnimation();
			} else if (IsAnimationEnd) {
				animationCameraEntranceTrans.GetComponent<Animation>()[animationCameraEntranceTrans.GetComponent<Animation>().clip.name].speed = 1;
				mPlayStatus = PlayStatus.Dance;
				ResumeCharacterAnimation();
			} else if (isFailedAnimationEnd) {
				animationCameraEntranceTrans.GetComponent<Animation>()[animationCameraEntranceTrans.GetComponent<Animation>().clip.name].speed = 1;
				mPlayStatus = PlayStatus.Dance;
				if (Guitar.GetComponent<Animation>().isPlaying) {
					Guitar.GetComponent<Animation>()[GuitarCurrentAnimationName].speed = GameGuitarAnimationData.speed;
				}
				if (Drum.GetComponent<Animation>().isPlaying) {
					Drum.GetComponent<Animation>()[DrumCurrentAnimationName].speed = GameDrumAnimationData.speed;
				}
				
			} else {
				// Notes may already run before the concert camera starts, so the song resumes too.
				ResumeDance();
				ResumeCharacterAnimation();
				mPlayStatus = PlayStatus.Dance;	
			}
			HidePanel(mDancePauseObj);	
			break;
		// Leaving for the map puts the entrance clip back to full speed, ends a fever, closes the
		// open popup and switches scenes.
		case GameButtonId.Common_Map :
			if (isPlayingEntrace && animationCameraEntranceTrans.GetComponent<Animation>().isPlaying) {
				animationCameraEntranceTrans.GetComponent<Animation>()["entrance"].speed = 1;
			}
			if(isFeverTiming == true) {
				StopFever();
			}
			if (mPlayStatus == PlayStatus.Pause) {
				HidePanel(mDancePauseObj);
			} else if (mPlayStatus == PlayStatus.ShowTryAgain){
				HidePanel(mTryAgainGameObject);
			}
			// 退出到地图场景
			PSDKAnimationScene("Dance_Click_Home_through_Pause");
			mGameMainController.WillSwitchNextScene(GameSceneId.Map);
			PlayEnd();
			break;
		// A released scene replays at once; otherwise a reward video must finish with a true
		// result before RePlay runs.
		case GameButtonId.Dance_TryAgain :
			HidePanel(mTryAgainGameObject);
			if (mData.IsSceneReleasedAllowEnter(GameSceneId.Dance)) {
				RePlay();
			} else {
				StartCoroutine(TallenorAdRewardController.SharedController.PlayRewardVideo((pResult) => {
			        if (pResult) {
			            RePlay();
			        }
			    }));
			}
			break;
		default:
			result = false;
			break;
		}
		// Ids not handled here go to the base class, and its answer becomes the return value.
		if(!result){
			result = base.ProcessButtonClick(pButton);
		}
		return result;
	}
	
	// 开场动画
	IEnumerator StartEntrance() {
		isPlayingEntrace = true;
		GameObject.Find("UI - Sprite Button (Id) - (map)").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("UI - Sprite Button (Id) - (map)").GetComponent<UISprite>().enabled = true;
		StartEntranceCharater();
		animationCameraEntranceTrans = GameObject.FindWithTag("CameraEntrance").transform;
		Transform tCameraEntrancePosTrans = GameObject.FindWithTag("CameraEntrance_Pos").transform;
		Transform tCameraEntranceFocusTrans = GameObject.FindWithTag("CameraEntrance_Focus").transform;
		animationCameraEntranceTrans.GetComponent<Animation>().Play();
		
		while (animationCameraEntranceTrans.GetComponent<Animation>().isPlaying) {
			while (mPlayStatus == PlayStatus.Pause) {
				yield return new WaitForEndOfFrame();
			}
			mMainCamera.transform.position = tCameraEntrancePosTrans.position;
			mMainCamera.transform.LookAt(tCameraEntranceFocusTrans);
			yield return new WaitForSeconds(0.01f);
		}
		// 摄像机动画结束后摄像机置回原位
		isPlayingEntrace = false;
		mMainCamera.transform.position = new Vector3(0,2.3f,1.7f);
		mMainCamera.transform.localEulerAngles = new Vector3(2.1f,180,0);
		Debug.LogWarning ("\t\t !GameData.SharedData.IsSceneAllowEnter (GameSceneId.Dance):" + !GameData.SharedData.IsSceneAllowEnter (GameSceneId.Dance));
		// The lock mask appears only when the scene is not allowed and this is not a replay; a
		// replay always goes to instrument choice.
		if (!GameData.SharedData.IsSceneAllowEnter (GameSceneId.Dance) && !IsReplay) {
			StartCoroutine(CheckCreateSceneLockMask ());
		} else {
			// 开场
			ChangePlayStatus(PlayStatus.ShowChooseInstrumentPanel);
		}
	}
	
	/// <summary>
	/// Concert camera coroutine: it follows the tagged CameraConcert rig every frame until its clip
	/// ends, holding while paused. It reassigns animationCameraEntranceTrans, which the pause and
	/// continue handlers then use.
	/// </summary>
	IEnumerator StartConcertAnimation() {
		isPlayingConcert = true;
		animationCameraEntranceTrans = GameObject.FindWithTag("CameraConcert").transform;
		Transform tCameraConcertPosTrans = GameObject.FindWithTag("CameraConcert_Pos").transform;
		Transform tCameraConcertFocusTrans = GameObject.FindWithTag("CameraConcert_Focus").transform;
		animationCameraEntranceTrans.GetComponent<Animation>().Play();
		
		while (animationCameraEntranceTrans.GetComponent<Animation>().isPlaying) {
			while (mPlayStatus == PlayStatus.Pause) {
				yield return new WaitForEndOfFrame();				
			}
			mMainCamera.transform.position = tCameraConcertPosTrans.position;
			mMainCamera.transform.LookAt(tCameraConcertFocusTrans);
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Starts one idle loop per member. Each loop checks its own condition, so which loops keep
	/// running depends on the phase when it is called.
	/// </summary>
	private void StartEntranceCharater() {
		StartCoroutine(SingerEntranceAnimation());
		StartCoroutine(DrumEntranceAnimation());
		StartCoroutine(KeyEntranceAnimation());
		StartCoroutine(GuitarEntranceAnimation());
	}
	
	/// <summary>
	/// Loops vocal_002 while the status is not Dance, or at any time after IsAnimationEnd is set,
	/// so the singer idles in the entrance and again in the win ending. A pause delays only one
	/// frame here; speed 0 from PauseCharacterAnimation is what holds the clip.
	/// </summary>
	IEnumerator SingerEntranceAnimation() {
		while(mPlayStatus != PlayStatus.Dance || IsAnimationEnd == true) {
			if (mPlayStatus == PlayStatus.Pause) { 
				yield return new WaitForEndOfFrame();
			}
			SingerCurrentAnimationName = "vocal_002";
			Singer.GetComponent<Animation>()[SingerCurrentAnimationName].speed = GameLaderSingerAnimationData.speed;
		    Singer.GetComponent<Animation>().Play(SingerCurrentAnimationName);
			while (Singer.GetComponent<Animation>().isPlaying) {
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	/// <summary>
	/// Runs only while the status is not Dance and no win ending is in progress, so it ends once
	/// play starts and exits at once when PlayFinished calls it.
	/// </summary>
	IEnumerator DrumEntranceAnimation() {
		while(mPlayStatus != PlayStatus.Dance && IsAnimationEnd == false) {
			if (mPlayStatus == PlayStatus.Pause) { 
				yield return new WaitForEndOfFrame();
			}
			DrumCurrentAnimationName = "drum_001";
			Drum.GetComponent<Animation>()[DrumCurrentAnimationName].speed = GameDrumAnimationData.speed;
		    Drum.GetComponent<Animation>().Play(DrumCurrentAnimationName);
			while (Drum.GetComponent<Animation>().isPlaying) {
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	/// <summary>
	/// Same conditions as the singer loop, replaying clip "001" on the keyboard player.
	/// </summary>
	IEnumerator KeyEntranceAnimation () {
		while(mPlayStatus != PlayStatus.Dance || IsAnimationEnd == true) {
			if (mPlayStatus == PlayStatus.Pause) {
				yield return new WaitForEndOfFrame();
			}
			KeyCurrentAnimationName = "001";
			Key.GetComponent<Animation>()[KeyCurrentAnimationName].speed = GameKeyAnimationData.speed;
		    Key.GetComponent<Animation>().Play(KeyCurrentAnimationName);
			while (Key.GetComponent<Animation>().isPlaying) {
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	/// <summary>
	/// Same conditions as the drum loop, playing guitar_006 on the player's character.
	/// </summary>
	IEnumerator GuitarEntranceAnimation() {
		while(mPlayStatus != PlayStatus.Dance && IsAnimationEnd == false) {
			if (mPlayStatus == PlayStatus.Pause) { 
				yield return new WaitForEndOfFrame();
			}
			GuitarCurrentAnimationName = "guitar_006";
			Guitar.GetComponent<Animation>()[GuitarCurrentAnimationName].speed = GameGuitarAnimationData.speed;
		    Guitar.GetComponent<Animation>().Play(GuitarCurrentAnimationName);
			while (Guitar.GetComponent<Animation>().isPlaying) {
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	// 弹出当前父窗口
	GameObject ShowPanelPopup(GameObject Perfab) {
		PSDKAnimationScene("PopUp_Instrument_Opened");
		GameObject tPanelPopup = TallenorGlobalDefs.AddChild(GameMainController.SharedController.ScreenRootTrans.gameObject, Perfab);
		iTween.ScaleFrom(tPanelPopup, iTween.Hash("scale", Vector3.one * 0.01f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
		
		GameUISpriteIDButton[] buttons = tPanelPopup.GetComponentsInChildren<GameUISpriteIDButton>();
		foreach(GameUISpriteIDButton button in buttons) {
			button.onWidgetClicked += OnSpriteButtonClicked;
			button.onWidgetPressed += OnSpriteButtonPressed;
			GameButtonId tButtonId = button.buttonId;
			switch (tButtonId) {
			case GameButtonId.Common_Map :
				mHomeButton = button;
				break;
			case GameButtonId.Dance_ChooseGuitar :
				mDanceChooseGuitarButton = button;
				break;
			case GameButtonId.Dance_Tutorial_Close :
				mTutorialButton = button;
				break;
			case GameButtonId.Dance_Continue :
				mContinueButton = button;
				break;
			}
		}
		
		if(mGameMainController != null) {
    		mGameMainController.ScreenFadeMask(new Color(0,0,0,0.5f),0.3f);
			mGameMainController.MainScreenMask.gameObject.GetComponent<BoxCollider>().enabled = true;
    	}
		return tPanelPopup;
	}
	
	/// <summary>
	/// Tears down a popup: it detaches the button handlers, clears the UITexture references so
	/// UnloadUnusedAssets can release them, and destroys the object. Assigning null here changes
	/// only the parameter, not the caller's field. The dim mask is removed even when Panel is null.
	/// </summary>
	void HidePanel (GameObject Panel) {
		if (Panel != null) {
			GameUISpriteIDButton[] buttons = Panel.GetComponentsInChildren<GameUISpriteIDButton>();
			foreach(GameUISpriteIDButton button in buttons) {
				button.onWidgetClicked -= OnSpriteButtonClicked;
				button.onWidgetPressed -= OnSpriteButtonPressed;
			}
			UITexture[] tUITextures = Panel.GetComponentsInChildren<UITexture>();
			foreach(UITexture tUITexture in tUITextures) {
				tUITexture.mainTexture = null;
			}
			Resources.UnloadUnusedAssets();
			Destroy(Panel);
			Panel = null;
		}
		if(mGameMainController != null) {
    		mGameMainController.ScreenFadeMask(new Color(0,0,0,0),0f);
			mGameMainController.MainScreenMask.gameObject.GetComponent<BoxCollider>().enabled = false;
    	}
	}
	
	// 弹出难度选择界面
	IEnumerator ShowDiffcultLevelPopup () {
		mDanceDiffcultObj = TallenorGlobalDefs.AddChild(GameMainController.SharedController.ScreenRootTrans.gameObject, DanceDiffcultPerfab);
		iTween.ScaleFrom(mDanceDiffcultObj, iTween.Hash("scale", Vector3.one * 0.01f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
		
		GameUISpriteIDButton[] buttons = mDanceDiffcultObj.GetComponentsInChildren<GameUISpriteIDButton>();
		foreach(GameUISpriteIDButton button in buttons) {
			button.onWidgetClicked += OnSpriteButtonClicked;
			button.onWidgetPressed += OnSpriteButtonPressed;
			GameButtonId tButtonId = button.buttonId;
			switch (tButtonId) {
			case GameButtonId.Dance_Start :
				mDanceStartDiffButton = button;
				break;
			}
		}
		
		// 遮罩
		if(mGameMainController != null) {
    		mGameMainController.ScreenFadeMask(new Color(0,0,0,0.5f),0.3f);
			mGameMainController.MainScreenMask.gameObject.GetComponent<BoxCollider>().enabled = true;
    	}

		GameObject[] starObj = new GameObject[]{};
		mBandLevel = mData.bandLevel;
		if (mBandLevel == BandLevel.Level1) {
			mRockType = RockType.Easy;
			SetStarActive(1);
		}
		if (mBandLevel == BandLevel.Level2) {
			mRockType = RockType.Normal;
			SetStarActive(2);
		}
		if (mBandLevel == BandLevel.Level3) {
			mRockType = RockType.Normal;
			SetStarActive(3);
		}
		if (mBandLevel == BandLevel.Level4) {
			mRockType = RockType.Hard;
			SetStarActive(4);
		}
		if (mBandLevel == BandLevel.Level5) {
			mRockType = RockType.Hard;
			SetStarActive(5);
		}
		
		yield return new WaitForSeconds (3);
		ChangePlayStatus (PlayStatus.Dance);
		PSDKAnimationScene("PopUp_Close");
	}
	
	// 设置星
	private void SetStarActive (int starCount) {
		foreach (Transform tSub in GameObject.Find("Star").transform) {
			if (int.Parse(tSub.name.Split(new char[]{'_'})[1]) < starCount) {
				tSub.GetComponent<UISprite>().enabled = true;
			}
			if (int.Parse(tSub.name.Split(new char[]{'_'})[1]) == starCount) {
				tSub.GetComponent<UISprite>().enabled = true;
				tSub.Find("Sprite_level").GetComponent<UISprite>().enabled = true;
			}
		}
	}
	
	// 播放音频
	private void PlayAnimFlowAudio(string pAudioResName, bool pIsLooped = false) {
		if (!TallenorGlobalDefs.Settings_MusicIsOn) {
            return;
        }
		if (pAudioResName.Contains("music")) {
			AudioSource characterSource = mCharacterTrans.GetComponent<AudioSource>();
			if (characterSource == null) {
				characterSource = mCharacterTrans.gameObject.AddComponent<AudioSource>();
			}
			mSpectrumMeter.audioSource = characterSource;
			AudioClip tAudioClip = Resources.Load(pAudioResName, typeof(AudioClip)) as AudioClip;
        	if(tAudioClip == null) {
            	return;
        	}
        	characterSource.clip = tAudioClip;
			characterSource.loop = pIsLooped;
			characterSource.Play();
		} else {
			AudioSource characterRootSource = mCharacterRootTrans.GetComponent<AudioSource>();
			if (characterRootSource == null) {
				characterRootSource = mCharacterRootTrans.gameObject.AddComponent<AudioSource>();
			}
			AudioClip tAudioClip = Resources.Load(pAudioResName, typeof(AudioClip)) as AudioClip;
        	if(tAudioClip == null) {
            	return;
        	}
			characterRootSource.playOnAwake = false;
        	characterRootSource.clip = tAudioClip;
			characterRootSource.loop = pIsLooped;
			characterRootSource.Play();
		}
	}
	
	// 暂停声音
	private void PauseAudio () {
		if (!TallenorGlobalDefs.Settings_MusicIsOn) {
			return;
		}
		if (mCharacterTrans != null && mCharacterTrans.GetComponent<AudioSource>() != null &&
			mCharacterTrans.GetComponent<AudioSource>().isPlaying == true) {
			AudioSource characterSource = mCharacterTrans.GetComponent<AudioSource>();
			if(characterSource != null) {
				characterSource.Pause();
			}
		}
		
		if (mCharacterRootTrans != null && mCharacterRootTrans.GetComponent<AudioSource>() != null) {
			if (mCharacterRootTrans.GetComponent<AudioSource>().isPlaying == true) {
				AudioSource characterRootSource = mCharacterRootTrans.GetComponent<AudioSource>();
				if(characterRootSource != null) {
					characterRootSource.Pause();
				}
			} else {
				mCharacterRootTrans.GetComponent<AudioSource>().clip = null;
			}
		}
	}
	
	// 继续声音
	private void ResumeAudio () {
		if (!TallenorGlobalDefs.Settings_MusicIsOn) {
			return;
		}
		if (mCharacterTrans.GetComponent<AudioSource>() != null && 
			mCharacterTrans.GetComponent<AudioSource>().clip != null &&
			mCharacterTrans.GetComponent<AudioSource>().clip.name.Contains("music")) {
			AudioSource characterSource = mCharacterTrans.GetComponent<AudioSource>();
			if(characterSource != null) {
				characterSource.Play();
			}
		}
		if (mCharacterRootTrans.GetComponent<AudioSource>() != null && 
			mCharacterRootTrans.GetComponent<AudioSource>().clip != null &&
			mCharacterRootTrans.GetComponent<AudioSource>().clip.name.Contains("4")) {
			AudioSource characterRootSource = mCharacterRootTrans.GetComponent<AudioSource>();
			if(characterRootSource != null) {
				characterRootSource.Play();
			}
		}
	}
	
	// 销毁音频组件
	private void StopAnimFlowAudio() {
		if (mCharacterTrans != null && mCharacterTrans.GetComponent<AudioSource>() != null &&
			mCharacterTrans.GetComponent<AudioSource>().isPlaying == true) {
			AudioSource characterSource = mCharacterTrans.GetComponent<AudioSource>();
			if(characterSource != null && characterSource.clip != null) {
				characterSource.Stop();
				characterSource.loop = false;
				Resources.UnloadAsset(characterSource.clip);
				characterSource.clip = null;
			}
		}
		
		if (mCharacterRootTrans != null && mCharacterRootTrans.GetComponent<AudioSource>() != null &&
			mCharacterRootTrans.GetComponent<AudioSource>().isPlaying == true) {
			AudioSource characterRootSource = mCharacterRootTrans.GetComponent<AudioSource>();
			if (characterRootSource == null) {
				return;	
			}
			if (characterRootSource.clip == null) {
				return;
			}
			characterRootSource.Stop();
			characterRootSource.loop = false;
			Resources.UnloadAsset(characterRootSource.clip);
			characterRootSource.clip = null;
		}
	}
	
	// 倒计时
	IEnumerator StartPlayingDance () {
		mData.SetNextDailyPresentStartTime();
		// 如果剧情还没有走过adChat隐藏，入口ui情况下要显示（第一次进入dance）
		if(mData.isUseFirstInvitation == false) {
			mData.isUseFirstInvitation = true;
			mData.FirstFromDance = true;
			PlayerPrefs.SetInt("isFristOpenInvitation", 0);
		}
		GameObject.FindWithTag("Concert").GetComponent<Animator>().enabled = true;
		PauseCharacterAnimation(); 
		StopAnimFlowAudio();
		isPlayingCountDown = true;
		// 生成吉他谱
		GuitarGameObject.GetComponent<GuitarGamePlay>().GenerateGuitarObject(mDanceType);
		mSpectrumMeter.audioSource = GuitarGameObject.GetComponent<AudioSource>();
		yield return new WaitForSeconds(0.1f);
		// For drums, the player's outfit moves onto the drummer's body before the concert starts.
		if (mDanceType == DanceType.Drums) {
			ChangeCharaterBand();
		}
		GameObject countDown = GameObject.Find("Sprite_CountDown");
		for (int tIndex = 4;tIndex > 0;--tIndex) {
			while (mPlayStatus == PlayStatus.Pause) {
				yield return new WaitForEndOfFrame();
			}
			PlayAnimFlowAudio("4.2", false);
			countDown.transform.GetComponent<UISprite>().enabled = true;
			countDown.transform.GetComponent<UISprite>().spriteName = tIndex.ToString();
			if (tIndex == 2) {
				StartCoroutine(InitDance ());
			}
			yield return new WaitForSeconds(1);
		}
		countDown.transform.GetComponent<UISprite>().enabled = false;
		StartCoroutine("StartConcertAnimation");
		StartCoroutine("StartSingerDance");
		StartCoroutine("StartGuitarDance");
		StartCoroutine("StartDrumDance");
		StartCoroutine("StartKeyDance");
		PlayFirePar ();
	}
	
	// 前面烟雾粒子
	private void PlayFirePar () {
		ParticleSystem[] tParticleSystems = FirePariticlesObj.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem tPar in tParticleSystems) {
			tPar.Play();
		}
	}
	
	private void PauseFirePar () {
		ParticleSystem[] tParticleSystems = FirePariticlesObj.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem tPar in tParticleSystems) {
			tPar.Pause();
		}
	}
	
	private void StopFirePar () {
		ParticleSystem[] tParticleSystems = FirePariticlesObj.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem tPar in tParticleSystems) {
			tPar.Stop();
		}
	}
	
	// 初始化界面
	IEnumerator InitDance () {
		while (mDanceSceneRoot.transform.localPosition.y < 0) {
			if(mDanceFloorMaterial.GetColor("_TintColor").a < 0.5f) {
				mDanceFloorMaterial.SetColor("_TintColor",new Vector4(0.5f,0.5f,0.5f,mDanceFloorMaterial.GetColor("_TintColor").a + 0.04f));
			}
            if(mDanceSceneRoot.transform.localPosition.y < 0) {
            	mDanceSceneRoot.transform.localPosition += new Vector3(0,0.02f,0);
            }
			while (mPlayStatus == PlayStatus.Pause) {
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
		}
		mScoreGameObject.SetActive(true);
		// 初始化判定，开始播放音乐+吉他谱
		ResetGameStateValues ();
		GuitarGameObject.GetComponent<GuitarGamePlay>().StartPlaying(mDanceType,mRockType);
		isPlayingCountDown = false;
	}
	// 歌手舞蹈动画
	IEnumerator StartSingerDance () {
		int[] part = new int[]{};
		int ListLength = GameLaderSingerAnimationData.List.Length;
		for (int i = 0;i < ListLength;i++) {
			if (GameLaderSingerAnimationData.List[i] == 1) {
				part = GameLaderSingerAnimationData.AnimationPart1;
			}
			if (GameLaderSingerAnimationData.List[i] == 2) {
				part = GameLaderSingerAnimationData.AnimationPart2;
			}
			if (GameLaderSingerAnimationData.List[i] == 3) {
				part = GameLaderSingerAnimationData.AnimationPart3;
			}
			for(int j = 0;j < part.Length;j++) {
				if(mPlayStatus != PlayStatus.Dance) {
					yield return new WaitForEndOfFrame();
				}
				SingerCurrentAnimationName = GameLaderSingerAnimationData.AnimationNamePre+part[j].ToString();
				Singer.GetComponent<Animation>()[SingerCurrentAnimationName].speed = GameLaderSingerAnimationData.speed;
			    Singer.GetComponent<Animation>().Play(SingerCurrentAnimationName);
				while (Singer.GetComponent<Animation>().isPlaying) {
					yield return new WaitForEndOfFrame();
				}
			}
		}
	}
	// 舞蹈动画 guitar
	IEnumerator StartGuitarDance () {
		int[] part = new int[]{};
		int ListLength = GameGuitarAnimationData.List.Length;
		for (int i = 0;i < ListLength;i++) {
			if (GameGuitarAnimationData.List[i] == 1) {
				part = GameGuitarAnimationData.AnimationPart1;	
			}
			if (GameGuitarAnimationData.List[i] == 2) {
				part = GameGuitarAnimationData.AnimationPart2;	
			}
			if (GameGuitarAnimationData.List[i] == 3) {
				part = GameGuitarAnimationData.AnimationPart3;	
			}
			if (GameGuitarAnimationData.List[i] == 4) {
				part = GameGuitarAnimationData.AnimationPart4;	
			}
			for(int j = 0;j < part.Length;j++) {
				if(mPlayStatus != PlayStatus.Dance) {
					yield return new WaitForEndOfFrame();
				}
				GuitarCurrentAnimationName = GameGuitarAnimationData.AnimationNamePre+part[j].ToString();
				mCharacterTrans.GetComponent<Animation>()[GuitarCurrentAnimationName].speed = GameGuitarAnimationData.speed;
			    mCharacterTrans.GetComponent<Animation>().Play(GuitarCurrentAnimationName);
				while (mCharacterTrans.GetComponent<Animation>().isPlaying) {
					yield return new WaitForEndOfFrame();
				}
			}
		}
	}
	// 舞蹈动画 drum
	IEnumerator StartDrumDance () {
		int[] part = new int[]{};
		int ListLength = GameDrumAnimationData.List.Length;
		for (int i = 0;i < ListLength;i++) {
			if (GameDrumAnimationData.List[i] == 1) {
				part = GameDrumAnimationData.AnimationPart1;	
			}
			if (GameDrumAnimationData.List[i] == 2) {
				part = GameDrumAnimationData.AnimationPart2;	
			}
			if (GameDrumAnimationData.List[i] == 3) {
				part = GameDrumAnimationData.AnimationPart3;	
			}
			if (GameDrumAnimationData.List[i] == 4) {
				part = GameDrumAnimationData.AnimationPart4;	
			}
			for(int j = 0;j < part.Length;j++) {
				if(mPlayStatus != PlayStatus.Dance) {
					yield return new WaitForEndOfFrame();
				}
				DrumCurrentAnimationName = GameDrumAnimationData.AnimationNamePre+part[j].ToString();
				Drum.GetComponent<Animation>()[DrumCurrentAnimationName].speed = GameDrumAnimationData.speed;
			    Drum.GetComponent<Animation>().Play(DrumCurrentAnimationName);
				while (Drum.GetComponent<Animation>().isPlaying) {
					yield return new WaitForEndOfFrame();
				}
			}
		}
	}
	// 舞蹈动画 key
	IEnumerator StartKeyDance () {
		int[] part = new int[]{};
		int ListLength = GameKeyAnimationData.List.Length;
		for (int i = 0;i < ListLength;i++) {
			if (GameKeyAnimationData.List[i] == 1) {
				part = GameKeyAnimationData.AnimationPart1;	
			}
			if (GameKeyAnimationData.List[i] == 2) {
				part = GameKeyAnimationData.AnimationPart2;	
			}
			if (GameKeyAnimationData.List[i] == 3) {
				part = GameKeyAnimationData.AnimationPart3;	
			}
			for(int j = 0;j < part.Length;j++) {
				if(mPlayStatus != PlayStatus.Dance) {
					yield return new WaitForEndOfFrame();
				}
				KeyCurrentAnimationName = GameKeyAnimationData.AnimationNamePre+part[j].ToString();
				Key.GetComponent<Animation>()[KeyCurrentAnimationName].speed = GameKeyAnimationData.speed;
			    Key.GetComponent<Animation>().Play(KeyCurrentAnimationName);
				while (Key.GetComponent<Animation>().isPlaying) {
					yield return new WaitForEndOfFrame();
				}
			}
		}
	}
	
	// 暂停所有角色
	private void PauseCharacterAnimation() {
		if (Singer.GetComponent<Animation>().isPlaying) {
			Singer.GetComponent<Animation>()[SingerCurrentAnimationName].speed = 0;
		}
		if (Guitar.GetComponent<Animation>().isPlaying) {
			Guitar.GetComponent<Animation>()[GuitarCurrentAnimationName].speed = 0;
		}
		if (Drum.GetComponent<Animation>().isPlaying) {
			Drum.GetComponent<Animation>()[DrumCurrentAnimationName].speed = 0;
		}
		if (Key.GetComponent<Animation>().isPlaying) {
			Key.GetComponent<Animation>()[KeyCurrentAnimationName].speed = 0;
		}
	}
	
	// 继续所有角色
	private void ResumeCharacterAnimation () {
		if (Singer.GetComponent<Animation>().isPlaying) {
			Singer.GetComponent<Animation>()[SingerCurrentAnimationName].speed = GameLaderSingerAnimationData.speed;
		}
		if (Guitar.GetComponent<Animation>().isPlaying) {
			if (IsAnimationEnd == false) {
				Guitar.GetComponent<Animation>()[GuitarCurrentAnimationName].speed = GameGuitarAnimationData.speed;
			} else {
				Guitar.GetComponent<Animation>()[GuitarCurrentAnimationName].speed = 1;
			}
		}
		if (Drum.GetComponent<Animation>().isPlaying) {
			if (IsAnimationEnd == false) {
				Drum.GetComponent<Animation>()[DrumCurrentAnimationName].speed = GameDrumAnimationData.speed;
			} else {
				Drum.GetComponent<Animation>()[DrumCurrentAnimationName].speed = 1;
			}
		}
		if (Key.GetComponent<Animation>().isPlaying) {
			Key.GetComponent<Animation>()[KeyCurrentAnimationName].speed = GameKeyAnimationData.speed;
		}
	}
	
	// 暂停跳舞
	private void PauseDance () {
		GuitarGameObject.GetComponent<GuitarGamePlay>().PauseGame();
	}
	
	// 继续跳舞
	private void ResumeDance () {
		GuitarGameObject.GetComponent<GuitarGamePlay>().ResumeGame();
	}
	
	/// <summary>
	/// Handles one note result: 0 is a miss, 1 good, 3 cool, 5 perfect, -1 a failed hold (+1 point)
	/// and -2 an unpressed note. Any positive value adds to Score and resets MissCount. The combo
	/// sprite appears from the third straight hit. Both miss kinds reset the combo and end the
	/// fever. The label shows Multiplier times the whole score.
	/// </summary>
	void ScoreAdd (float pScore,int track) {
		if (pScore == 0f) {
			// Miss 一个
			PlayAnimFlowAudio("4.13",false);
			AllCombo = false;
			GuitarGameObject.GetComponent<GuitarGamePlay>().GuitarNeckObject.GetComponent<Animation>().Play();
			MissCount ++;
			Debug.Log("MissCount                       :" + MissCount);
			ComboCount = 0;
			mComboGameObject.SetActive(false);
			CreateDanceComments(track,"miss");
			StopFever();
		} else {
			// Each hit worth 1 or more outside a fever advances FeverCombo; the 20th starts the
			// fever, after which counting stops until StopFever resets it.
			if (pScore >= 1 && isFeverTiming == false) {
				FeverCombo ++;
				if (FeverCombo >= 20) {
					StartFever ();
				}
			} 
			if (pScore == 1) {
				// 按对一个
				ComboCount ++;
				CreateDanceComments(track,"good");
			} else if (pScore == 3) {
				// cool
				ComboCount ++;
				CreateDanceComments(track,"cool");
			} else if (pScore == 5) {
				// perfect
				ComboCount ++;
				CreateDanceComments(track,"perfect");
			}
			if (pScore > 0) {
				MissCount = 0;
				Score += pScore;
				if (ComboCount > 2) {
					mComboGameObject.SetActive(true);
				}
				if (mComboGameObject.activeSelf) {
					mComboGameObject.GetComponent<Animation>().Play();
				}
			}
			if (pScore == -1) {
				// 长按失败
				Score += 1;
			} 
			if (pScore == -2) {
				// 未按-1
				AllCombo = false;
				MissCount ++;
				GuitarGameObject.GetComponent<GuitarGamePlay>().GuitarNeckObject.GetComponent<Animation>().Play();
				PlayAnimFlowAudio("4.13",false);
				Debug.Log("MissCount                       :" + MissCount);
				ComboCount = 0;
				mComboGameObject.SetActive(false);
				StopFever();
			}
		}
		// isLose keeps a later miss from starting a second failure sequence.
		if (MissCount >= 10 && isLose == false) {
			StartCoroutine(DisplayFailPanel());
		}
		mComboLabel.text = ComboCount.ToString();
		mScoreLabel.text = (Multiplier * (int)Score).ToString();
	}
	
	// 重置状态值
	private void ResetGameStateValues () {
		AllCombo = true;
		Score = 0;
		ComboCount = 0;
		MissCount = 0;
	}
	
	// 烟花
	private void StartFever () {
		isFeverTiming = true;
		if (FeverGameObject != null) {
			ParticleSystem[] tParticleSystems = FeverGameObject.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem tPar in tParticleSystems) {
				tPar.Play();
			}
		}
		GameObject.Find("FeverTime").GetComponent<Animation>().Play();
		GameObject.Find("FeverTime").GetComponent<AudioSource>().Play();
		PlayAnimFlowAudio("4.3",false);
		StartCoroutine("CountDownFeverTime");
	}
	
	// 持续10秒
	IEnumerator CountDownFeverTime () {
		float FeverDuration = 0f;
		// Fever lasts until ten seconds of frame time have been counted, while pause stops the
		// count.
		while (isFeverTiming == true && FeverDuration < 10) {
			while (mPlayStatus == PlayStatus.Pause) {
				yield return new WaitForEndOfFrame();
			}
			yield return null;
			FeverDuration += Time.deltaTime;
		}
		StopFever();
	}
	
	/// <summary>
	/// Pauses the fever particles and freezes the FeverTimeAni clip at speed 0; ResumeFever undoes
	/// both.
	/// </summary>
	private void PauseFever () {
		if (FeverGameObject != null) {
			ParticleSystem[] tParticleSystems = FeverGameObject.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem tPar in tParticleSystems) {
				tPar.Pause();
			}
		}
		if (GameObject.Find("FeverTime").GetComponent<Animation>().isPlaying) {
			GameObject.Find("FeverTime").GetComponent<Animation>()["FeverTimeAni"].speed = 0;
		}
	}
	
	private void ResumeFever () {
		if (FeverGameObject != null) {
			ParticleSystem[] tParticleSystems = FeverGameObject.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem tPar in tParticleSystems) {
				tPar.Play();
			}
		}
		if (GameObject.Find("FeverTime").GetComponent<Animation>().isPlaying) {
			GameObject.Find("FeverTime").GetComponent<Animation>()["FeverTimeAni"].speed = 1;
		}
	}
	
	/// <summary>
	/// Plays the end sound only when a fever was active, but always cancels the timer and resets
	/// FeverCombo, so any miss also clears progress toward the next fever.
	/// </summary>
	private void StopFever () {
		if (isFeverTiming == true) {
			PlayAnimFlowAudio("4.4",false);
		}
		StopCoroutine("CountDownFeverTime");
		isFeverTiming = false;
		FeverCombo = 0;
		if (FeverGameObject != null) {
			ParticleSystem[] tParticleSystems = FeverGameObject.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem tPar in tParticleSystems) {
				tPar.Stop();
			}
		}
	}
	
	// 播放完毕
	private void PlayFinished () {
		isPlayingConcert = false;
		IsAnimationEnd = true;
		PlayAnimFlowAudio("music09",true);
		StartEntranceCharater();
		mComboGameObject.SetActive(false);
		mScoreGameObject.SetActive(false);
		if (isFeverTiming == true) {
			StopFever();
		}
		StartCoroutine(PlayInstrumentsEndAnimation());
		if (mDanceType == DanceType.Drums) {
			StartCoroutine(PlayingCameraEndAnimation("CameraEndingDrum"));
		} else {
			StartCoroutine(PlayingCameraEndAnimation("CameraEndingGuitar"));
		}
		StartCoroutine(DisplayWinPanel());
	}
	
	/// <summary>
	/// Waits until PlayingCameraEndAnimation clears IsAnimationEnd, plays the result music,
	/// disables the map button and runs the score panel. At star level 2 or more it hides the
	/// panel, moves the camera to a close-up of the player's instrument and opens the screenshot
	/// capture, whose finish event leaves the scene. Lower levels leave after one second.
	/// </summary>
	IEnumerator DisplayWinPanel () {
		while (IsAnimationEnd) {
			yield return new WaitForEndOfFrame();
		}
		if (mData.IsFirstEndFromDance) {
			mData.IsFirstEndFromDance = false;
		} else {
			mData.IsEndFromDance = true;	
		}
		StopAnimFlowAudio();
		PlayAnimFlowAudio("music08",true);
		GameObject.Find("UI - Sprite Button (Id) - (map)").GetComponent<BoxCollider>().enabled = false;
		yield return StartCoroutine(OpenEndPnale());
		if (mScoreLevel >= 2) {
			if(mGameScreenshotCapture != null) {
				Debug.LogWarning("mGameScreenshotCapture is not null !!");
			}
			HidePanel(mDanceScorePanelObj);
			screenshotCameraPos = mMainCamera.transform.localPosition;
        	screenshotCameraEul = mMainCamera.transform.localEulerAngles;
        	if (mDanceType == DanceType.Drums) {
				mMainCamera.transform.localPosition = new Vector3(0.97f, 0.71f, 0.8f);
				mMainCamera.transform.localEulerAngles = new Vector3(12.38f, -180, 0f);
			} else {
				mMainCamera.transform.localPosition = new Vector3(-0.42f, 0.7f, 1.88f);
				mMainCamera.transform.localEulerAngles = new Vector3(14.32f, 175, 0f);
			}
			GameObject screenshotCaptureObj = 
			MonoBehaviour.Instantiate(Resources.Load(screenshotCaptureObjectPrefabName)) as GameObject;
			if(screenshotCaptureObj != null) {
				isSceenShotting = true;
				mGameScreenshotCapture = screenshotCaptureObj.GetComponent<GameScreenshotCapture>();
				mGameScreenshotCapture.delayShotCapture = false;
				mGameScreenshotCapture.onScreenshotProcessFinished += OnScreenshotProcessFinished;
			}
			// The only place that records a win; CleanContent stores this flag in mData.
			mDanceResult = true;
		} else {
			yield return new WaitForSeconds(1f);
			OnScreenshotProcessFinished();
		}
	}
	
	/// <summary>
	/// Failure sequence: it freezes the chart, the fever and the band and stops the named dance
	/// coroutines. It then plays the break clips and waits for isFailedAnimationEnd to clear before
	/// running the score panel. The first failure offers Try Again; after a replay it leaves
	/// directly.
	/// </summary>
	IEnumerator DisplayFailPanel () {
		isPlayingConcert = false;
		isLose = true;
		mComboGameObject.SetActive(false);
		mScoreGameObject.SetActive(false);
		isFailedAnimationEnd = true;
		PauseDance();
		if (isFeverTiming == true) {
			StopFever();
		}
		StopAnimFlowAudio();
		PlayAnimFlowAudio("4.5",false);
		PauseCharacterAnimation();
		StopCoroutine("StartConcertAnimation");
		StopCoroutine("StartSingerDance");
		StopCoroutine("StartGuitarDance");
		StopCoroutine("StartDrumDance");
		StopCoroutine("StartKeyDance");
		StartCoroutine(PlayFailEndAnimation());
		while (isFailedAnimationEnd) {
			yield return new WaitForEndOfFrame();
		}
		StopAnimFlowAudio();
		PlayAnimFlowAudio("music08",true);
		GameObject.Find("UI - Sprite Button (Id) - (map)").GetComponent<BoxCollider>().enabled = false;
		yield return StartCoroutine(OpenEndPnale());
		if (!IsReplay) {
			ChangePlayStatus(PlayStatus.ShowTryAgain);
		} else {
			OnScreenshotProcessFinished();
		}
	}
	
	// 最终打开分数界面
	IEnumerator OpenEndPnale () {
		ChangePlayStatus(PlayStatus.ShowScorePanle);
		PauseCharacterAnimation();
		// ChangePlayStatus above assigns mDanceScorePanelObj right away, so this wait normally
		// passes at once.
		while (mDanceScorePanelObj == null) {
			yield return new WaitForEndOfFrame();
		}
		CalculateScore();
		UILabel tMakeUp = mDanceScorePanelObj.transform.FindChild("Scores").FindChild("Label_makeup").GetComponent<UILabel>();
		UILabel tDress = mDanceScorePanelObj.transform.FindChild("Scores").FindChild("Label_dressup").GetComponent<UILabel>();
		UILabel tSpa = mDanceScorePanelObj.transform.FindChild("Scores").FindChild("Label_spa").GetComponent<UILabel>();
		UILabel tDance = mDanceScorePanelObj.transform.FindChild("Scores").FindChild("Label_concert").GetComponent<UILabel>();
		UILabel tTotalScore = mDanceScorePanelObj.transform.FindChild("Label_score").GetComponent<UILabel>();
		tMakeUp.text = mMakeupScore.ToString();
		tDress.text = mDressScore.ToString();
		tSpa.text = mSpaScore.ToString();
		tDance.text = mDanceScore.ToString();
		tTotalScore.text = "0";
		// 赋值 未激活 然后按顺序激活
		tMakeUp.enabled = false;
		tDress.enabled = false;
		tSpa.enabled = false;
		tDance.enabled = false;
		tTotalScore.enabled = false;
		yield return new WaitForSeconds(1);
		yield return new WaitForSeconds(0.3f);
		tMakeUp.enabled = true;
		yield return new WaitForSeconds(0.3f);
		tDress.enabled = true;
		yield return new WaitForSeconds(0.3f);
		tSpa.enabled = true;
		yield return new WaitForSeconds(0.3f);
		tDance.enabled = true;
		tTotalScore.enabled = true;
		float tScore = mTotalScore;
		float tCountScore = 0;
		AudioSource tAudioSource = tTotalScore.transform.GetComponentInChildren<AudioSource>();
		if (TallenorGlobalDefs.Settings_MusicIsOn) {
			tAudioSource.Play();
		}
		while (tCountScore < tScore) {
			tCountScore += Time.deltaTime * tScore / 1.8f;
			// Clamping keeps the last step from showing more than the real total.
			if (tCountScore > tScore) {
				tCountScore = tScore;
			}
			tTotalScore.text = ((int)tCountScore).ToString();
			yield return new WaitForEndOfFrame();
		}
		tAudioSource.Stop();
		Animation tFristStarAni = GameObject.Find("UI - Obj - Stars").GetComponent<Animation>();
		// Fan gain depends on the star level; Random.Range with ints excludes its upper bound, so
		// level 5 gives 300001 to 500000 and level 1 gives 30000 to 50000.
		if (mScoreLevel == 5) {
			mData.addBandFans = UnityEngine.Random.Range(300001,500001);
			tFristStarAni.Play("Dance_UI_Star5");
		} else if (mScoreLevel == 4){
			mData.addBandFans = UnityEngine.Random.Range(200001,300001);	
			tFristStarAni.Play("Dance_UI_Star4");
		} else if (mScoreLevel == 3){
			mData.addBandFans = UnityEngine.Random.Range(100001,200001);
			tFristStarAni.Play("Dance_UI_Star3");
		} else if (mScoreLevel >= 2) {
			mData.addBandFans = UnityEngine.Random.Range(50001,100001);
			tFristStarAni.Play("Dance_UI_Star2");
		} else {
			mData.addBandFans = UnityEngine.Random.Range(30000,50001);
			tFristStarAni.Play("Dance_UI_Star1");
		}
		mData.bandConcerts++;
		// Each concert is counted; band rank decreases by one only for level 2 or more without a
		// failure.
		if (mScoreLevel >= 2 && isLose == false) {
			mData.bandRank -= 1;
		}
		mData.RandomBandFans(true, true);
		Debug.LogWarning("ssssss ");
		yield return new WaitForSeconds(3.5f);
	}

	/// <summary>
	/// Starts the losing camera for the chosen instrument, disables the lane camera and plays the
	/// break clips on guitar and drum at speed 1. It waits only for the chosen instrument's clip,
	/// freezes the band and clears isFailedAnimationEnd.
	/// </summary>
	IEnumerator PlayFailEndAnimation () {
		if (mDanceType == DanceType.Drums) {
			StartCoroutine(PlayingCameraEndAnimation("CameraDrumLose"));
		} else {
			StartCoroutine(PlayingCameraEndAnimation("CameraGuitarLose"));
		}
		DanceCamera.enabled = false;
		Drum.GetComponent<Animation>().Play("drum_break");
		DrumCurrentAnimationName = "drum_break";
		Drum.GetComponent<Animation>()["drum_break"].speed = 1;
		Guitar.GetComponent<Animation>().Play("guitar_break");
		GuitarCurrentAnimationName = "guitar_break";
		Guitar.GetComponent<Animation>()["guitar_break"].speed = 1;
		if (mDanceType == DanceType.Guitar) {
			while (Guitar.GetComponent<Animation>().IsPlaying("guitar_break")) {
				yield return new WaitForEndOfFrame();
			}
		} else {
			while (Drum.GetComponent<Animation>().IsPlaying("drum_break")) {
				yield return new WaitForEndOfFrame();
			}
		}
		PauseCharacterAnimation();
		if (isFailedAnimationEnd) {
			isFailedAnimationEnd = false;
		}
	}
	
	// 乐器演奏完毕后的动画
	IEnumerator PlayInstrumentsEndAnimation () {
		DanceCamera.enabled = false;
		Drum.GetComponent<Animation>().Play("drum_win");
		DrumCurrentAnimationName = "drum_win";
		Drum.GetComponent<Animation>()["drum_win"].speed = 1;
		for (int tPartIndex = 1;tPartIndex < 4;tPartIndex++) {
			string tClipName = "guitar_win_part"+tPartIndex.ToString();
			Guitar.GetComponent<Animation>().Play(tClipName);
			GuitarCurrentAnimationName = tClipName;
			Guitar.GetComponent<Animation>()[GuitarCurrentAnimationName].speed = 1;
			while (Guitar.GetComponent<Animation>().isPlaying) {
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	// 摄像机 结束动画
	IEnumerator PlayingCameraEndAnimation (string aniName) {
		Debug.LogWarning(animationCameraEntranceTrans.GetComponent<Animation>().clip.name);
		animationCameraEntranceTrans.GetComponent<Animation>().Stop();
		animationCameraEntranceTrans = GameObject.FindWithTag(aniName).transform;
		Transform tCameraEndPosTrans = GameObject.FindWithTag(aniName+"_Pos").transform;
		Transform tCameraEndFocusTrans = GameObject.FindWithTag(aniName+"_Focus").transform;
		animationCameraEntranceTrans.GetComponent<Animation>().Play();
		animationCameraEntranceTrans.GetComponent<Animation>()[animationCameraEntranceTrans.GetComponent<Animation>().clip.name].speed = 1;
		while (animationCameraEntranceTrans.GetComponent<Animation>().isPlaying) {
			yield return new WaitForEndOfFrame();
			mMainCamera.transform.position = tCameraEndPosTrans.position;
			mMainCamera.transform.LookAt(tCameraEndFocusTrans);
		}
		if (IsAnimationEnd) {
			IsAnimationEnd = false;
		}
		if (isFailedAnimationEnd) {
			isFailedAnimationEnd = false;
		}
	}

	// 截图完成
	private void OnScreenshotProcessFinished () {
		isSceenShotting = false;
		HidePanel(mDanceScorePanelObj);
		mPlayStatus = PlayStatus.None;
		mGameMainController.WillSwitchNextScene(GameSceneId.Map);
		PlayEnd();
	}
	
	// 计算分数
	private void CalculateScore () {
		mSpaScore = (GameScoreManager.SharedScore.SceneScore(GameSceneNames.SPA) * Multiplier);
		mMakeupScore = (GameScoreManager.SharedScore.SceneScore(GameSceneNames.MakeUp) * Multiplier);
		mDressScore = (GameScoreManager.SharedScore.SceneScore(GameSceneNames.DressUp) * Multiplier);
		mDanceScore = (int)Score * Multiplier;
		mTotalScore = mSpaScore + mMakeupScore + mDressScore;
		if (mRockType == RockType.Easy) {
			int tScore = mTotalScore + mDanceScore;
			if (tScore <= EasyScore[0] * Multiplier) {
				mScoreLevel = 1;
			} else if (tScore <= EasyScore[1] * Multiplier) {
				mScoreLevel = 2;
			} else if (tScore <= EasyScore[2] * Multiplier) { 
				mScoreLevel = 3;
			} else if (tScore <= EasyScore[3] * Multiplier) {
				mScoreLevel = 4;
			} else {
				mScoreLevel = 5;
			}
			mTotalScore = tScore;
		} else if (mRockType == RockType.Normal) {
			mSpaScore = (int)(mSpaScore * 1.5f);
			mMakeupScore = (int)(mMakeupScore * 1.5f);
			mDressScore = (int)(mDressScore * 1.5f);
			mTotalScore = mSpaScore + mMakeupScore + mDressScore + mDanceScore;
			int tScore = mTotalScore;
			if (tScore <= NormalScore[0] * Multiplier) {
				mScoreLevel = 1;
			} else if (tScore <= NormalScore[1] * Multiplier) {
				mScoreLevel = 2;
			} else if (tScore <= NormalScore[2] * Multiplier) { 
				mScoreLevel = 3;
			} else if (tScore <= NormalScore[3] * Multiplier) {
				mScoreLevel = 4;
			} else {
				mScoreLevel = 5;
			}
			mTotalScore = tScore;
		} else if (mRockType == RockType.Hard) {
			mSpaScore = (int)(mSpaScore * 2.5f);
			mMakeupScore = (int)(mMakeupScore * 2.5f);
			mDressScore = (int)(mDressScore * 2.5f);
			mTotalScore = mSpaScore + mMakeupScore + mDressScore + mDanceScore;
			int tScore = mTotalScore;
			if (tScore <= HardScore[0] * Multiplier) {
				mScoreLevel = 1;
			} else if (tScore <= HardScore[1] * Multiplier) {
				mScoreLevel = 2;
			} else if (tScore <= HardScore[2] * Multiplier) { 
				mScoreLevel = 3;
			} else if (tScore <= HardScore[3] * Multiplier) {
				mScoreLevel = 4;
			} else {
				mScoreLevel = 5;
			}
			mTotalScore = tScore;
		}
	}
	
	// 创建评论
	public void CreateDanceComments (int track,string spriteName) {
		GameObject tDanceComment = GameObject.Instantiate(mDanceCommentsPerfab) as GameObject;
		tDanceComment.transform.SetParent(mCenterUIPanelObj.transform);
		if (CommentsList.Count == 1) {
			Destroy(CommentsList[0] as GameObject);
		}
		CommentsList.Clear();
		tDanceComment.transform.localPosition = new Vector3(0 + 0,40,0);
		tDanceComment.transform.localEulerAngles = Vector3.zero;
		tDanceComment.transform.localScale = Vector3.one;
		tDanceComment.GetComponent<UISprite>().spriteName = spriteName;
		CommentsList.Add(tDanceComment);
	}
	
	// 手指按下可以拨动吉他弦
	protected override void InitSceneGestureTypes() {
		base.InitSceneGestureTypes();
		mValidGestureTypes |= TallenorGestureType.Down | TallenorGestureType.Up;
	}

	protected override bool AllowSceneTouch {
		get {
			return base.AllowSceneTouch;
		}
	}
	
	/// <summary>
	/// Picks an object under the finger with the lane camera and its culling mask. The character at
	/// index 12 of its name is a 1-based lane number, so "3" there becomes track 2, pressed on
	/// KeyboardControl.
	/// </summary>
	protected override bool ProcessScenePress(FingerDownEvent pDownEvent) {
		if(base.ProcessScenePress(pDownEvent)) {
			return true;
		}
		GameObject tPickedObject = TallenorGlobalDefs.PickObject(DanceCamera, pDownEvent.Position, DanceCamera.cullingMask);
		if(tPickedObject != null) {
			int track = int.Parse(tPickedObject.name.Substring(12,1)) - 1;
			GuitarGameObject.GetComponent<KeyboardControl>().OnStringChange(track,true);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Releases the lane under the lifted finger. When nothing is hit, every lane button is reset,
	/// so a finger lifted off the lanes does not leave one held.
	/// </summary>
	protected override bool ProcessSceneUp(FingerUpEvent pUpEvent) {
		if(base.ProcessSceneUp(pUpEvent)) {
			return true;
		}
		GameObject tPickedObject = TallenorGlobalDefs.PickObject(DanceCamera, pUpEvent.Position, DanceCamera.cullingMask);
		if(tPickedObject != null) {
			int track = int.Parse(tPickedObject.name.Substring(12,1)) - 1;
			GuitarGameObject.GetComponent<KeyboardControl>().OnStringChange(track,false);
			return true;
		}
		GuitarGameObject.GetComponent<KeyboardControl>().RestAllButton();
		return false;
	}
	
	/// <summary>
	/// Restarts the concert without leaving the scene. It stops gameplay and the named dance
	/// coroutines, swaps the drum outfits back, destroys the spawned band, props and audio sources,
	/// and resets every counter and flag. It then lowers the stage, fades the floor out,
	/// reinitializes the chart object and rebuilds the band from CreateCharate. IsReplay stays
	/// true.
	/// </summary>
	private void RePlay () {
		IsReplay = true;
		// 清空入口界面舞台判定
		PauseDance();
		GuitarGameObject.GetComponent<KeyboardControl>().InitDta();
		// The swap back must come before the Drum member is destroyed, because after
		// ChangeCharaterBand the player's meshes are children of Drum.
		if (mDanceType == DanceType.Drums) {
			ChangeCharaterBand();
		}
		GuitarGameObject.GetComponent<GuitarGamePlay>().ClearData();
		StopCoroutine("StartConcertAnimation");
		StopCoroutine("StartSingerDance");
		StopCoroutine("StartGuitarDance");
		StopCoroutine("StartDrumDance");
		StopCoroutine("StartKeyDance");
		
		// 清除入口界面奔跑音频
		if (mCharacterRootTrans.GetComponent<AudioSource>() != null) {
			Destroy(mCharacterRootTrans.GetComponent<AudioSource>());
		}
		if (mCharacterTrans.GetComponent<AudioSource>() != null) {
			Destroy(mCharacterTrans.GetComponent<AudioSource>());
		}
		
		if (mCharacterRootTrans) {
			mCharacterRootTrans.localPosition = Vector3.zero;
		}
		
		if (mCharacterRootTrans != null) {
			mCharacterRootTrans.gameObject.SetActive(false);
		}
		if (mCharacterTrans != null) {
			mCharacterTrans.gameObject.SetActive(false);
		}
		if (Singer != null) {
			if (TallenorDressController.SharedController != null) {
				TallenorDressController.SharedController.CleanDressCharacter(Singer.transform);
			}
			UnityEngine.Object.Destroy(Singer);
		}
		if (Drum != null && Drum != mCharacterTrans.gameObject) {
			if (TallenorDressController.SharedController != null) {
				TallenorDressController.SharedController.CleanDressCharacter(Drum.transform);
			}
			UnityEngine.Object.Destroy(Drum);
		}
		if (Guitar != null && Guitar != mCharacterTrans.gameObject) {
			if (TallenorDressController.SharedController != null) {
				TallenorDressController.SharedController.CleanDressCharacter(Guitar.transform);
			}
			UnityEngine.Object.Destroy(Guitar);
		}
		if (Key != null) {
			if (TallenorDressController.SharedController != null) {
				TallenorDressController.SharedController.CleanDressCharacter(Key.transform);
			}
			UnityEngine.Object.Destroy(Key);
		}
		Singer = null;
		Drum = null;
		Key = null;
		
		isFeverTiming = false;
		FeverCombo = 0;
		AllCombo = true;
		Score = 0f;
		ComboCount = 0;
		MissCount = 0;
		isPlayingEntrace = false;
		isPlayingCountDown = false;
		isPlayingConcert = false;
		isLose = false;
		isSceenShotting = false;
		SingerCurrentAnimationName = string.Empty;
		GuitarCurrentAnimationName = string.Empty;
		DrumCurrentAnimationName = string.Empty;
		KeyCurrentAnimationName = string.Empty;
		mDanceResult = false;
		IsAnimationEnd = false;
		isFailedAnimationEnd = false;
		mTotalScore = 0;
		mDanceScore = 0;
		mDressScore = 0;
		mMakeupScore = 0;
		mSpaScore = 0;
		mScoreLevel = 0;
		
		mDanceFloorMaterial.SetColor("_TintColor",new Vector4(0.5f,0.5f,0.5f,0));
		mDanceSceneRoot.transform.localPosition = new Vector3(mDanceSceneRoot.transform.localPosition.x, -1, 0);
		
		foreach (GameObject tGameObject in InstrumentObjs) {
			UnityEngine.Object.Destroy(tGameObject);
		}
		InstrumentObjs.Clear();
		mComboGameObject.SetActive(false);
		mScoreGameObject.SetActive(false);
		mPlayStatus = PlayStatus.None;
		// Finds the gameplay object again and calls InitData to reset it after the ClearData
		// above.
		GuitarGameObject = GameObject.Find("Guitar");
		GuitarGameObject.GetComponent<GuitarGamePlay>().InitData();
		DanceCamera.enabled = true;
		StartCoroutine(CreateCharate());
	}
	
	/// <summary>
	/// After a purchase through the scene lock mask, moves on to instrument choice before the base
	/// handler runs.
	/// </summary>
	protected override void OnSceneLockMaskProcessFinished (GameButtonId pButtonId) {
		switch (pButtonId) {
		case GameButtonId.Store_Mini_BuySucceed : 
			ChangePlayStatus(PlayStatus.ShowChooseInstrumentPanel);
			break;
		default :
			break;
		}
		base.OnSceneLockMaskProcessFinished(pButtonId);
	}
	
	/// <summary>
	/// Unlocks the drums button after a successful purchase, and shows the gray overlay again for
	/// any store result.
	/// </summary>
	private void OnMiniStoreFinished (GameStoreController.EventState pState) {
		if(pState == GameStoreController.EventState.BuySuccessful) {
			GameObject.Find("Button_Drums_lock").SetActive(false);
			GameObject.Find("Button_Drums").GetComponent<BoxCollider>().enabled = true;
		}
		GameObject.Find("danceGray").GetComponent<UITexture>().enabled = true;
	}
}
