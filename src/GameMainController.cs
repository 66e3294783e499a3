/*
 * A single persistent controller starts the app and runs every scene switch. On the first Update
 * it builds the scene table, gesture recognizers and shared data, then creates the Main scene
 * manager directly. Later, a scene manager's exit calls OnSceneWillExit, which starts
 * SceneSwitchTransition; that coroutine waits on flags set by the other interface callbacks to
 * retire the old manager, activate the next one through ActivateWillEnteredScene, and run a
 * loading overlay. The IsReadyFor* properties read mGameStatus and mSceneTransitionIsPlaying to
 * tell managers when they may init, play or exit. The class also owns the background music source,
 * skinned-model swapping, the screen mask and automatic screenshots.
 */
using System.Collections.Generic;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using UnityEngine;

[AddComponentMenu("Game/Main Controller")]
public class GameMainController : MonoBehaviour, ITallenorSceneManagerController
{
	/// <summary>
	/// Lifecycle stage: Start sets Init, and the first Update runs the Init branch and moves
	/// through Prepare to Play in the same frame.
	/// </summary>
	private enum GameStatus
	{
		Non,
		Init,
		Prepare, //Refresh data for new scenc
		SwitchScene, //Play scene transition effect
		Play //Wait for player touch
	}
	
	/* implementation of ITallenorSceneManagerController */
	void ITallenorSceneManagerController.OnSceneWillEnter(TallenorSceneManagerBase pSceneManager)
	{
		// Polled by SceneSwitchTransition after ActivateWillEnteredScene; ActivateWillEnteredScene
		// clears it first, so only the new manager's callback counts.
		mNewSceneWillEnter = true;
	}
	
	void ITallenorSceneManagerController.OnSceneDidEnter(TallenorSceneManagerBase pSceneManager)
	{
		mNewSceneDidEnter = true;
	}
	
	void ITallenorSceneManagerController.OnSceneWillExit(TallenorSceneManagerBase pSceneManager)
	{
		// Only the current manager's exit starts a transition; exits reported by any other manager
		// are ignored here.
		if (pSceneManager != mCurrSceneManager) 
		{
			return;
		}
		// When the incoming scene is marked additive, the leaving manager is retained, so the
		// coroutine parks it in mRetainedSceneManagers instead of destroying it.
		if (mSceneManagerDatas.ContainsKey(mWillEnteredSceneId)) 
		{
			mCurrSceneManager.IsSceneRetained = mSceneManagerDatas[mWillEnteredSceneId].isAdditive;
		}

		// Cleared before the coroutine starts so it waits for this exit's OnSceneDidExit and not a
		// stale one.
		mOldSceneDidExit = false;
		StartCoroutine(SceneSwitchTransition());
	}
	
	void ITallenorSceneManagerController.OnSceneDidExit(TallenorSceneManagerBase pSceneManager)
	{
		// Every exiting manager is hidden; a non-current one is destroyed at once, while the
		// current one is left for SceneSwitchTransition to retain or destroy.
		pSceneManager.gameObject.SetActive(false);
		if (pSceneManager != mCurrSceneManager) 
		{
			Destroy(pSceneManager.gameObject);		
			return;
		}
		mOldSceneDidExit = true;
	}
	
	TapRecognizer ITallenorSceneManagerController.GestureTapRecognizer
	{
		get
		{
			return mTapRecognizer;
		}
	}
	
	DragRecognizer ITallenorSceneManagerController.GestureDragRecognizer
	{
		get
		{
			return mDragRecognizer;
		}
	}
	
	PinchRecognizer ITallenorSceneManagerController.GesturePinchRecognizer
	{
		get 
		{
			return mPinchRecognizer;
		}
	}
	
	SwipeRecognizer ITallenorSceneManagerController.GestureSwipeRecognizer
	{
		get 
		{
			return mSwipeRecognizer;
		}
	}
	
	DragRecognizer ITallenorSceneManagerController.GestureTwoFingerDragRecognizer
	{
		get
		{
			return mTwoFingerDragRecognizer;
		}
	}
	
	FingerDownDetector ITallenorSceneManagerController.GestureFingerDownRecognizer
	{
		get 
		{
			return mFingeDown;
		}
	}
	
	FingerUpDetector ITallenorSceneManagerController.GestureFingerUpRecognizer
	{
		get 
		{
			return mFingeUp;
		}
	}
	
	Transform ITallenorSceneManagerController.SceneContentRootTrans
	{
		get
		{
			return mSceneContentRootTrans;
		}
	}
	
	Transform ITallenorSceneManagerController.SceneBackgroundRootTrans
	{
		get
		{
			return mSceneBackgroundRootTrans;
		}
	}
	
	Transform ITallenorSceneManagerController.SceneUIRootTrans
	{
		get
		{
			return mUIRootTrans;
		}
	}
	
	bool ITallenorSceneManagerController.IsReadyForSceneInit
	{
		get 
		{
			// Scene init is allowed during Prepare or Play; play and exit below also require that
			// no transition phase is holding the gates.
			return (mGameStatus == GameStatus.Play || mGameStatus == GameStatus.Prepare);
		}		
	}
	
	bool ITallenorSceneManagerController.IsReadyForScenePlay
	{
		get 
		{
			return (mGameStatus == GameStatus.Play && !mSceneTransitionIsPlaying);
		}		
	}
	
	bool ITallenorSceneManagerController.IsReadyForSceneExit
	{
		get 
		{
			return (mGameStatus == GameStatus.Play && !mSceneTransitionIsPlaying);
		}	
	}
	/* implementation of ITallenorSceneManagerController */
	
	private GameStatus mGameStatus;
	private GameData mData;
	private GamePluginManager mPluginManager;
	private TallenorDressController mDressController;
	/// <summary>
	/// Makes the dress data and basic dress load only once, during the first scene transition.
	/// </summary>
	private bool mBasicDressStartPrepared;
    /// <summary>
    /// Name of the clip last loaded; PlayBgMusic compares against it to choose between resuming and
    /// loading a new clip.
    /// </summary>
    private string mCurrBgMusicName;
    private GameBgMusicContentInfo mGameBgMusinContentInfo;
    /// <summary>
    /// Blocks repeated WantEndGame calls; AskForGameQuitPromptFinished clears it when a quit is
    /// cancelled.
    /// </summary>
    private bool mGameQuitIsProcessing;	
	
	
	//Global variables
	private Transform  mScreenRootTrans;
	private Transform mUIRootTrans;
	private Transform mSceneRootTrans;
	private Transform mSceneContentRootTrans;
	private Transform mSceneCharacterMainBoneTrans;
	private Transform mSceneBackgroundRootTrans;
	private Transform mSceneCharacterRootTrans;
	private Transform mSceneMainCharacterTrans;
	private Camera mSceneMainCamera;
	private ParticleSystem mSceneMainCharacterSuitEffect;
	private GameGesturePanel mGesturePanel;	
	private TallenorUIScreenMask mScreenMask;
	
