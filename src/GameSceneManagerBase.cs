/*
 * Adds game-specific behaviour on top of the shared scene manager base. When the main controller
 * is assigned, it caches the character, scene-root and store references. It snapshots and restores
 * character and camera transforms, and routes UI button events through a touch gate into
 * ProcessButtonClick and ProcessButtonPress. It also shows a lock mask for scenes the player may
 * not enter yet. PlayStart starts the lock check, PlayUpdate starts a per-scene duration event
 * once, and PlayEnd closes that event and runs EndScene; EnterGameScene requests the next scene
 * and then calls PlayEnd. Helpers manage tracked dynamic children, audio on a lazily added
 * AudioSource, and mirrored background textures.
 */
using System.Collections;
using System.Collections.Generic;
using TallenorCommon.GlobalCommon;
using UnityEngine;
using TallenorCommon.SceneManagement;
using TabTale.Plugins.PSDK;

/// <summary>
/// Game scene manager base.
/// 游戏场景管理器父类.
/// </summary>
public abstract class GameSceneManagerBase : TallenorSceneManagerBase
{
	/// <summary>
	/// Name passed to Resources.Load when CheckCreateSceneLockMask instantiates the lock mask.
	/// </summary>
	protected string sceneLockMaskObjectPrefabName = "common_scene_lock_mask";
	protected GameMainController mGameMainController;
	protected GameStoreController mStoreController;
	/// <summary>
	/// Set while a lock mask exists, and cleared first thing in OnSceneLockMaskProcessFinished;
	/// ProcessBackEvent routes back presses to it while it is processing.
	/// </summary>
	private GameSceneLockMask mGameSceneLockMask;

	/// <summary>
	/// GenerateMirrorBackgroundUiTexture picks one of these by its pLeft flag and returns null if
	/// the chosen prefab is unset.
	/// </summary>
	public GameObject sceneLeftMirrorBackgroundPrefab;
	public GameObject sceneRightMirrorBackgroundPrefab;

	#region variables & properties
	/// <summary>
	/// Gets or sets the scene identifier.
	/// </summary>
	/// <value>The scene identifier.</value>
	public GameSceneId SceneId { get; set; }
	/// <summary>
	/// Analytics event name: GameData's name for SceneId plus a "_duration_locked" or
	/// "_duration_unlocked" suffix; rebuilt on each use.
	/// </summary>
	public string mSceneName;
	
	
	/// <summary>
	/// Setter only: after the base stores the controller, references are cached only when it is a
	/// GameMainController. ProcessBackEvent and CheckCreateSceneLockMask use mGameMainController
	/// without a null check, so they rely on this path having run.
	/// </summary>
	public override ITallenorSceneManagerController MainController {
		set {
			base.MainController = value;
			if(mMainController != null && mMainController is GameMainController)
			{
				mGameMainController = (GameMainController)mMainController;
				mCharacterRootTrans = mGameMainController.SceneCharacterRootTrans;
				mCharacterTrans = mGameMainController.SceneCharacterTrans;
				mSceneRootTrans = mGameMainController.SceneRootTrans;
				// GetComponent is called on mCharacterTrans directly, so the controller's
				// SceneCharacterTrans must be non-null here.
				mCharacterAnimationPlayer = mCharacterTrans.GetComponent<TallenorRoleIdleAnimationPlayer>();
			}
			// Taken from the shared instance on every assignment, whatever the controller type;
			// AllowUITouch reads it.
			mStoreController = GameStoreController.SharedController;
		}
	}
	protected Transform mCharacterRootTrans;
	protected Transform mCharacterTrans;


	protected Transform mSceneRootTrans;
	protected TallenorRoleIdleAnimationPlayer mCharacterAnimationPlayer;
	
	/// <summary>
	/// Snapshot written by RecordInitSceneInfos and read back by ResumeInitSceneInfos; each group
	/// stays at default values if its transform or camera was null when recorded.
	/// </summary>
	private Vector3 mCharacterRootOriginPos;
	private Vector3 mCharacterRootOriginScale;
	private Quaternion mCharacterRootOriginRotation;
	private Vector3 mCharacterOriginPos;
	private Vector3 mCharacterOriginScale;
	private Quaternion mCharacterOriginRotation;
	private Vector3 mMainCameraOriginPos;
	private Vector3 mMainCameraOriginScale;
	private Quaternion mMainCameraOriginRotation;
	private float mMainCameraOriginFieldOfView;
	