	//Gesture Recognizers
	private TapRecognizer   mTapRecognizer;
	private DragRecognizer mDragRecognizer;
	private DragRecognizer mTwoFingerDragRecognizer;
	private PinchRecognizer mPinchRecognizer;    
	private SwipeRecognizer mSwipeRecognizer;
	private LongPressRecognizer mPressRecognizer;
	private FingerDownDetector mFingeDown;
	private FingerUpDetector mFingeUp;
	
	//Scene Management
	private Dictionary<GameSceneId,GameSceneData> mSceneManagerDatas;
	/// <summary>
	/// Inactive managers kept for reuse, keyed by scene id; the transition adds to it and
	/// ActivateWillEnteredScene removes entries on reuse or when history is cut back.
	/// </summary>
	private Dictionary<GameSceneId, GameSceneManagerBase> mRetainedSceneManagers;
	/// <summary>
	/// Visit history used as a back stack; the last element is the current scene.
	/// </summary>
	private List<GameSceneId> mPassedSceneIds;
	/// <summary>
	/// Target of the next switch; reset to Non only when a manager is freshly created.
	/// </summary>
	private GameSceneId mWillEnteredSceneId;
	private GameSceneManagerBase mCurrSceneManager;
	/// <summary>
	/// Pool of overlay prefabs; one is picked at random for each switch.
	/// </summary>
	private List<GameTransitionData> mSceneTransitionDatas;
	/// <summary>
	/// True while the overlay phases hold scene play and exit; it is toggled several times inside
	/// SceneSwitchTransition.
	/// </summary>
	private bool mSceneTransitionIsPlaying;
	private bool mOldSceneDidExit;
	private bool mNewSceneWillEnter;
	private bool mNewSceneDidEnter;
	private bool mTransitionIsRunning;
	
	/// <summary>
	/// Assigned by the first instance in Awake; later instances remove their own component.
	/// </summary>
	private static GameMainController mSharedController = null;
	public static GameMainController SharedController
	{
		get
		{
			return mSharedController;
		}
	}
	
	public GameSceneId CurSceneId
	{
		get
		{
			// Needs a current manager; SceneSwitchTransition sets mCurrSceneManager to null
			// between retiring the old scene and activating the new one.
			return mCurrSceneManager.SceneId;
		}
	}
	
	public string CurSceneName
	{
		get
		{
			// Returns the name registered in the shared GameData table, or an empty string when
			// the scene has none.
			if (GameData.SharedData.mSceneName.ContainsKey(CurSceneId))
			{
				return GameData.SharedData.mSceneName[CurSceneId];
			}
            return string.Empty;
		}
	}
    
	public Transform ScreenRootTrans
	{
		get
		{
			return mScreenRootTrans;	
		}
	}
	
	public Transform SceneRootTrans
	{
		get
		{
			return mSceneRootTrans;	
		}
	}
	
	public Transform SceneCharacterRootTrans
	{
		get
		{
			return mSceneCharacterRootTrans;	
		}
	}
	
	
	public Transform SceneCharacterMainBoneTrans
	{
		get 
		{
			return mSceneCharacterMainBoneTrans;
		}
	}
	
	public Transform SceneCharacterTrans
	{
		get
		{
			return mSceneMainCharacterTrans;
		}
	}
	public TallenorUIScreenMask MainScreenMask
	{
		get
		{
			return mScreenMask;
		}
	}
    
	public float SceneContentScaleMaxRatio
	{
		get
		{
			return 6.0f;
		}
	}
		
	/// <summary>
	/// Pending screenshot paths; isFlyingPhotos reports idle only when this is empty and the
	/// counter is zero.
	/// </summary>
	public List<string> lastScreenshotPath = new List<string>();
	public string ScreenshotPath
	{
		get
		{
			// Fixed file in the temporary cache, with the platform's default image extension.
			return Application.temporaryCachePath + "/Zenmenia." + TallenorPlatformSpecialSettings.DefaultImageFormat;
		}
	}
	
	public string ScreenshotScenePath
	{
		get
		{
			// Reading this property also stores the scene name in NewPhotoSceneId.
			string tScene = CurSceneName;
			NewPhotoSceneId = tScene;
			if (string.IsNullOrEmpty(tScene)) 
			{
				// The path is still built on an empty name, giving a file name made of only the
				// extension.
				Debug.LogError("current scene didn't defiend scene name,add scene name in gamedata.cs");
			}
            return Application.persistentDataPath + "/" + tScene + "." + TallenorPlatformSpecialSettings.DefaultImageFormat;
		}
	}
	
	public string BandPhotoPath(GameSceneId pSceneId)
	{
		// Scenes not allowed for auto screenshots get an empty path; an allowed scene must have a
		// name entry, because the indexer below is used without a check.
		if (!mData.AllowAutoScreenshotScene.Contains(pSceneId))
		{
			return string.Empty;
		}
		string tScene = mData.mSceneName[pSceneId];
        return Application.persistentDataPath + "/" + tScene + "." + TallenorPlatformSpecialSettings.DefaultImageFormat;
	}    
	
	public GameSceneId PreExitSceneId
	{
		get
		{
			return mPreExitSceneId;
		}
	}
	
	public string NewPhotoSceneId
	{
		get
		{
			return mNewPhotoSceneId;
		}
		set
		{
			mNewPhotoSceneId = value;
		}
	}
    
	public bool ShouldCheckDailyPresent
	{
		get;
		set;
	}
	
	public bool ScreenPopupIsShowing
	{
		get;
		set;
	}
	
	public bool SceneSwitchTransitionFinished
	{
		get;
		set;
	}
	
	public bool IsLowEndDevice
	{
		get;
		set;
	}
    
    public bool IsHeighEndDevice
    {
        get;
        set;
    }
	
	
	public bool HaveUsedMiniGameTip
	{
		get
		{
			// Only the key's presence matters; its stored value is not read.
			return PlayerPrefs.HasKey("haveUsedTip");
		}
	}

	public float RoleHairColorValue
	{
		get;
		set;
	}
	
	private void PrepareGamePlay(string pLocation)
	{
		// The fade runs as a coroutine, so status turns to Play at once while the mask is still
		// fading over one second; disabling the collider lets touches through.
		StartCoroutine(mScreenMask.FadeMask(new Color(1, 1, 1, 0), 1.0f));
//		Once GamePlay,set MaskCollider to false.
		mScreenMask.ColliderEnabled = false;
		mGameStatus = GameStatus.Play;
	}
	
	private void Awake()
	{
        // Duplicate controllers remove only this component, leaving their GameObject in place.
        if (mSharedController)
        {
            Destroy(this);
            return;
        }
		
		// Keeps the controller alive across scene loads so the scene history and music survive.
		DontDestroyOnLoad(this);
		mSharedController = this;
		
		GetComponent<AudioSource>().volume = 0.7f;
	}

	// Use this for initialization
	private void Start () 
	{
		// References must be resolved first, since the screen mask is used on the next lines.
		InitGlobalRefences();
		
		// Opaque white mask with its collider on blocks input until PrepareGamePlay fades it out.
		mScreenMask.MaskColor = Color.white;
		mScreenMask.ColliderEnabled = true;
		
		mGameStatus = GameStatus.Init;
	}
	
	private void OnApplicationPause(bool pPause)
	{
		// Progress is saved when the app is paused; on resume, local notifications are cleared and
		// the daily present is flagged for another check.
		if (pPause)
		{
			if (mData != null) 
			{
				mData.SaveRecord();
			}
		}
		else
		{
            if (mPluginManager != null)
            {
                // clear all local notification
                mPluginManager.CleanLocalNotifications();
            }

            ShouldCheckDailyPresent = true;
		}					
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The Init branch runs once because it advances the status; scene data must exist before
		// ActivateWillEnteredScene, and InitDataConfigurations sets mData, which the minute
		// counter below uses.
		switch (mGameStatus)
		{
		case GameStatus.Init:
		{							
			InitSceneDatas();
			InitGestureRecognizers();
			InitDataConfigurations();
			
			// Main is created directly, without SceneSwitchTransition, so no overlay plays at
			// startup.
			mWillEnteredSceneId = GameSceneId.Main;
			ActivateWillEnteredScene();
			
			mGameStatus = GameStatus.Prepare;			
			//Do something else for prepare Game Play					
			PrepareGamePlay("Main");			
		}
		break;				
		}
		
		// Back-key handling only reaches the scene in Play state; see ProcessBackKeyEvent.
		if (mPluginManager != null && mPluginManager.BackKeyIsTouched) 
		{
			ProcessBackKeyEvent();
		}
		// Adds one to GameDuration each time more than 60 seconds pass since the last count; for
		// example with mGameTime 61 and Time.time 125, 64 > 60 so it counts and mGameTime becomes
		// 125.
		if (Time.time - mGameTime > 60)
		{
			mGameTime = Time.time;
			mData.GameDuration += 1;
		}
		// Debug shortcut that only fires in the macOS editor.
		if (Application.platform == RuntimePlatform.OSXEditor && 
		    Input.GetKeyDown(KeyCode.U)) 
		{
			GameData.SharedData.GodAddFans();
		}
	}
	
	/* scene management */
	public void WillSwitchNextScene(GameSceneId pSceneId)
	{
		// Only records the target and the leaving scene; the switch itself starts when the current
		// manager exits and calls OnSceneWillExit.
		mWillEnteredSceneId = pSceneId;
		mPreExitSceneId = mCurrSceneManager.SceneId;
	}
	
	public void WillReturnPrevScene()
	{
		// Pops the current scene and targets the one beneath; for example [Main, Map, Spa] becomes
		// [Main, Map] with Map as target. With one entry or none, history is cleared and Map is
		// targeted.
		if (mPassedSceneIds.Count > 1)
		{						
			mPassedSceneIds.RemoveAt(mPassedSceneIds.Count - 1);
			WillSwitchNextScene(mPassedSceneIds[mPassedSceneIds.Count - 1]);
		}
		else
		{
			mPassedSceneIds.Clear();		
			WillSwitchNextScene(GameSceneId.Map);
		}
	}
	
	private void ActivateWillEnteredScene()
	{
		// Keeps history a path with no repeats: a new id is appended, and an id already present
		// cuts off everything after it. For example, entering Map from [Main, Map, Dress, Photo]
		// destroys any retained Dress and Photo managers and leaves [Main, Map].
		int tIndex = mPassedSceneIds.IndexOf(mWillEnteredSceneId);
		
		if (tIndex < 0)
		{
			mPassedSceneIds.Add(mWillEnteredSceneId);
		}
		else if (tIndex < mPassedSceneIds.Count - 1)
		{
			for (int i = mPassedSceneIds.Count - 1; i > tIndex; i--)
			{
				GameSceneId tId = mPassedSceneIds[i];
				if (mRetainedSceneManagers.ContainsKey(tId))
				{
					GameSceneManagerBase tSceneManager = mRetainedSceneManagers[tId];
					mRetainedSceneManagers.Remove(tId);
					Destroy(tSceneManager.gameObject);
				}
			}
			
			mPassedSceneIds.RemoveRange(tIndex + 1, mPassedSceneIds.Count - tIndex - 1);
		}
		
		// Reset before activation so the flags only reflect callbacks from the manager activated
		// below.
		mNewSceneWillEnter = false;
		mNewSceneDidEnter = false;
		// A retained manager is reused and reactivated; otherwise a new one is built from the
		// Resources prefab named in mSceneManagerDatas, so the id must be registered there.
		if (mRetainedSceneManagers.ContainsKey(mWillEnteredSceneId))
		{
			mCurrSceneManager = mRetainedSceneManagers[mWillEnteredSceneId];
			mRetainedSceneManagers.Remove(mWillEnteredSceneId);
			mCurrSceneManager.gameObject.SetActive(true);
			Debug.Log(Time.frameCount + " activate existed scene :" + mCurrSceneManager.SceneId);
		}
		else
		{			
			string tNameInResources = mSceneManagerDatas[mWillEnteredSceneId].managerNameInResources;
			GameObject tNewManagerObj = TallenorGlobalDefs.AddChild(
				gameObject, 
				tNameInResources, 
				Resources.Load(tNameInResources) as GameObject
			);
			// On a failed load the method returns early, leaving mCurrSceneManager unchanged.
			if (tNewManagerObj == null) 
			{
				return;
			}
			mCurrSceneManager = tNewManagerObj.GetComponent<GameSceneManagerBase>();
			mCurrSceneManager.MainController = this;
			mCurrSceneManager.SceneId = mWillEnteredSceneId;
			// Only a fresh creation resets the target id; the reuse branch leaves it set.
			mWillEnteredSceneId = GameSceneId.Non;
			Debug.Log(Time.frameCount + " create new scene :" + mCurrSceneManager.SceneId);
		}			
	}
	
	
	/* scene management */
	public Camera SceneMainCamera
	{
		get 
		{
			return mSceneMainCamera;
		}
	}
	