	#endregion
	
	#region 生命周期
	/// <summary>
	/// 初始化.
	/// </summary>
	protected override void Init()
	{
		base.Init();

		// Resetting both flags lets PlayUpdate start the duration event again, and keeps a stale
		// lock from blocking touches until the lock check runs.
		mRecordedActivitiesTimeCount = false;
		mSceneIsLocking = false;
	}

	/// <summary>
	/// 每局游戏结束后，记录需要Rateus的场景
	/// </summary>
	protected void EndScene()
	{
		// Adds the current scene to the rate-us list at most once per scene; Spa and Photo count
		// only once IsSceneReleasedAllowEnter is true for them. For example, ending Dress for the
		// first time adds Dress and sets needChange; ending it again changes nothing.
		bool needChange = false;
		if (SceneId == GameSceneId.Spa && 
		    !GameData.SharedData.RateusSceneList.Contains (GameSceneId.Spa) &&
		    GameData.SharedData.IsSceneReleasedAllowEnter(GameSceneId.Spa)) {
			needChange = true;
			GameData.SharedData.RateusSceneList.Add (GameSceneId.Spa);
		} else if (SceneId == GameSceneId.Instruments && 
		           !GameData.SharedData.RateusSceneList.Contains (GameSceneId.Instruments)) {
			needChange = true;
			GameData.SharedData.RateusSceneList.Add (GameSceneId.Instruments);
		} else if (SceneId == GameSceneId.Dress && 
		           !GameData.SharedData.RateusSceneList.Contains (GameSceneId.Dress)) {
			needChange = true;
			GameData.SharedData.RateusSceneList.Add (GameSceneId.Dress);
		} else if (SceneId == GameSceneId.Makeup && 
		           !GameData.SharedData.RateusSceneList.Contains (GameSceneId.Makeup)) {
			needChange = true;
			GameData.SharedData.RateusSceneList.Add (GameSceneId.Makeup);
		} else if (SceneId == GameSceneId.Role && 
		           !GameData.SharedData.RateusSceneList.Contains (GameSceneId.Role)) {
			needChange = true;
			GameData.SharedData.RateusSceneList.Add (GameSceneId.Role);
		} else if (SceneId == GameSceneId.Photo && 
		           GameData.SharedData.IsSceneReleasedAllowEnter(GameSceneId.Photo) && 
		           !GameData.SharedData.RateusSceneList.Contains (GameSceneId.Photo)) {
			needChange = true;
			GameData.SharedData.RateusSceneList.Add (GameSceneId.Photo);
		}

		// Both limits are set only when a scene was newly added to the list, not on every scene
		// end.
		if (needChange) {
			// 每局游戏结束后，把邀请有礼关闭
			GameData.SharedData.DanceDayInvitationLimit = true;
			GameData.SharedData.FirstFromCoverLimit = true;
		}
	}
	
	/// <summary>
	/// 清理，不包括不销毁元素的清理.
	/// </summary>
	protected override void Clean()
	{
		// Dynamically created children are destroyed before the base cleanup runs.
		CleanDynamicChildObjects();
		
		base.Clean();
	}
	
	/// <summary>
	/// 清理界面元素.
	/// </summary>
	protected override void CleanUI()
	{
		base.CleanUI();
	}
	
	/// <summary>
	/// Cleans the UI root textures.
	/// 清理所有UI节点上的贴图资源.
	/// </summary>
	public void CleanUIRootTextures()
	{
		// Collects the UITexture and UISprite components under the UI root into local arrays and
		// then drops them; no component is changed here.
		if(mUiRootTrans != null)
		{
			UITexture[] uiTextures = mUiRootTrans.GetComponentsInChildren<UITexture>();

			uiTextures = null;
			
			UISprite[] uiSprites = mUiRootTrans.GetComponentsInChildren<UISprite>();

			uiSprites = null;
		}
	}
	
	/// <summary>
	/// Allows the UI touch.
	/// 是否允许UI按钮响应触摸.
	/// </summary>
	/// <value><c>true</c> if UI touch allow; otherwise, <c>false</c>.</value>
	protected virtual bool AllowUITouch
	{
		// Checked first by all four button handlers; touches are refused while the scene is locked
		// or while the store is updating product info.
		get
		{
			if(mSceneIsLocking)
			{
				return false;
			}
			if(mStoreController.StoreProductInfoIsUpdating)
			{
				return false;
			}
			return true;
		}
	}
	