	public bool MusicIsOn
	{
		get 
		{
			return (TallenorGlobalDefs.Settings_MusicIsOn);	
		}
		set
		{
			// No-op when the value is unchanged; otherwise the setting is pushed to UI sound
			// volume, dress sound effects, the main audio source, the current scene and every
			// UIPlaySound under the screen root, inactive ones included.
			if (TallenorGlobalDefs.Settings_MusicIsOn == value) 
			{
				return;
			}
			TallenorGlobalDefs.Settings_MusicIsOn = value;
            // global volume, for texts, buttons...
            NGUITools.soundVolume = value ? 1f : 0f;
			// Needs mDressController, which InitDataConfigurations assigns, so this setter is only
			// usable after Init.
			mDressController.DressSoundEffectDisabled = !TallenorGlobalDefs.Settings_MusicIsOn;
            // main audio source volume
            if (GetComponent<AudioSource>() != null)
            {
                if (TallenorGlobalDefs.Settings_MusicIsOn)
                {
                    GetComponent<AudioSource>().Play();
                }
                else
                {
                    GetComponent<AudioSource>().Stop();
                }
            }
			
			if (mCurrSceneManager != null)
			{
				mCurrSceneManager.SwitchSceneSound(TallenorGlobalDefs.Settings_MusicIsOn);
			}
			
			if (mScreenRootTrans != null) 
			{
				UIPlaySound[] tSounds = mScreenRootTrans.GetComponentsInChildren<UIPlaySound>(true);
				if (tSounds != null) 
				{
					foreach (UIPlaySound tSound in tSounds) 
					{
						tSound.enabled = TallenorGlobalDefs.Settings_MusicIsOn;
					}
				}
			}
		}
	}
	
	private System.Collections.IEnumerator SceneSwitchTransition()
	{	
		// Marks the switch as running and holds scene play and exit until the close animation
		// finishes.
		SceneSwitchTransitionFinished = false;
		mSceneTransitionIsPlaying = true;
		// Random.Range with ints excludes the upper bound, so any index in the list can be chosen;
		// with one entry it is always 0.
		GameTransitionData transitionData = mSceneTransitionDatas[UnityEngine.Random.Range(0, mSceneTransitionDatas.Count)];
		GameObject tTransitionObj = Instantiate(Resources.Load(transitionData.nameInResources)) as GameObject;		
		DontDestroyOnLoad(tTransitionObj);
		bool transitionProgressComplete = true;	
		
		UILabel tLabel = tTransitionObj.GetComponentInChildren<UILabel>();
		// The overlay must contain active objects with these names, since each Find result is used
		// directly; their positions depend on the plugin manager's language.
		if (GamePluginManager.ShareManager.Language == GameLanguage.ChineseSimplified ||
		    GamePluginManager.ShareManager.Language == GameLanguage.ChineseTraditional ) 
		{
			GameObject.Find("loading_right").transform.localPosition = new Vector3(-129,-12,0);
			GameObject.Find("loading_left").transform.localPosition = new Vector3(121,0,0);
		}
		else
		{
			GameObject.Find("loading_right").transform.localPosition = new Vector3(-100,6,0);
			GameObject.Find("loading_left").transform.localPosition = new Vector3(92,0,0);
		}
		GameObject.Find("loading_right").GetComponent<UITexture>().MakePixelPerfect();
		GameObject.Find("loading_left").GetComponent<UITexture>().MakePixelPerfect();
		GameObject.Find ("LoadingAnimation").GetComponent<Animation>().Play ("close");
		// Waits for the close animation; the screenshot is then taken while the leaving scene is
		// still current.
		yield return new WaitForSeconds(1.5f);
		AutoScreenshotCapture();
		transitionProgressComplete = false;
		// First progress segment, 0 to 82 percent over one second, runs alongside the rest; its
		// callback sets transitionProgressComplete.
		StartCoroutine(ShowTransitionProgress(tTransitionObj, 0, 82, 1, () =>
 		{
			transitionProgressComplete = true;
		}));
		// Reopens the play and exit gates while waiting for the old scene's OnSceneDidExit.
		mSceneTransitionIsPlaying = false;
		while (!mOldSceneDidExit) {
			yield return new WaitForEndOfFrame();
		}
		mOldSceneDidExit = false;
		// A retained manager is parked under its id; Add throws if that id is already parked.
		if (mCurrSceneManager.IsSceneRetained)
		{
			mRetainedSceneManagers.Add(mCurrSceneManager.SceneId, mCurrSceneManager);
		}
		else
		{
			Destroy(mCurrSceneManager.gameObject);
		}
		mCurrSceneManager = null;
		if (mPluginManager.ShouldCleanAssetsAfterSceneExited) 
		{
			yield return StartCoroutine(TallenorGlobalDefs.CleanUnusedAssets());
		}
		// First switch only: dress data and then the basic dress are prepared, each polled once
		// per frame until ready.
		if (!mBasicDressStartPrepared)
		{
			mBasicDressStartPrepared = true;
			mDressController.PrepareDressDatas();
			
			while (!mDressController.AllsDressDataPrepareIsReady) 
			{
				yield return new WaitForEndOfFrame();
			}
			
			mDressController.SetDressCharacter(mSceneMainCharacterTrans, mData.CharacterRootBoneName);
			mDressController.PrepareBasicDress();
			
			while (!mDressController.AllBasicDressPrepareIsReady) 
			{
				yield return new WaitForEndOfFrame();
			}
		}
		
		mScreenMask.MaskColor = Color.clear;
		mGesturePanel.ResetShowedGestureTypes(null);
		
		// Activates the target and waits for its OnSceneWillEnter before continuing.
		ActivateWillEnteredScene();
		while (!mNewSceneWillEnter)
		{
			yield return new WaitForEndOfFrame();
		}
		mNewSceneWillEnter = false;
       
		// Held here while another caller has set CopyDressStartPrepared to false; the field starts
		// true.
		while (!mCopyDressStartPrepared) {
			yield return new WaitForEndOfFrame();
		}
		
		// Music is switched off during a possible interstitial and restored after; the listed
		// scenes may show one unless ads are removed, and the coroutine waits until
		// mInterstitialEnd is set true.
		bool tMusicIsOn = MusicIsOn;		
		MusicIsOn = false;
	
		switch (mCurrSceneManager.SceneId) 
		{
			case GameSceneId.Role:
			case GameSceneId.Spa:
			case GameSceneId.Makeup:
			case GameSceneId.Dress:
			case GameSceneId.Photo: 
			case GameSceneId.GroomDress:
			case GameSceneId.PlayerChoose:
			case GameSceneId.Dance: 
			case GameSceneId.Instruments:
				//Add goolgeadmoble interstitial here
				if (!mData.AdsIsRemoved && TallenorAdRewardController.SharedController.InterstitialShow("sceneTransitions")) 
				{
					TallenorAdRewardController.SharedController.mInterstitialEnd = false;
					while (!TallenorAdRewardController.SharedController.mInterstitialEnd) 
					{
						yield return new WaitForEndOfFrame();
					}
				}
				break;
		}
		MusicIsOn = tMusicIsOn;
		// Holds the gates again while the overlay finishes.
		mSceneTransitionIsPlaying = true;
		
		// Waits for the first segment, then runs 83 to 100 percent over half a second before the
		// open animation.
		while (!transitionProgressComplete) {
			yield return new WaitForEndOfFrame();
		}		
		yield return StartCoroutine (ShowTransitionProgress (tTransitionObj, 83, 100, 0.5f));
		GameObject.Find ("LoadingAnimation").GetComponent<Animation>().Play ("open");
		
		yield return new WaitForSeconds(1);		
		if (this.CurSceneId != GameSceneId.Main) {			
			tLabel = null;
			UITexture[] tTextures = tTransitionObj.GetComponentsInChildren<UITexture>();
			tTextures = null;
			UISprite[] tSprites = tTransitionObj.GetComponentsInChildren<UISprite>();
			tSprites = null;
		}		
		Destroy(tTransitionObj);
		tTransitionObj = null;
		
		// Releases the gates, waits for the new scene's OnSceneDidEnter, cleans unused assets and
		// then reports the switch as finished.
		mSceneTransitionIsPlaying = false;
		while (!mNewSceneDidEnter) 
		{
			yield return new WaitForEndOfFrame();
		}
		mNewSceneDidEnter = false;
		
		yield return StartCoroutine(TallenorGlobalDefs.CleanUnusedAssets());
		SceneSwitchTransitionFinished = true;
	}