	/// <summary>
	/// Allows the scene touch.
	/// 是否允许3D场景响应触摸.
	/// </summary>
	/// <value><c>true</c> if scene touch allow; otherwise, <c>false</c>.</value>
	protected override bool AllowSceneTouch
	{
		get
		{
			// A locked scene blocks 3D touches whatever the base would allow.
			if(mSceneIsLocking)
			{
				return false;
			}
			return base.AllowSceneTouch;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="GameSceneManagerBase"/>
	/// scene is locking.
	/// 本场景是否需要锁定.
	/// </summary>
	/// <value><c>true</c> if scene is locking; otherwise, <c>false</c>.</value>
	protected virtual bool ShouldLockScene
	{
		get
		{
			// Reads current entry permission from GameData; CheckCreateSceneLockMask copies it
			// into mSceneIsLocking, and it is checked again after a mini-store purchase.
			return !GameData.SharedData.IsSceneAllowEnter(SceneId);
		}
	}
	
	/// <summary>
	/// Gets a value indicating whether this <see cref="GameSceneManagerBase"/>
	/// scene locked.
	/// 本场景已经锁定了.
	/// </summary>
	/// <value><c>true</c> if scene is locking; otherwise, <c>false</c>.</value>
	protected virtual bool SceneIsLocking
	{
		get
		{
			// Returns the cached flag, so it can differ from ShouldLockScene until the lock check
			// or a purchase updates it.
			return mSceneIsLocking;
		}
	}
	
	/// <summary>
	/// Records the init scene infos.
	/// 记录场景初始信息
	/// </summary>
	protected override void RecordInitSceneInfos()
	{
		// Base values are recorded first, then each transform or camera that exists.
		base.RecordInitSceneInfos();
		
		if(mCharacterRootTrans != null)
		{
			mCharacterRootOriginPos = mCharacterRootTrans.localPosition;
			mCharacterRootOriginScale = mCharacterRootTrans.localScale;
			mCharacterRootOriginRotation = mCharacterRootTrans.localRotation;
		}
		
		if(mCharacterTrans != null)
		{
			mCharacterOriginPos = mCharacterTrans.localPosition;
			mCharacterOriginScale = mCharacterTrans.localScale;
			mCharacterOriginRotation = mCharacterTrans.localRotation;
		}
		
		if(mMainCamera != null)
		{
			mMainCameraOriginPos = mMainCamera.transform.localPosition;
			mMainCameraOriginScale = mMainCamera.transform.localScale;
			mMainCameraOriginRotation = mMainCamera.transform.localRotation;
			mMainCameraOriginFieldOfView = mMainCamera.fieldOfView;
		}
	}
	
	/// <summary>
	/// Resumes the init scene infos.
	/// 恢复场景初始信息.
	/// </summary>
	protected override void ResumeInitSceneInfos()
	{
		// Restores in reverse order of recording: this class's values first, then the base's.
		if(mCharacterRootTrans != null)
		{
			mCharacterRootTrans.localPosition = mCharacterRootOriginPos;
			mCharacterRootTrans.localScale = mCharacterRootOriginScale;
			mCharacterRootTrans.localRotation = mCharacterRootOriginRotation;
		}
		
		if(mCharacterTrans != null)
		{
			mCharacterTrans.localPosition = mCharacterOriginPos;
			mCharacterTrans.localScale = mCharacterOriginScale;
			mCharacterTrans.localRotation = mCharacterOriginRotation;
		}
		
		if(mMainCamera != null)
		{
			mMainCamera.transform.localPosition = mMainCameraOriginPos;
			mMainCamera.transform.localScale = mMainCameraOriginScale;
			mMainCamera.transform.localRotation = mMainCameraOriginRotation;
			mMainCamera.fieldOfView = mMainCameraOriginFieldOfView;
		}
		
		base.ResumeInitSceneInfos ();
	}
	#endregion

	#region 响应UI事件
	/// <summary>
	/// Raises the button clicked event.
	/// </summary>
	/// <param name="pButton">P button.</param>
	protected virtual void OnSpriteButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton)
	{
		// Buttons that do not implement IGameUIButtonIdentifier pass the gate but trigger no
		// action.
		if(!AllowUITouch)
		{
			return;
		}
		if(pButton is IGameUIButtonIdentifier)
		{
			ProcessButtonClick((IGameUIButtonIdentifier)pButton);
		}
	}
	
	/// <summary>
	/// Responses to button pressed.
	/// </summary>
	/// <param name="pButton">Button.</param>
	/// <param name="pIsDown">Is down.</param>
	protected virtual void OnSpriteButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pButton, bool pIsDown)
	{
		if(!AllowUITouch)
		{
			return;
		}
		if(pButton is IGameUIButtonIdentifier)
		{
			ProcessButtonPress((IGameUIButtonIdentifier)pButton, pIsDown);
		}
		// The pressed visual is updated even for buttons without an identifier, but not when
		// touches are blocked.
		pButton.Pressed = pIsDown;
	}
	
	/// <summary>
	/// Raises the button clicked event.
	/// </summary>
	/// <param name="pButton">P button.</param>
	protected virtual void OnSwitchSpriteButtonClicked(TallenorUIWidget<TallenorUISwitchSpriteButtonData> pButton)
	{
		if(!AllowUITouch)
		{
			return;
		}
		
		if(pButton is IGameUIButtonIdentifier)
		{
			ProcessButtonClick((IGameUIButtonIdentifier)pButton);
		}
	}
	
	/// <summary>
	/// Responses to button pressed.
	/// 响应Switch类型按钮按下.
	/// </summary>
	/// <param name="pButton">Button.</param>
	/// <param name="pIsDown">Is down.</param>
	protected virtual void OnSwitchSpriteButtonPressed(TallenorUIWidget<TallenorUISwitchSpriteButtonData> pButton, bool pIsDown)
	{
		if(!AllowUITouch)
		{
			return;
		}
		// Switch buttons only update their pressed visual; no press dispatch happens for them.
		pButton.Pressed = pIsDown;
	}
	
	/// <summary>
	/// Processes the button click.
	/// 处理UI点击事件.
	/// </summary>
	/// <returns><c>true</c>, if button click was processed, <c>false</c> otherwise.</returns>
	/// <param name="pButton">Button.</param>
	protected virtual bool ProcessButtonClick(IGameUIButtonIdentifier pButton) 
	{
		// Returns true only for the four common buttons handled here, so an override can call this
		// and handle its own IDs when it gets false.
		bool rResult = true;
		switch(pButton.ButtonId) 
		{
		case GameButtonId.Common_Home:
			EnterGameScene(GameSceneId.Main);
			break;
		case GameButtonId.Common_Map:
			EnterGameScene(GameSceneId.Map);
			break;
		case GameButtonId.Common_Store:
			// Runs as a coroutine on this component.
			StartCoroutine(mStoreController.UpdateProductInfosAndEnterStore(true));
			break;
		case GameButtonId.Common_Music:
			// Music is toggled first, so the logged value is the new state. Main logs under
			// "Cover_Page" and every other scene logs under "Map"; for example, turning sound off
			// in Map sends Map with Clicks=Sound_Off.
			mMainController.MusicIsOn = !mMainController.MusicIsOn;
			if(SceneId == GameSceneId.Main)
			{
				TallenorAdRewardController.SharedController.ActivitiesNumberCount("Cover_Page",new Dictionary<string, string>(){{"Clicks",mMainController.MusicIsOn?"Sound_On":"Sound_Off"}});
			}
			else
			{
				TallenorAdRewardController.SharedController.ActivitiesNumberCount("Map",new Dictionary<string, string>(){{"Clicks",mMainController.MusicIsOn?"Sound_On":"Sound_Off"}});
			}
			break;
		default:
			rResult = false;
			break;
		}
		return rResult;
	}
	/// <summary>
	/// 更新所有内购信息
	/// </summary>
	public virtual void UpdateStoreProductItemPriceLabels()
	{
		// Delegates to the shared store controller.
		mStoreController.UpdateStoreProductItemPriceLabels ();
	}
	/// <summary>
	/// 处理UI按下事件
	/// </summary>
	/// <returns><c>true</c>, if button press was processed, <c>false</c> otherwise.</returns>
	/// <param name="pButton">Button.</param>
	/// <param name="pIsPressDown">If set to <c>true</c> P is press down.</param>
	protected virtual bool ProcessButtonPress(IGameUIButtonIdentifier pButton, bool pIsPressDown)
	{
		// The base handles no presses and always returns false, leaving press handling to
		// overrides.
		GameButtonId buttonId = pButton.ButtonId;
		return false;
	}
	