	private System.Collections.IEnumerator ShowTransitionProgress(GameObject pTransitionObj, int pStart, int pEnd, float pDuration, System.Action pAction = null)
	{
        UILabel tLabel = pTransitionObj.GetComponentInChildren<UILabel>();
		UIProgressBar progress = pTransitionObj.GetComponentInChildren<UISlider>();		
		int sceneLoadPercent = 0;	
        float passedTime = 0;
        while (passedTime < pDuration)
        {
            // Linear fill clamped at pEnd; for example 0 to 82 over one second at 0.5 seconds
            // shows 41%. A zero duration skips the loop and only invokes the callback.
            sceneLoadPercent = (int)(pStart + passedTime / pDuration * (pEnd - pStart));
			if(sceneLoadPercent >= pEnd)
			{
				sceneLoadPercent = pEnd;
			}
            tLabel.text = sceneLoadPercent + "%";
            progress.value = sceneLoadPercent / 100f;
            yield return new WaitForEndOfFrame();
            passedTime += Time.deltaTime;
        }
		if (pAction != null) {
			pAction();
		}
    }
	
	public bool CopyDressStartPrepared
	{
		set
		{
			// Setting false makes SceneSwitchTransition wait after activation until it is set true
			// again.
			mCopyDressStartPrepared = value;
		}
	}
	