	protected bool IsUIButtonClick { get; set;}
	#endregion
	
	/// <summary>
	/// Processes the back event.
	/// </summary>
	/// <returns><c>true</c>, if back event was processed, <c>false</c> otherwise.</returns>
	public override bool ProcessBackEvent()
	{
		// Checks run in priority order, and the first that consumes the event ends the chain: the
		// Android PSDK handler, an unfinished scene transition, an active lock mask, the store,
		// then the base.
		if(Application.platform == RuntimePlatform.Android && PSDKMgr.Instance.OnBackPressed())
		{
			return true;
		}

		// Back presses during a scene transition are swallowed.
		if (!mGameMainController.SceneSwitchTransitionFinished)
		{
			return true;
		}
		
		if(mGameSceneLockMask != null && mGameSceneLockMask.SceneLockMaskIsProcessing)
		{
			mGameSceneLockMask.ProcessBackEvent();
			return true;
		}
		
		if(GameStoreController.SharedController.ProcessBackEvent())
		{
			return true;
		}
		
		return base.ProcessBackEvent();
	}
	
		
	/// <summary>
	/// Play Start.
	/// 场景效果开始播放，入口.
	/// </summary>
	protected override void PlayStart()
	{
		base.PlayStart();

		// The Dance scene never runs the lock check, so mSceneIsLocking keeps the false set in
		// Init.
		if(SceneId != GameSceneId.Dance)
		{
			StartCoroutine(CheckCreateSceneLockMask());
		}
	}
	
	/// <summary>
	/// Play Update
	/// 场景播放过程中，每帧调用.
	/// </summary>
	/// <remarks>派生类在处理普通对象的时候，记得要调用基类方法.</remarks>
	protected override void PlayUpdate()
	{
		base.PlayUpdate();
		
		// Runs once per Init. StartCoroutine executes CheckCreateSceneLockMask up to its first
		// yield at once, so when PlayStart runs first mSceneIsLocking is already set here. For
		// example, a locked scene named "X" starts "X_duration_locked".
		if(!mRecordedActivitiesTimeCount)
		{
			mRecordedActivitiesTimeCount = true;
			if (GameData.SharedData.mSceneName.ContainsKey(SceneId))
			{
				mSceneName = GameData.SharedData.mSceneName [SceneId];
				if (!string.IsNullOrEmpty(mSceneName)) {
					if(mSceneIsLocking)
					{
						mSceneName += "_duration_locked";
					}
					else
					{
						mSceneName += "_duration_unlocked";
					}
					TallenorAdRewardController.SharedController.ActivitiesTimeCountNotWithPara(mSceneName);
				}
			}
		}
	}
	
	/// <summary>
	/// Play finish.
	/// 场景效果播放结束.
	/// </summary>
	protected override void PlayEnd()
	{
		
		base.PlayEnd();

		// Ends the event named from the current lock state; after an unlocking purchase,
		// OnSceneLockMaskProcessFinished has already swapped to the unlocked name, so this matches
		// the running event.
		if (GameData.SharedData.mSceneName.ContainsKey(SceneId))
		{
			mSceneName = GameData.SharedData.mSceneName[SceneId];
			if (mSceneName != string.Empty)
			{
				if(mSceneIsLocking)
				{
					mSceneName+="_duration_locked";
				}
				else
				{
					mSceneName+="_duration_unlocked";
				}
				TallenorAdRewardController.SharedController.EndActivitiesTimeCountNotWithPara(mSceneName);
			}
		}

		// Runs on every PlayEnd, including those triggered by EnterGameScene.
		EndScene ();
	}
	
	protected bool mSceneIsLocking;
	private bool mRecordedActivitiesTimeCount;
	
	/// <summary>
	/// mIsNeedCreatLockMask keeps the polling loop alive until a callback clears it; mNoLock stops
	/// another mask from being instantiated while one is up.
	/// </summary>
	bool mIsNeedCreatLockMask;
	bool mNoLock;
	/// <summary>
	/// Samples the lock state and exits when unlocked or when a mask already exists. Otherwise it
	/// waits for the scene transition, then checks once per frame and creates a mask whenever the
	/// scene is still not enterable and none is up. If a mask closes by another button while the
	/// scene is still locked, mNoLock is reset and a new mask appears on the next frame.
	/// </summary>
	protected virtual IEnumerator CheckCreateSceneLockMask()
	{
		mSceneIsLocking = ShouldLockScene;
		if(!mSceneIsLocking)
		{
			yield break;
		}
		
		if(mGameSceneLockMask != null)
		{
			yield break;
		}
		
		while(!mGameMainController.SceneSwitchTransitionFinished)
		{
			yield return new WaitForEndOfFrame();
		}
		mIsNeedCreatLockMask=true;
		while(mIsNeedCreatLockMask)
		{
			if(!GameData.SharedData.IsSceneAllowEnter(SceneId))
			{
				if(!mNoLock)
				{
					mNoLock=true;
					GameObject sceneLockMaskObject = Instantiate(Resources.Load(sceneLockMaskObjectPrefabName)) as GameObject;
					if(sceneLockMaskObject != null)
					{
						mGameSceneLockMask = sceneLockMaskObject.GetComponent<GameSceneLockMask>();
						mGameSceneLockMask.OwenerSceneId = SceneId;
						// Subscribing here lets mask closure reset mNoLock and possibly end the
						// loop.
						mGameSceneLockMask.onSceneLockMaskProcessFinished += OnSceneLockMaskProcessFinished;
					}
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}
	
	protected virtual void OnSceneLockMaskProcessFinished(GameButtonId pButtonId)
	{
		// Cleared before anything else, so ProcessBackEvent stops routing to the closed mask.
		mGameSceneLockMask = null;

		mGameMainController.RequestCleanAssets();

		switch(pButtonId)
		{
		// Leaving for the map ends the polling loop so no new mask appears.
		case GameButtonId.Common_Map:
			mIsNeedCreatLockMask = false;
			EnterGameScene(GameSceneId.Map);
			break;
		case GameButtonId.Store_Mini_BuySucceed:
			// If the purchase made the scene enterable, the lock is dropped and the loop stopped.
			// The locked event is ended and the unlocked one started, so later touches are allowed
			// and PlayEnd closes the right event. If it is still locked, the loop stays on and a
			// new mask appears next frame.
			if(!ShouldLockScene)
			{
				mSceneIsLocking = false;
				mIsNeedCreatLockMask=false;
				mSceneName = GameData.SharedData.mSceneName [SceneId];
				if (mSceneName != string.Empty)
				{
					mSceneName = GameData.SharedData.mSceneName [SceneId] + "_duration_locked";
					TallenorAdRewardController.SharedController.EndActivitiesTimeCountNotWithPara(mSceneName);
					mSceneName = GameData.SharedData.mSceneName [SceneId] + "_duration_unlocked";
					TallenorAdRewardController.SharedController.ActivitiesTimeCountNotWithPara(mSceneName);
				}
			}
			break;
		}
		// Allows the polling loop to instantiate a new mask if it is still running.
		mNoLock = false;
	}
	
	/// <summary>
	/// The next scene is requested before PlayEnd, so duration events and EndScene complete as part
	/// of leaving.
	/// </summary>
	protected virtual void EnterGameScene(GameSceneId pSceneId)
	{
		GameMainController.SharedController.WillSwitchNextScene(pSceneId);
		PlayEnd();
	}

	
	#region 动态创建或删除场景依附对象
	/// <summary>
	/// Objects created through AddDynamicChildObject; Clean destroys them all.
	/// </summary>
	private List<GameObject> mDynamicGenerateObjects;
	
	/// <summary>
	/// Adds the dynamic child object.
	/// 增加子元素.
	/// </summary>
	/// <returns>The dynamic child object.</returns>
	/// <param name="pParent">Parent.</param>
	/// <param name="pPrefab">Prefab.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	protected T AddDynamicChildObject<T>(GameObject pParent, GameObject pPrefab = null) where T : Component
	{
		if(mDynamicGenerateObjects == null)
		{
			mDynamicGenerateObjects = new List<GameObject>();
		}
		
		GameObject childGo = TallenorGlobalDefs.AddChild(pParent, null, pPrefab);
		
		mDynamicGenerateObjects.Add(childGo);
		
		// GetComponentInChildren also checks childGo itself and returns null if no T is found; the
		// child stays tracked either way.
		return childGo.GetComponentInChildren<T>();
	}
	
	/// <summary>
	/// Removes the dynamic child object.
	/// 删除子元素.
	/// </summary>
	/// <param name="pObject">P object.</param>
	protected void RemoveDynamicChildObject(GameObject pObject)
	{
		if(pObject == null)
		{
			return;
		}
		
		if(mDynamicGenerateObjects == null)
		{
			return;
		}
		
		// Objects this class did not create are left alone, not destroyed.
		if(!mDynamicGenerateObjects.Contains(pObject))
		{
			return;
		}
		
		mDynamicGenerateObjects.Remove(pObject);
		
		Destroy(pObject);
	}
	
	/// <summary>
	/// Cleans the dynamic child objects.
	/// 删除该场景下动态生成的物体.
	/// </summary>
	protected void CleanDynamicChildObjects()
	{
		if(mDynamicGenerateObjects == null)
		{
			return;
		}
		
		foreach (GameObject dynamicGo in mDynamicGenerateObjects)
		{
			Destroy(dynamicGo);
		}
		
		// The list is kept and emptied, so later additions reuse it.
		mDynamicGenerateObjects.Clear();
	}

		
	/// <summary>
	/// Plays the audio.
	/// 播放指定音频
	/// </summary>
	/// <param name="pAudioData">Audio data.</param>
	public void PlayAudio(TallenorRoleIdleAnimAudioData pAudioData)
	{
		// Nothing plays while the global music setting is off.
		if(!TallenorGlobalDefs.Settings_MusicIsOn)
		{
			return;
		}
		
		// The source is added once and playOnAwake is turned off so it stays silent until Play is
		// called.
		if(this.GetComponent<AudioSource>() == null)
		{
			gameObject.AddComponent<AudioSource>();
			this.GetComponent<AudioSource>().playOnAwake = false;
		}
		
		if(this.GetComponent<AudioSource>() == null || pAudioData == null || !this.GetComponent<AudioSource>().enabled)
		{
			return;
		}
		
		if(string.IsNullOrEmpty(pAudioData.AudioResourceName))
		{
			return;
		}
		//判断之前是否有其他音效在播放
		if(this.GetComponent<AudioSource>().clip != null && 
		   this.GetComponent<AudioSource>().clip.name == pAudioData.AudioResourceName)
		{
			if(this.GetComponent<AudioSource>().loop && pAudioData.AudioIsLoop)
			{
				return;
			}
			else if(this.GetComponent<AudioSource>().loop)
			{
				this.GetComponent<AudioSource>().loop = false;
			}
			else
			{
				this.GetComponent<AudioSource>().loop = true;
				if(!this.GetComponent<AudioSource>().isPlaying)
				{
					this.GetComponent<AudioSource>().Play();
				}
			}
		}
		
		if(this.GetComponent<AudioSource>().clip != null)
		{
			this.GetComponent<AudioSource>().clip = null;
		}
		
		// If the resource cannot be loaded as an AudioClip, the source is left with no clip.
		AudioClip clip = Resources.Load(pAudioData.AudioResourceName, typeof(AudioClip)) as AudioClip;
		if(clip == null)
		{
			return;
		}
		
		this.GetComponent<AudioSource>().clip = clip;
		this.GetComponent<AudioSource>().loop = pAudioData.AudioIsLoop;
		this.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Stops the audio.
	/// 停止播放指定音频
	/// </summary>
	/// <param name="pAudioData">Audio data.</param>
	public void StopAudio(TallenorRoleIdleAnimAudioData pAudioData)
	{
		if(this.GetComponent<AudioSource>() == null || pAudioData == null)
		{
			return;
		}
		
		if(!this.GetComponent<AudioSource>().isPlaying)
		{
			return;
		}
		
		if(string.IsNullOrEmpty(pAudioData.AudioResourceName))
		{
			return;
		}
		
		// Stops only when the playing clip's name equals the requested resource name, then clears
		// the clip so PlayAudio reloads it next time.
		if(this.GetComponent<AudioSource>().clip.name == pAudioData.AudioResourceName)
		{
			this.GetComponent<AudioSource>().Stop();
			this.GetComponent<AudioSource>().clip = null;
		}
	}
	
	/// <summary>
	/// Gets the mirror background texture.
	/// 获取左右镜面背景贴图.
	/// </summary>
	/// <returns>The mirror background texture.</returns>
	/// <param name="pScale">P scale.</param>
	/// <param name="pDepth">P depth.</param>
	/// <param name="pLeft">If set to <c>true</c> p left.</param>
	/// <param name="pTextureResName">P texture resource name.</param>
	protected UITexture GenerateMirrorBackgroundUiTexture(Vector3 pScale, int pDepth = 0, bool pLeft = true, string pTextureResName = null)
	{
		GameObject backgroundPrefab = pLeft ? sceneLeftMirrorBackgroundPrefab : sceneRightMirrorBackgroundPrefab;
		if(backgroundPrefab == null)
		{
			return null;
		}
		
		// Created under the background root, so mBackgroundRootTrans must be set.
		GameObject backgroundGo = TallenorGlobalDefs.AddChild(mBackgroundRootTrans.gameObject, backgroundPrefab);
		if(!backgroundGo)
		{
			return null;
		}
		
		// A negative x scale mirrors the right half, and halving x makes each half cover half the
		// width. For example, pScale (4,2,1) gives localScale (2,2,1) on the left and (-2,2,1) on
		// the right.
		pScale.x *= pLeft ? 1 : -1;
		backgroundGo.transform.localScale = new Vector3(pScale.x / 2, pScale.y, pScale.z);
		
		UITexture backgroundTexture = backgroundGo.GetComponent<UITexture>();
		if(!backgroundTexture)
		{
			return null;
		}
		
		backgroundTexture.mainTexture = null;
		backgroundTexture.depth = pDepth;
		// The 2x2 base size means localScale alone sets the rendered size: 2 × (x/2) = x.
		backgroundTexture.width = 2;
		backgroundTexture.height = 2;
		
		if(!string.IsNullOrEmpty(pTextureResName))
		{
			Texture backgroundTextureTemp = TallenorPlatformSpecialSettings.LoadResourceMatchDevice<Texture>(pTextureResName);
			if(backgroundTextureTemp != null)
			{
				backgroundTexture.mainTexture = backgroundTextureTemp;
				
				// UVs are normalized after the texture is assigned, since they depend on it.
				TallenorGlobalDefs.NormalizeUITextureUVRect(backgroundTexture);
				
				// Shifts the half outward by half the full width: -2 for the left and +2 for the
				// right when pScale.x is 4. This happens only when a texture was loaded.
				float xPos = pScale.x * -0.5f;
				backgroundTexture.transform.localPosition = new Vector3(xPos, 0, 0);
			}
		}
		
		return backgroundTexture;
	}
	
	/// <summary>
	/// Cleans the object textures.
	/// </summary>
	/// <param name="pGo">P go.</param>
	protected void CleanObjectTextures(GameObject pGo)
	{
		// pGo must be non-null. Texture and atlas references are cleared on the UI components
		// found under it.
		UITexture[] uiTextures = pGo.GetComponentsInChildren<UITexture>();
		UISprite[] uiSprites = pGo.GetComponentsInChildren<UISprite>();
		
		for(int i = 0; i < uiTextures.Length; ++i)
		{
			uiTextures[i].mainTexture = null;
		}
		
		for(int i = 0; i < uiSprites.Length; ++i)
		{
			uiSprites[i].atlas = null;
		}
	}
	
	/// <summary>
	/// Sets the skinned mesh renderer main texture color.
	/// </summary>
	/// <param name="pParentTrans">P parent trans.</param>
	/// <param name="pNodeName">P node name.</param>
	/// <param name="pColor">P color.</param>
	protected void SetSkinnedMeshRendererMainTextureColor(Transform pParentTrans, string pNodeName, Color pColor)
	{
		if(pParentTrans == null)
		{
			return;
		}
		
		if(string.IsNullOrEmpty(pNodeName))
		{
			return;
		}
		
		// pNodeName can be a child name or a slash-separated path under pParentTrans.
		Transform nodeTrans = pParentTrans.FindChild(pNodeName);
		if(nodeTrans != null)
		{
			SkinnedMeshRenderer nodeRenderer = nodeTrans.GetComponentInChildren<SkinnedMeshRenderer>();
			if(nodeRenderer != null)
			{
				// Reading Renderer.material gives this renderer its own material instance, so only
				// this node changes colour.
				nodeRenderer.material.color = pColor;
			}
		}
	}
	
	#endregion
	/// <summary>
	/// Counts an animation scene step.
	/// </summary>
	/// <param name="pValName">P value name.</param>
	protected void PSDKAnimationScene(string pValName)
	{
		Dictionary<string,string> para =new Dictionary<string,string>();
		// An empty or null step name sends no event.
		if (string.IsNullOrEmpty (pValName)) {
			return;
		}
		para.Add("Steps",pValName);
		TallenorAdRewardController.SharedController.ActivitiesNumberCount("Animation_Scene",para);
	}
}