	public void RequestCleanAssets()
	{
		// Runs the cleanup only while this object is active in the hierarchy; otherwise the
		// request is skipped.
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(TallenorGlobalDefs.CleanUnusedAssets());
		}
	}
	
	public void ScreenFadeMask(Color pToColor, float pDuration)
	{
		StartCoroutine(MainScreenMask.FadeMask(pToColor, pDuration));
	}
	
	public void LoadGameObjectModel(GameObject pGo, string pModelResName)
	{
		// Instantiates the model prefab, rebinds each of its skinned renderers to same-named bones
		// under pGo, moves the renderers under pGo and destroys the temporary copy.
		if (pGo == null)
		{
			return;	
		}
		if (string.IsNullOrEmpty(pModelResName)) 
		{
			return;
		}
		GameObject tGo = Instantiate(Resources.Load(pModelResName, typeof(GameObject))) as GameObject;
		if (tGo == null)
		{
			return;
		}
		SkinnedMeshRenderer[] tSkinRenderers = tGo.GetComponentsInChildren<SkinnedMeshRenderer>();
		if (tSkinRenderers == null || tSkinRenderers.Length <= 0)
		{
			return;	
		}

		// Candidate bones include pGo itself and every descendant.
		Transform[] tTrans = pGo.GetComponentsInChildren<Transform>();
		List<Transform> tTransList = new List<Transform>(tTrans.Length);

		foreach (SkinnedMeshRenderer tSkinRenderer in tSkinRenderers)
		{
			Transform[] tBoneTrans = tSkinRenderer.bones;
			foreach (Transform tBone in tBoneTrans)
			{
				foreach (Transform tTran in tTrans)
				{
					if(tTran.name == tBone.name)
					{
						// Transforms that carry their own SkinnedMeshRenderer are skipped, so a
						// mesh node with a bone's name is never used as a bone; the first other
						// match wins.
						if(!tTran.GetComponent<SkinnedMeshRenderer>())
						{
							tTransList.Add(tTran);
							break;
						}
					}
				}
			}
			tSkinRenderer.bones = tTransList.ToArray();
			tTransList.Clear();
			// The renderer is reparented before tGo is destroyed, so it survives;
			// updateWhenOffscreen makes its bounds follow the new bones.
			tSkinRenderer.transform.parent = pGo.transform;
			tSkinRenderer.gameObject.layer = pGo.layer;
			tSkinRenderer.updateWhenOffscreen = true;
		}
		Destroy(tGo);
	}
	
	public void UnloadGameObjectModel(GameObject pGo)
	{
		if (pGo == null)
		{
			return;
		}
		// Destroys every object under pGo that has a SkinnedMeshRenderer, pGo itself included if
		// it has one.
		SkinnedMeshRenderer[] tSkinRenderers = pGo.GetComponentsInChildren<SkinnedMeshRenderer>();
		if (tSkinRenderers == null || tSkinRenderers.Length <= 0)
		{
			return;	
		}
		foreach (SkinnedMeshRenderer tSkinRenderer in tSkinRenderers)
		{
			Destroy(tSkinRenderer.gameObject);
		}
	}
	
    public void MuteBgMusic(bool isMute = false)
    {
        if (GetComponent<AudioSource>() == null)
        {
            return ;
        }
        // Calling with no argument unmutes.
        GetComponent<AudioSource>().mute = isMute;
    }

    public void PlayBgMusic(GameBgMusicContentInfo pGameBgMusicContentInfo, bool pIsLooped = true)
    {
        if (GetComponent<AudioSource>() == null || string.IsNullOrEmpty(pGameBgMusicContentInfo.BgMusicName))
        {
            return;
        }
        if (!GetComponent<AudioSource>().enabled)
        {
            return;
        }

        // Volume is applied first in every branch that passes the guards.
        GetComponent<AudioSource>().volume = pGameBgMusicContentInfo.BgMusicVolum;
        // Same clip: if it loops and looping is wanted, it is resumed if stopped; if it loops but
        // looping is not wanted, only loop is turned off and playback runs to the end; if it does
        // not loop, loop is turned on whatever pIsLooped says, and it is resumed.
        if (mCurrBgMusicName == pGameBgMusicContentInfo.BgMusicName)
        {
            //old sound loop and now want to loop so resume
            if (GetComponent<AudioSource>().loop && pIsLooped)
            {
                if (!GetComponent<AudioSource>().isPlaying && MusicIsOn)
                {
                    GetComponent<AudioSource>().Play();
                }
                return;
            }
            //old sound loop,but we don't want to loop
            else if (GetComponent<AudioSource>().loop)
            {
                GetComponent<AudioSource>().loop = false;
            }
            else
            {
                GetComponent<AudioSource>().loop = true;
                if (!GetComponent<AudioSource>().isPlaying && MusicIsOn)
                {
                    GetComponent<AudioSource>().Play();
                }
            }
        }
        else 
        {
			// A new clip is loaded from Resources; if the load fails, the name and info are still
			// recorded and the old clip stays assigned.
			mGameBgMusinContentInfo = pGameBgMusicContentInfo;
            mCurrBgMusicName = pGameBgMusicContentInfo.BgMusicName;
            AudioClip tAudioClip = Resources.Load(mCurrBgMusicName, typeof(AudioClip)) as AudioClip;
            if (tAudioClip != null)
            {
                GetComponent<AudioSource>().loop = pIsLooped;
                GetComponent<AudioSource>().clip = tAudioClip;
                if (MusicIsOn)
                {
                    GetComponent<AudioSource>().Play();
                }
            }
        }
    }

    public void StopBgMusic()
    {
        if (GetComponent<AudioSource>() == null)
        {
            return;
        }
        GetComponent<AudioSource>().Stop();
    }

    public void PauseBgMusic()
    {
        if (GetComponent<AudioSource>() == null)
        {
            return;
        }
        GetComponent<AudioSource>().Pause();
    }

    public void ResumeBgMusic()
    {
        // Replays the last recorded music info with looping on.
        PlayBgMusic(mGameBgMusinContentInfo);
    }

    public GameBgMusicContentInfo BgMusicContentInfo
    {
        get
        {
            return mGameBgMusinContentInfo;
        }
    }
 
	public bool BgMusicIsPlaying(GameBgMusicContentInfo pBgMusicContentInfo)
	{
        if (GetComponent<AudioSource>() == null)
        {
			return false;
        }
        // Matches by clip name, so a different clip with the same name also counts as playing.
        if (GetComponent<AudioSource>().clip == null || GetComponent<AudioSource>().clip.name != pBgMusicContentInfo.BgMusicName)
        {
            return false;
        }
        return GetComponent<AudioSource>().isPlaying;
    }
	
    public void GesturePromptResetIcons(GameSceneId pSceneId, params TallenorGestureType[] pGestureTypes)
	{
		// Used gesture types are replaced with None in the array passed in, so an array given by
		// the caller is changed.
		if (pGestureTypes != null)
		{		
			for (int i = 0; i < pGestureTypes.Length; i++) {
				if (mData.GestureIconIsUsed(pSceneId, pGestureTypes[i])) {
	                pGestureTypes[i] = TallenorGestureType.None;
	            }
			}	
		}
        mGesturePanel.ResetShowedGestureTypes(pGestureTypes);
    }

    public void GesturePromptGestureUsed(GameSceneId pSceneId, TallenorGestureType pGestureType)
    {
        // Hides the icon and records its use, so later resets for this scene filter it out.
        mGesturePanel.HideGestureIcon(pGestureType);
        mData.GestureIconUsed(pSceneId, pGestureType);
    }

    public void UpdateStoreProductItemPriceLabels()
    {
        if (mCurrSceneManager != null)
        {
            mCurrSceneManager.UpdateStoreProductItemPriceLabels();
        }
	}
	
	public GameSceneId EnterStoreFromScene
	{
		get;
		set;
	}
	
	private void ProcessBackKeyEvent()
	{
		switch (mGameStatus)
		{		
		case GameStatus.Play:
			{
				if (mCurrSceneManager != null)
				{
					mCurrSceneManager.ProcessBackEvent();	
				}
			}
			break;		
		}		
	}

	public void WantEndGame()
	{
        // Saves before quitting; the flag makes later calls return at once.
        if (mGameQuitIsProcessing)
        {
            return;
        }		
		
		if (mData != null) 
		{
			mData.SaveRecord();
		}
        mGameQuitIsProcessing = true;
        mPluginManager.Clean();
        Application.Quit();
	}
	
	private void AskForGameQuitPromptFinished(bool pQuitCancelled)
	{
		// Callback for a quit prompt; cancelling re-enables quitting, and confirming cleans
		// plugins and quits.
		if (pQuitCancelled)
		{
			mGameQuitIsProcessing = false;	
			return;
		}
        mPluginManager.Clean();
		Application.Quit();
	}
	
	/*Data for performance test*/
	private float mGameTime;
	/*Data for performance test*/

    //variables for effect
    private bool mCopyDressStartPrepared = true;
	/// <summary>
	/// Adjusted by the isFlyingPhotos setter.
	/// </summary>
	private int mFlyingPhotoNumbers = 0;
	/// <summary>
	/// Set by ShowScreenMask(true) and restored when the mask is hidden.
	/// </summary>
	private Vector3 mMoreAppOriginPos;
	private GameObject mNewMoreAppObj;
	private GameSceneId mPreExitSceneId;
	private string mNewPhotoSceneId;
    //initialization in Start()
	private void InitGlobalRefences()
	{
		// Each lookup uses its result directly, so every tagged object and the object named "doll
		// Pelvis" must exist when Start runs.
		mScreenRootTrans = GameObject.FindWithTag("Screen_Root").transform;
		mUIRootTrans = GameObject.FindWithTag("UI_Root").transform;
		mSceneRootTrans = GameObject.FindWithTag("Scene_Root").transform;
		mSceneContentRootTrans = GameObject.FindWithTag("Scene_Content_Root").transform;
		mSceneBackgroundRootTrans = GameObject.FindWithTag("Scene_Background_Root").transform;
		mSceneCharacterRootTrans = GameObject.FindWithTag("Scene_Character_Root").transform;		
		mSceneMainCharacterTrans = GameObject.FindWithTag("Player").transform;
		mSceneCharacterMainBoneTrans = GameObject.Find("doll Pelvis").transform;
		mSceneMainCamera = Camera.main;
		mSceneMainCharacterSuitEffect = GameObject.FindWithTag("Scene_Character_ParticleEffect").GetComponent<ParticleSystem>();
		mGesturePanel = GameObject.FindWithTag("UIPanel_GestureIcon").GetComponent<GameGesturePanel>();	
		IsLowEndDevice = TallenorPlatformSpecialSettings.IsLowEndDevice;
        IsHeighEndDevice = TallenorPlatformSpecialSettings.IsHighEndDevice;
		// Starts true so callers see no switch in progress before the first transition.
		SceneSwitchTransitionFinished = true;			
		
		mNewMoreAppObj = GameObject.FindWithTag("MoreApps_AppShelf");
		
		GameObject tAppShelfBtn = GameObject.Find("Texture_MoreApp");
		if (tAppShelfBtn != null) 
		{
			UIEventListener.Get(tAppShelfBtn).onClick = OnAppShelfButtonClicked;			
		}
		mScreenMask = mScreenRootTrans.GetComponentInChildren<TallenorUIScreenMask>();

		// The three root hierarchies persist across scene loads along with the controller.
		DontDestroyOnLoad(mScreenRootTrans.root);
		DontDestroyOnLoad(mUIRootTrans.root);
		DontDestroyOnLoad(mSceneRootTrans.root);
	}
	
	//initialization in Update()
	private void InitGestureRecognizers()
	{
		mGesturePanel.ResetShowedGestureTypes(null);
		
		// Recognizers are added to the object holding FingerGestures among this object's children;
		// each is exclusive and does not use SendMessage.
		FingerGestures tFingerGesture = GetComponentInChildren<FingerGestures>();
		GameObject tGestureContainer = tFingerGesture.gameObject;
		mTapRecognizer = tGestureContainer.AddComponent<TapRecognizer>();
		mTapRecognizer.UseSendMessage = false;
		mTapRecognizer.IsExclusive = true;
		
		mDragRecognizer = tGestureContainer.AddComponent<DragRecognizer>();
		mDragRecognizer.UseSendMessage = false;
		mDragRecognizer.IsExclusive = true;
		
		// Second drag recognizer, distinguished from the first by needing two fingers.
		mTwoFingerDragRecognizer = tGestureContainer.AddComponent<DragRecognizer>();
		mTwoFingerDragRecognizer.RequiredFingerCount = 2;
		mTwoFingerDragRecognizer.UseSendMessage = false;
		mTwoFingerDragRecognizer.IsExclusive = true;
		
		mPinchRecognizer = tGestureContainer.AddComponent<PinchRecognizer>();
		mPinchRecognizer.UseSendMessage = false;
		mPinchRecognizer.IsExclusive = true;
		
		mSwipeRecognizer = tGestureContainer.AddComponent<SwipeRecognizer>();
		mSwipeRecognizer.UseSendMessage = false;
		mSwipeRecognizer.IsExclusive = true;
		
		mPressRecognizer = tGestureContainer.AddComponent<LongPressRecognizer>();
		mPressRecognizer.UseSendMessage = false;
		mPressRecognizer.IsExclusive = true;
		
		mFingeDown = tGestureContainer.AddComponent<FingerDownDetector>();		
		mFingeUp = tGestureContainer.AddComponent<FingerUpDetector>();
	}
	
	private void InitDataConfigurations()
	{
		// Music is turned on at every init, without calling the MusicIsOn setter.
		TallenorGlobalDefs.Settings_MusicIsOn = true;
		ShouldCheckDailyPresent = true;
		ScreenPopupIsShowing = false;
		mGameQuitIsProcessing = false;

        // Shared data is initialised before the plugin manager, whose notification setup reads
        // RecordVersionIsChanged.
        mData = GameData.SharedData;
        mData.Init();
		
		TallenorAdRewardController.SharedController.InitAdReward();
		
		mPluginManager = GamePluginManager.ShareManager;
		mPluginManager.Init();
		mPluginManager.InitLocalNotifications(mData.RecordVersionIsChanged);
		
		mDressController = TallenorDressController.SharedController;
		// Uses the particle effect found in InitGlobalRefences, which Start runs before this
		// Update-time init.
		mDressController.MainCharacterSuitEffect = mSceneMainCharacterSuitEffect;
		mBasicDressStartPrepared = false;
	}
    
	private void InitSceneDatas()
	{		
		mSceneManagerDatas = new Dictionary<GameSceneId, GameSceneData>();
		
		// Scene table: id, Resources prefab name and a flag. ActivateWillEnteredScene indexes this
		// table directly, so every id used as a target must be added here, and Add throws on a
		// duplicate id.
		GameSceneData tSceneData = new GameSceneData(GameSceneId.Main, "scene_manager_main", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.Map, "scene_manager_map", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.PlayerChoose, "scene_manager_playerchoose", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.Spa, "scene_manager_spa", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.Makeup, "scene_manager_makeup", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.Dress, "scene_manager_dress", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.Photo, "scene_manager_photo", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.Dance, "scene_manager_dance", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.GroomDress, "scene_manager_groomdress", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.Wedding, "scene_manager_wedding", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.Role, "scene_manager_role", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		tSceneData = new GameSceneData(GameSceneId.Instruments, "scene_manager_instruments", false);
		mSceneManagerDatas.Add(tSceneData.sceneId, tSceneData);
		
		mRetainedSceneManagers = new Dictionary<GameSceneId, GameSceneManagerBase>();
		mPassedSceneIds = new List<GameSceneId>();
		mWillEnteredSceneId = GameSceneId.Non;
		mCurrSceneManager = null;
		
		mSceneTransitionDatas = new List<GameTransitionData>();		
		// Single transition entry, so the random pick always selects it.
		mSceneTransitionDatas.Add(new GameTransitionData("UI Root (2D) - Transition", "in", "idle", "out"));
	}

	public void ShowOrHideAppShelf(bool pIsShowAppShelf = true)
	{
		if (mNewMoreAppObj == null) 
		{
			return;
		}
		if (pIsShowAppShelf) 
		{
			// Started by name so the hide branch can stop it by name; hiding cancels a pending
			// show and tweens the shelf to its hidden local position.
			StartCoroutine ("ShowAppShelfProgress");			
		}
		else 
		{
			StopCoroutine ("ShowAppShelfProgress");
			iTween.MoveTo(mNewMoreAppObj, iTween.Hash("position", new Vector3(-62, -101, 0), "islocal", true, "time", 0.5f,"easetype", iTween.EaseType.easeInBack));
		}
	}
	
	private System.Collections.IEnumerator ShowAppShelfProgress()
	{
		yield return new WaitForEndOfFrame();
		// Waits until the ad controller reports the app shelf location ready, then tweens the
		// shelf in.
		while (!TallenorAdRewardController.SharedController.IsAppShelfLocationSucceed) 
		{
			yield return new WaitForEndOfFrame();
		}
		iTween.MoveTo(mNewMoreAppObj, iTween.Hash("position", new Vector3(-62, 50, 0), "islocal", true, "time", 1.0f,"easetype", iTween.EaseType.easeOutElastic));
	}
	
	private void OnAppShelfButtonClicked(GameObject pObj)
	{
		Debug.LogWarning("app shelf app shelf app shelf app shelf");
		// Shows the shelf only when its location is ready, and counts the click under Map or
		// Cover_Page depending on the current scene name.
		if (TallenorAdRewardController.SharedController.AppShelfLocationIsReady("moreApps")) 
		{
			TallenorAdRewardController.SharedController.AppShelfShow("moreApps");
			Dictionary<string, string> tCustomActivities = new Dictionary<string, string>();
			tCustomActivities.Add("Clicks", "More_Apps");		
			TallenorAdRewardController.SharedController.ActivitiesNumberCount((CurSceneName == "Map" ? "Map" : "Cover_Page"), tCustomActivities);
		}
	}
	
	public void ShowScreenMask(bool pShow)
	{		
		// Showing raises the mask, enables its collider, fades to half-transparent black over 0.3
		// seconds and marks a popup; the shelf's z is set to 0.02 with its position saved. Hiding
		// reverses each step.
		if (pShow) 
		{
			MainScreenMask.ColliderEnabled = true;
			MainScreenMask.transform.localPosition = new Vector3(0.0f, 0.0f, 0.01f);	
			MainScreenMask.GetComponent<UIWidget>().depth = 13;
			ScreenFadeMask(new Color(0,0,0,0.5f),0.3f);
			ScreenPopupIsShowing = true;	
			if (mNewMoreAppObj != null) 
			{
				mMoreAppOriginPos = mNewMoreAppObj.transform.localPosition;
				mNewMoreAppObj.transform.localPosition = new Vector3(mMoreAppOriginPos.x, mMoreAppOriginPos.y,  0.02f);
			}
			
		}
		else 
		{				
			ScreenFadeMask(Color.clear, 0.3f);					
			ScreenPopupIsShowing = false;
			MainScreenMask.ColliderEnabled = false;
			MainScreenMask.transform.localPosition = Vector3.zero;			
			MainScreenMask.GetComponent<UIWidget>().depth = 0;
			if (mNewMoreAppObj != null) 
			{
				// Restores the position saved by the last show; if no show has run, the field
				// still holds its default.
				mNewMoreAppObj.transform.localPosition = mMoreAppOriginPos;
			}
		}
	}
	
	public bool isFlyingPhotos
	{
		get
		{
			// True only when nothing is pending: no queued screenshot paths and a zero counter.
			if (lastScreenshotPath.Count == 0 && mFlyingPhotoNumbers == 0) 
			{
				return true;
			}
			return false;
		}
		set
		{
			// Setting true increments the counter and false decrements it.
			if (value) 
			{
				mFlyingPhotoNumbers ++;
			}
			else 
			{
				mFlyingPhotoNumbers --;
			}
		}
	}
	
	public void AutoScreenshotCapture()
	{
		// Skipped for scenes not allowed for auto screenshots or while canShootPhoto is off.
		if (!mData.AllowAutoScreenshotScene.Contains(SharedController.CurSceneId))
		{
			return;
		}
		
		if (!mData.canShootPhoto)
		{
			return;
		}
		
		// Dress centres the content and character roots on x, and Instruments centres the camera
		// on x, before the capture.
		if (mCurrSceneManager.SceneId == GameSceneId.Dress)
		{
			Vector3 tContentPos = mSceneContentRootTrans.localPosition;
			Vector3 tCharacterPos = mSceneCharacterRootTrans.localPosition;
			tContentPos.x = 0;
			tCharacterPos.x = 0;
			mSceneContentRootTrans.localPosition = tContentPos;
			mSceneCharacterRootTrans.localPosition = tCharacterPos;
		}
		if (mCurrSceneManager.SceneId == GameSceneId.Instruments) 
		{
			Vector3 tCamearaPos = mSceneMainCamera.transform.localPosition;
			tCamearaPos.x = 0;
			mSceneMainCamera.transform.localPosition = tCamearaPos;
		}
		
		// Cleared before the capture prefab is made, so only one auto capture runs until
		// canShootPhoto is turned on again.
		mData.canShootPhoto = false;
		GameObject tScreenShotObj = Instantiate(Resources.Load("common_screenshot_capture")) as GameObject;
		if (tScreenShotObj != null)
		{
			tScreenShotObj.GetComponent<GameScreenshotCapture>().AutoShotCapture = true;
		}
	}
}
