/*
 * Runs the role-customization scene, where the shared character is posed, turned by drags and
 * changed through category and icon button panels. PlayStart sets the step index to -1 and calls
 * SwitchRoleUICategoryStep. That builds the step's icon data through LoadRoleData, picks the
 * step's first category, sets RoleIconPrepare and hides the icon panel. PlayUpdate then waits
 * until the atlases are ready and the panels are hidden, rebuilds the icon buttons, shows the
 * panels again and returns to DressPlay. Scene and UI touches are refused in every state but
 * DressPlay. A clicked icon changes the skin color, the player face type or a morph, and then
 * moves the character into the category's focus pose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;

/// <summary>
/// Scene manager for the role step. It reuses the character transforms owned by the main controller
/// and restores them to an identity pose in CleanContent.
/// </summary>
public class GameRoleSceneManager : GameSceneManagerBase
{
    public GameObject uiCategoryButtonObjectPrefab;
    /// <summary>
    /// One of the icon prefabs is picked in SwitchUiDressIconButtons by testing the first category
    /// name for "eye", then "mouth", then "dress", in that order. The plain icon prefab is the
    /// fallback.
    /// </summary>
    public GameObject uiIconItemObjectPrefab;
    public GameObject uiIconItemEyeObjectPrefab;
    public GameObject uiIconItemDressObjectPrefab;
    public GameObject uiIconItemMouthObjectPrefab;
    /// <summary>
    /// Handed to each GameUnlockItemController when one is first added to a locked icon. CleanUI
    /// clears it, so controllers added later would get null.
    /// </summary>
    public GameObject unlockEffectPrefab;

    /// <summary>
    /// Loaded per device in InitUI. It is given to every UISprite under the UI root that has no
    /// atlas, and to each category button.
    /// </summary>
    public string needMatchedUIAtlasResourceName = "bride_uiatlas_dressup";
    public string backgroundResourceName = "bride_spa_background";

    UIPanel mRoleIconPanel;
    UIPanel mRoleCategoryPanel;
    TallenorUITransitionPlayer mUiRoleCategoryTransition;
    TallenorUITransitionPlayer mUiRoleIconTransition;

    /// <summary>
    /// Captured in InitUI. Every rebuild resets the panel to this Y with a zero clip offset, so a
    /// new list starts unscrolled.
    /// </summary>
    float mUiDressIconPanelOriginPosY;
    float mUiDressCategoryPanelOriginPosY;

    UIAtlas mNeedMatchedUIAtlas;

    /// <summary>
    /// None means not playing. DressPlay is idle and accepts input. RoleIconPrepare means
    /// PlayUpdate is waiting to rebuild the icon panel.
    /// </summary>
    enum PlayStatus
    {
        None,
        DressPlay,
        RoleIconPrepare
    }

    PlayStatus mPlayStatus;

    GameData mData;

    TallenorDressController mDressController;
    TallenorDressAssetManager mDressAssetManager;

    UITexture mBackground;
    /// <summary>
    /// These fields are read only by FitToBackgroundEdges, which returns at once while
    /// mBackgroundTrans is null.
    /// </summary>
    Transform mBackgroundTrans;
    float mBackgroundEdgeRatio;
    float mBackgroundUpperEdgeScreenPosY;
    float mBackgroundLowerEdgeScreenPosY;
	
    /// <summary>
    /// When a drag starts while this is true, the force-stop flag is raised.
    /// </summary>
    bool mContentIsFocusing;
    bool mContentFocusForceStop;
    /// <summary>
    /// Fixed for the whole drag from its first delta. True means horizontal rotation, false means a
    /// vertical look-up or bow pose.
    /// </summary>
    bool mIsDragRotating;
    /// <summary>
    /// Only the sign of the first vertical delta is kept. Zero or more selects look up, less than
    /// zero selects bow.
    /// </summary>
    float mDelataMoveY;

    /// <summary>
    /// Starts at -1, so the first forward step lands on 0. It runs past the last step when every
    /// remaining step is empty.
    /// </summary>
    int mCurrRoleUICategoryStepIndex;
    /// <summary>
    /// Sized to RoleCategoryStepOrders on first load and filled one step at a time. Each step
    /// copies the dressed slot info of the step before it.
    /// </summary>
    GameDressUICategoryStepData[] mRoleUICategoryStepDatas;
    TallenorUIDressCategoryData mCurrUICategoryData;

    /// <summary>
    /// True means the category panel must also disappear and reappear, which rebuilds its buttons,
    /// before the icon panel comes back.
    /// </summary>
    bool mUICategoryPanelShouldReload;
    bool mUICategoryPanelShouldRefresh;

    GameUIDressCategoryFrameSpriteButton mCurrSelectedCategoryButton;
    GameUIDressIconSpriteButton mCurrIconSpriteButton;

    /// <summary>
    /// Taken through renderer.material in InitContent. A skin color choice tints both materials.
    /// </summary>
    Material mBodyMaterial;
    Material mFaceMaterial;

    GameUISelectFaceButton mGameUISelectFaceButton;

    /// <summary>
    /// Once the base has stored the controller, this caches the character root, the character and
    /// its idle animation player. Init and InitContent use these without null checks, so the
    /// controller must be set before either runs.
    /// </summary>
    public override TallenorCommon.SceneManagement.ITallenorSceneManagerController MainController
    {
        set
        {
            base.MainController = value;

            if (mGameMainController != null)
            {
                mCharacterRootTrans = mGameMainController.SceneCharacterRootTrans;
                mCharacterTrans = mGameMainController.SceneCharacterTrans;
                mCharacterAnimationPlayer = mCharacterTrans.GetComponent<TallenorRoleIdleAnimationPlayer>();
            }
        }
    }

	/// <summary>
	/// Caches the shared data, dress controller and asset manager singletons. It also makes the
	/// character visible, because CleanContent hides it when a scene ends.
	/// </summary>
	protected override void Init()
    {
        base.Init();
        mData = GameData.SharedData;
        mDressController = TallenorDressController.SharedController;
        mDressAssetManager = TallenorDressAssetManager.SharedManager;

        // Make sure it's displayed
        mCharacterRootTrans.gameObject.SetActive(true);
        mCharacterTrans.gameObject.SetActive(true);
    }
	
    /// <summary>
    /// The scene waits until all basic dress assets are prepared, whatever the base reports.
    /// </summary>
    protected override bool IsSceneReadyForInitialization
    {
        get
        {
            if (!mDressController.AllBasicDressPrepareIsReady)
            {
                return false;
            }

            return base.IsSceneReadyForInitialization;
        }
    }

    /// <summary>
    /// The OR keeps the base flags and adds UI, Content and Background ownership.
    /// </summary>
    protected override void InitSceneElementTypes()
    {
        base.InitSceneElementTypes();

        mOwnedSceneElementTypes |= TallenorSceneManagerBase.SceneElementType.UI
                                | TallenorSceneManagerBase.SceneElementType.Content 
                                | TallenorSceneManagerBase.SceneElementType.Background 
                                ;
    }

    protected override void InitBackgroundDistance()
    {
        base.InitBackgroundDistance();

        // Brings the background closer, for example a base distance of 15 becomes 10.
        mBackgroundDistance /= 1.5f;
    }

	protected override void InitBackground()
    {
        base.InitBackground();

        // Scales the background 1.2 in X and Y and pushes it 0.3 units along local forward, behind
        // the character.
        mBackground = GenerateBackgroundUiTexture(new Vector3(1.2f, 1.2f, 1f), 0, null, backgroundResourceName);
        mBackground.transform.localPosition = Vector3.forward * 0.3f;
    }

    /// <summary>
    /// Destroys the background before the base cleanup runs and clears the reference, so a second
    /// call does nothing.
    /// </summary>
    protected override void CleanBackground()
    {
        if (mBackground != null)
        {
            GameObject.Destroy(mBackground.gameObject);
            mBackground = null;
        }
        base.CleanBackground();
    }

	/// <summary>
	/// Puts the character in a fixed pose: root at (0.16, -3.27, 0), scale 6 and no rotation. It
	/// refreshes the style items, stops the idle animation and loads the role animation data. The
	/// player stays disabled until PlayStart. The body and face materials are found by style
	/// category name, and a field keeps its old value when no renderer matches.
	/// </summary>
	protected override void InitContent()
    {
        base.InitContent();

        if (mCharacterRootTrans != null)
        {
            mCharacterRootTrans.transform.localPosition = new Vector3(0.16f, -3.27f, 0);
            mCharacterRootTrans.transform.localScale = new Vector3(6.0f, 6.0f, 6.0f);
            mCharacterTrans.transform.localEulerAngles = Vector3.zero;
        }

        mDressController.UpdateStyleItems(true, false, false);
        mDressController.StopCharacterIdleAnimation(false);

        mCharacterAnimationPlayer.UpdateAnimationDatas(mData.CharacterRoleAnimPlayerData, true, true);
        mCharacterAnimationPlayer.enabled = false;

        SkinnedMeshRenderer bodyMeshRender = FindCurDressedStyleMeshRenderer("body");
        if (bodyMeshRender != null)
        {
            mBodyMaterial = bodyMeshRender.material;
        }

        SkinnedMeshRenderer faceMeshRender = FindCurDressedStyleMeshRenderer("face");
        if (faceMeshRender != null)
        {
            mFaceMaterial = faceMeshRender.material;
        }
	}

    /// <summary>
    /// Stops the idle animation, hides the character and root, and puts them back to zero rotation,
    /// zero position and unit scale for the next scene that shares them. Only the material
    /// references are dropped.
    /// </summary>
    protected override void CleanContent()
    {
        if (mDressController != null)
        {
            mDressController.StopCharacterIdleAnimation(true);
        }

        if (mCharacterTrans != null)
        {
            mCharacterTrans.gameObject.SetActive(false);
            mCharacterTrans.localEulerAngles = Vector3.zero;
        }

        if (mCharacterRootTrans != null)
        {
            mCharacterRootTrans.gameObject.SetActive(false);
            mCharacterRootTrans.transform.localPosition = Vector3.zero;
            mCharacterRootTrans.transform.localScale = Vector3.one;
        }

        if (mBodyMaterial != null)
        {
            mBodyMaterial = null;
        }

        if (mFaceMaterial != null)
        {
            mFaceMaterial = null;
        }

        base.CleanContent();
    }

	/// <summary>
	/// Both panels are found by tag, so objects tagged UIPanel_RoleCategory and UIPanel_RoleIcon
	/// must exist. The category transition player is searched for in the parents, but the icon
	/// transition player sits on the tagged object. It runs the spring coroutines below as its
	/// custom appear and disappear. Press sounds follow the music setting as read at this moment.
	/// </summary>
	protected override void InitUI()
    {
        base.InitUI();

        mUiRootTrans.gameObject.name = "UI Root - Role";

        mNeedMatchedUIAtlas = TallenorPlatformSpecialSettings.LoadResourceMatchDevice<UIAtlas>(needMatchedUIAtlasResourceName);

        // Passing true includes inactive sprites, so hidden widgets also get the matched atlas.
        // Sprites that already have an atlas keep it.
        UISprite[] spritesNoAtlas = mUiRootTrans.GetComponentsInChildren<UISprite>(true);
        if (spritesNoAtlas != null && spritesNoAtlas.Length > 0)
        {
            foreach (UISprite sprite in spritesNoAtlas)
            {
                if (sprite.atlas == null)
                {
                    sprite.atlas = mNeedMatchedUIAtlas;
                }
            }
        }

        //Role Category UI Panel
        GameObject categoryPanelObj = GameObject.FindWithTag("UIPanel_RoleCategory");
        mRoleCategoryPanel = categoryPanelObj.GetComponent<UIPanel>();
        mUiDressCategoryPanelOriginPosY = mRoleCategoryPanel.transform.localPosition.y;
        mUiRoleCategoryTransition = TallenorGlobalDefs.FindInParents<TallenorUITransitionPlayer>(categoryPanelObj);
        mUiRoleCategoryTransition.onUIAppeared += OnDressCategoryPanelAppeared;
        mUiRoleCategoryTransition.onUIDisappeared += OnDressCategoryPanelDisappeared;

        //Role Icon UI Panel
        GameObject iconPanelObj = GameObject.FindWithTag("UIPanel_RoleIcon");
        mRoleIconPanel = iconPanelObj.GetComponentInChildren<UIPanel>();
        mUiDressIconPanelOriginPosY = mRoleIconPanel.transform.localPosition.y;
        mUiRoleIconTransition = iconPanelObj.GetComponent<TallenorUITransitionPlayer>();
        mUiRoleIconTransition.onUIAppeared += OnDressIconPanelAppeared;
        mUiRoleIconTransition.onUIDisappeared += OnDressIconPanelDisappeared;

        mUiRoleIconTransition.appearCoroutneFunc = DressIconPanelAppear;
        mUiRoleIconTransition.disappearCoroutneFunc = DressIconPanelDisappear;
        
        bool musicOn = mMainController.MusicIsOn;

        GameUISpriteIDButton[] spriteButtons = mUiRootTrans.GetComponentsInChildren<GameUISpriteIDButton>();
        foreach (GameUISpriteIDButton button in spriteButtons)
        {
            button.onWidgetClicked += OnSpriteButtonClicked;
            button.onWidgetPressed += OnSpriteButtonPressed;

            UIPlaySound pressSound = button.GetComponent<UIPlaySound>();
            if (pressSound != null)
            {
                pressSound.enabled = musicOn;
            }
        }

        GameUISwitchSpriteIDButton[] switchButtons = mUiRootTrans.GetComponentsInChildren<GameUISwitchSpriteIDButton>();
        foreach (GameUISwitchSpriteIDButton button in switchButtons)
        {
            button.onWidgetClicked += OnSwitchSpriteButtonClicked;
            button.onWidgetPressed += OnSwitchSpriteButtonPressed;

            UIPlaySound pressSound = button.GetComponent<UIPlaySound>();
            if (pressSound != null)
            {
                pressSound.enabled = musicOn;
            }
        }

        mGameUISelectFaceButton = mUiRootTrans.GetComponentInChildren<GameUISelectFaceButton>();
        if (mGameUISelectFaceButton != null)
        {
            mGameUISelectFaceButton.onSelectFacePopupFinished += OnSelectFacePopupFinished;
        }

        UpdataHeaderName();

        mStoreController.onStoreEvent += OnMiniStoreFinished;
    }
    /// <summary>
    /// Read by UpdataHeaderName. None and Face1 share the first entry.
    /// </summary>
    string[] playerHeaderName = new string[]
    { 
       "home_head_001",
        "home_head_002",
        "home_head_003",
        "home_head_004"
    };
    /// <summary>
    /// Detaches the store and face-popup handlers before the base cleanup. Unused model data and UI
    /// root textures are released first.
    /// </summary>
    protected override void CleanUI()
    {
        mStoreController.onStoreEvent -= OnMiniStoreFinished;

        if (mGameUISelectFaceButton != null)
        {
            mGameUISelectFaceButton.onSelectFacePopupFinished -= OnSelectFacePopupFinished;
            mGameUISelectFaceButton = null;
        }

        unlockEffectPrefab = null;

        // Let's clean all these to save memory. These might have been loaded because of Tips
        mDressAssetManager.CleanAllUnusedModelDatas();
        CleanUIRootTextures();

        base.CleanUI();
    }

    /// <summary>
    /// Sets DressPlay, then SwitchRoleUICategoryStep moves on to RoleIconPrepare from index -1. The
    /// idle animation player is enabled only after that.
    /// </summary>
    protected override void PlayStart()
    {
        base.PlayStart();

		GameMainController.SharedController.PlayBgMusic(GameData.SharedData.BgMusicResourceName(GameBgMusicType.PhotoAndRole), true);

        mPlayStatus = PlayStatus.DressPlay;

        mCurrRoleUICategoryStepIndex = -1;
        SwitchRoleUICategoryStep(true);

        mCharacterAnimationPlayer.enabled = true;
    }

    /// <summary>
    /// Only RoleIconPrepare does work here. The rebuild waits for three things: the icon atlases of
    /// the current category are ready, no reload is pending while the category panel is still
    /// visible, and the icon panel is hidden.
    /// </summary>
    protected override void PlayUpdate()
    {
        base.PlayUpdate();

        switch (mPlayStatus)
        {
            case PlayStatus.RoleIconPrepare:
                if (mDressController.UiCategoryIconUiAtlasesIsReady(mCurrUICategoryData)
                    && !(mUICategoryPanelShouldReload && !mUiRoleCategoryTransition.IsHided)
                    && mUiRoleIconTransition.IsHided)
                {
                    // With a reload, showing the category panel triggers
                    // OnDressCategoryPanelAppeared. That handler shows the icon panel and rebuilds
                    // the category buttons. Without a reload, only the icon panel is shown.
                    SwitchUiDressIconButtons(mRoleIconPanel, mCurrUICategoryData);
                    if (mUICategoryPanelShouldReload)
                    {
                        mUiRoleCategoryTransition.Appear();
                        mUICategoryPanelShouldReload = false;
                        mUICategoryPanelShouldRefresh = false;
                    }
                    else
                    {
                        if (mUICategoryPanelShouldRefresh)
                        {
                            mUICategoryPanelShouldRefresh = false;
                        }
                        mUiRoleIconTransition.Appear();
                    }

                    ResumeDressPlayStatus();
                }
                break;
        }
    }

    /// <summary>
    /// canShootPhoto is set once an icon item has been applied, and that in turn allows random
    /// fans. The status becomes None so all touches are refused from here on.
    /// </summary>
    protected override void PlayEnd()
    {
        if (mData.canShootPhoto)
        {
            mData.canBePossibleAddRandomFans = true;
        }

        mPlayStatus = PlayStatus.None;

        mCurrRoleUICategoryStepIndex = -1;
        
        base.PlayEnd();
    }

    bool mAniPlayed;
    /// <summary>
    /// A strip along the right edge that is 376 pixels wide at a height of 768 and scales with
    /// height. For example, on a 1024x768 screen it covers x 648 to 1024. Drags inside it are left
    /// to the UI. It is computed once when the object is created.
    /// </summary>
    Rect uiRect = new Rect(Screen.width - 376f * (Screen.height / 768f), 0f, 376f * (Screen.height / 768f), Screen.height);
    #region Touch Handling
    protected override void InitSceneGestureTypes()
    {
        base.InitSceneGestureTypes();

        // The OR adds tap, drag and pinch to the gestures the base already accepts.
        mValidGestureTypes |= TallenorGestureType.Tap | TallenorGestureType.Drag | TallenorGestureType.Pinch;
    }

    protected override bool AllowSceneTouch
    {
        get
        {
            UnityEngine.Debug.Log("mPlayStatus is:" + mPlayStatus);
            if (mPlayStatus != PlayStatus.DressPlay)
            {
                return false; 
            }

            return base.AllowSceneTouch;
        }
    }

    protected override bool AllowUITouch
    {
        get
        {
            if (mPlayStatus != PlayStatus.DressPlay)
            {
                return false;
            }

            return base.AllowUITouch;
        }
    }
    #endregion

    #region Gesture & Touch Processing
    /// <summary>
    /// Every tap is reported as handled, whatever the base returns.
    /// </summary>
    protected override bool ProcessSceneTapAfterBase(TapGesture pTapGesture)
    {
        if (base.ProcessSceneTapAfterBase(pTapGesture))
        {
            return true;
        }
        return true;
    }
    protected override bool ProcessSceneDragAfterBase(DragGesture pDragGesture)
    {
        if (base.ProcessSceneDragAfterBase(pDragGesture))
        {
            return true;
        }
        // The position is tested in every phase, so any update or finish that happens inside the
        // UI strip is ignored.
        if (uiRect.Contains(pDragGesture.Position))
        {
            return false;
        }
        switch (pDragGesture.Phase)
        {
            case ContinuousGesturePhase.Started:
                if (mContentIsFocusing)
                {
                    mContentFocusForceStop = true;
                }
                mIsDragRotating = Mathf.Abs(pDragGesture.DeltaMove.x) > Mathf.Abs(pDragGesture.DeltaMove.y);//判断是水平滑动还是垂直滑动
                mDelataMoveY = pDragGesture.DeltaMove.y;
                mAniPlayed = false;
                break;

            case ContinuousGesturePhase.Updated:
                if (mIsDragRotating)
                {
                    // Rotates about Y by half the horizontal pixel delta, in the opposite
                    // direction. For example, a drag 40 pixels to the right turns the character
                    // -20 degrees.
                    mCharacterTrans.Rotate(0, -pDragGesture.DeltaMove.x / 2, 0);
                }
                else
                {
                    // The look-up or bow pose is started only once per drag, on the first vertical
                    // update.
                    if (!mAniPlayed)
                    {
                        if (mDelataMoveY >= 0)
                        {
                            StopAniPlayOperationAni(mData.mCharacterLookUp.AnimName);
                        }
                        else
                        {
                            StopAniPlayOperationAni(mData.mCharacterBow.AnimName);
                        }
                        mAniPlayed = true;
                    }
                }
                break;
            case ContinuousGesturePhase.Finished:
                // Tells the main controller that the drag gesture has been used, for its prompts.
                mGameMainController.GesturePromptGestureUsed(SceneId, TallenorGestureType.Drag);
                // The return animation runs only when a pose was played during this drag. It
                // matches the pose's direction.
                if (!mIsDragRotating && mAniPlayed)
                {
                    if (mDelataMoveY >= 0)
                    {
                        StartCoroutine(PalyOperationAnimation(mData.mCharacterReLookUp.AnimName));
                    }
                    else
                    {
                        StartCoroutine(PalyOperationAnimation(mData.mCharacterReBow.AnimName));
                    }
                }
                break;
        }
        return true;
    }

    /// <summary>
    /// Plays the named clip and waits for its length. It then re-enables the idle player and
    /// switches its animation, which hands the character back to the idle cycle.
    /// </summary>
    IEnumerator PalyOperationAnimation(string pAnimationName)
    {
        mCharacterTrans.GetComponent<Animation>().Play(pAnimationName);
        AnimationClip animationClip = mCharacterTrans.GetComponent<Animation>().GetClip(pAnimationName);
        yield return new WaitForSeconds(animationClip.length);
        mCharacterAnimationPlayer.enabled = true;
        mCharacterAnimationPlayer.SwitchAnimation(true);

    }
    /// <summary>
    /// Stops and disables the idle player first, so it does not replace the pose clip played next.
    /// </summary>
    void StopAniPlayOperationAni(string pAnimationName)
    {
        mCharacterAnimationPlayer.StopAnimation();
        mCharacterAnimationPlayer.enabled = false;
        mCharacterTrans.GetComponent<Animation>().Play(pAnimationName);
    }

    /// <summary>
    /// Unless the base handles it, Back always leads to the map scene.
    /// </summary>
    public override bool ProcessBackEvent()
    {
        if (base.ProcessBackEvent())
        {
            return true;
        }

        mGameMainController.WillSwitchNextScene(GameSceneId.Map);
        PlayEnd();

        return true;
    }

    /// <summary>
    /// Only Common_Next is handled here and leads to the Dress scene. Every other button goes to
    /// the base.
    /// </summary>
    protected override bool ProcessButtonClick(IGameUIButtonIdentifier pButton)
    {
        bool processed = true;

        switch ((GameButtonId)pButton.ButtonId)
        {
            case GameButtonId.Common_Next:
                GameMainController.SharedController.WillSwitchNextScene(GameSceneId.Dress);
                PlayEnd();
                break;
            default:
                processed = false;
                break;
        }

        if (!processed)
        {
            processed = base.ProcessButtonClick(pButton);
        }

        return processed;
    }

    /// <summary>
    /// Finds the background's upper edge, which lies half its scaled height times
    /// mBackgroundEdgeRatio above its centre, and converts it to screen space. For example, with
    /// scale 1, height 1000 and ratio 0.8 the offset is 400. If the edge is below its screen limit,
    /// the content root moves vertically by the world difference. Only when the upper edge is fine
    /// is the lower edge tested against its own limit. X and Z of each move are zeroed, so only
    /// height changes.
    /// </summary>
    private void FitToBackgroundEdges()
    {
        if (mBackgroundTrans == null || mContentRootTrans == null)
        {
            return;
        }

        float offset = mBackgroundTrans.localScale.y * mBackground.height * mBackgroundEdgeRatio / 2.0f;
        Vector3 pos = mBackgroundTrans.localPosition;

        pos.y += offset;
        pos = mBackgroundRootTrans.TransformPoint(pos);
        Vector3 edgeScreenPos = mMainCamera.WorldToScreenPoint(pos);

        if (edgeScreenPos.y < mBackgroundUpperEdgeScreenPosY)
        {
            Vector3 move = TallenorGlobalDefs.GetWorldPos(mMainCamera, new Vector2(Screen.width / 2, mBackgroundUpperEdgeScreenPosY), pos.z) - pos;
            move.x = 0.0f;
            move.z = 0.0f;
            mContentRootTrans.position += move;
        }
        else
        {
            pos = mBackgroundTrans.localPosition;
            pos.y -= offset;
            pos = mBackgroundRootTrans.TransformPoint(pos);
            edgeScreenPos = mMainCamera.WorldToScreenPoint(pos);

            if (edgeScreenPos.y > mBackgroundLowerEdgeScreenPosY)
            {
                Vector3 move = TallenorGlobalDefs.GetWorldPos(mMainCamera, new Vector2(Screen.width / 2, mBackgroundLowerEdgeScreenPosY), pos.z) - pos;
                move.x = 0.0f;
                move.z = 0.0f;
                mContentRootTrans.position += move;
            }
        }
    }
    #endregion

    #region Dress Processing
    void ResumeDressPlayStatus()
    {
        mPlayStatus = PlayStatus.DressPlay;
    }

    /// <summary>
    /// Going forward, the step's data is loaded first. The end check is separate because
    /// LoadRoleData may advance the index past empty steps. For example, with two steps and step 1
    /// empty, 0 becomes 1 and then 2, and the scene switches to Makeup. Going back below 0 leads to
    /// the map. Otherwise the step's first category and its first category name become current, and
    /// the icon panel is hidden with a category reload.
    /// </summary>
    void SwitchRoleUICategoryStep(bool pToNext)
    {
        if (pToNext)
        {
            mCurrRoleUICategoryStepIndex++;
            if (mCurrRoleUICategoryStepIndex < mData.RoleCategoryStepOrders.Length)
            {
                LoadRoleData();
            }

            if (mCurrRoleUICategoryStepIndex >= mData.RoleCategoryStepOrders.Length)
            {
                mGameMainController.WillSwitchNextScene(GameSceneId.Makeup);
                PlayEnd();

                return;
            }
        }
        else
        {
            mCurrRoleUICategoryStepIndex--;
            if (mCurrRoleUICategoryStepIndex < 0)
            {
                mGameMainController.WillSwitchNextScene(GameSceneId.Map);
                PlayEnd();

                return;
            }
        }

        // The list is not empty here, because LoadRoleData skips any step with no available icon
        // data.
        List<TallenorUIDressCategoryData> availableUICategoryDatas = mRoleUICategoryStepDatas[mCurrRoleUICategoryStepIndex].AvailableUICategoryDatas;
        mCurrUICategoryData = availableUICategoryDatas[0];
        mCurCategory = mCurrUICategoryData.Categories[0];
        mCurrSelectedCategoryButton = null;
        mPlayStatus = PlayStatus.RoleIconPrepare;
        UpdateDressPanel(true);
    }

    /// <summary>
    /// Hiding the icon panel starts the cycle. Its disappear callback hides the category panel when
    /// a reload is pending, and PlayUpdate rebuilds once the panels are hidden.
    /// </summary>
    void UpdateDressPanel(bool pReloadCategory)
    {
        mUICategoryPanelShouldReload = pReloadCategory;
        mUiRoleIconTransition.Disappear();
    }

    #region Load
    /// <summary>
    /// Builds one step's data from the role subcategories. It skips categories that are hidden or
    /// have no packs, and packs that are not compatible with the step. Only items with both icon
    /// names set, that are compatible and whose model pack is not hidden are kept.
    /// </summary>
    void LoadRoleData()
    {
        if (mCurrRoleUICategoryStepIndex >= mData.RoleCategoryStepOrders.Length)
        {
            return;
        }

        if (mRoleUICategoryStepDatas == null)
        {
            mRoleUICategoryStepDatas = new GameDressUICategoryStepData[mData.RoleCategoryStepOrders.Length];
        }

        GameDressUICategoryStepData dressUICategoryStepData = new GameDressUICategoryStepData();
        
        if (mCurrRoleUICategoryStepIndex > 0)
        {
            dressUICategoryStepData.AddDressedSlotInfo(mRoleUICategoryStepDatas[mCurrRoleUICategoryStepIndex - 1].DressedSlotInfo);
        }

        // Let's just use a copy of dress categories from Dress until we need to customize some properties
        Dictionary<GameDressSubCategory, string> uiSubCategoryInfo = mData.DressUISubCategoryInfos(GameDressMainCategory.Role);
        foreach (string categoryName in uiSubCategoryInfo.Values)
        {
            TallenorUIDressCategoryData uiDressCategoryData = TallenorDressAssetManager.SharedManager.DressUICategoryData(categoryName);
            if (uiDressCategoryData == null || !uiDressCategoryData.ShouldShowInPanel)
            {
                continue;
            }

            List<TallenorDressCategoryItemPackData> categoryItemPackDatas = uiDressCategoryData.CategoryItemPackDatas;
            if (categoryItemPackDatas == null || categoryItemPackDatas.Count <= 0)
            {
                continue;
            }
            
            // Created per UI category, not per pack. Each AddAvailableIconItemDatas call therefore
            // receives the items gathered from every compatible pack of the category so far.
            List<TallenorDressIconCategoryItemData> tIconItemDatas = new List<TallenorDressIconCategoryItemData>();
            foreach (TallenorDressCategoryItemPackData itemPackData in categoryItemPackDatas)
            {
                if (!dressUICategoryStepData.IsCompatibleWithCategoryData(itemPackData))
                {
                    continue;
                }

                Dictionary<string, TallenorDressIconCategoryItemData> itemDatas = itemPackData.ItemDatas;
                foreach (TallenorDressIconCategoryItemData itemData in itemDatas.Values)
                {
                    if (string.IsNullOrEmpty(itemData.itemInfo.icon) || string.IsNullOrEmpty(itemData.itemInfo.iconInUiAtlas))
                    {
                        continue;
                    }

                    if (dressUICategoryStepData.IsCompatibleWithIconItemData(itemData))
                    {
                        //优化过滤掉新加的道具包隐藏的道具
                        if (itemData is TallenorDressStyleCategoryItemData 
                            && TallenorDressAssetManager.SharedManager.DressModelPackIsHidden(((TallenorDressStyleCategoryItemData)itemData).StyleItemInfo.modelPack))
                        {
                            continue;
                        }
                        tIconItemDatas.Add(itemData);
                    }
                }

                dressUICategoryStepData.AddAvailableIconItemDatas(uiDressCategoryData, tIconItemDatas);
            }
        }
        mRoleUICategoryStepDatas[mCurrRoleUICategoryStepIndex] = dressUICategoryStepData;

        // Skip last dress step if there are no matched decorations
        if (!dressUICategoryStepData.HasAvailableIconItemData)
        {
            // An empty step is stored, then skipped by advancing and loading the next one. The
            // recursion ends at the length check at the top.
            mCurrRoleUICategoryStepIndex++;
            LoadRoleData();
        }
    }
    #endregion

    #region UI Buttons
    /// <summary>
    /// Old buttons are deactivated before Destroy because Destroy only takes effect at the end of
    /// the frame. Inactive buttons no longer show and are left out of later default
    /// GetComponentsInChildren calls.
    /// </summary>
    void SwitchDressUiCategoryButtons(UIPanel pUIPanel)
    {
        UIGrid uiGrid = pUIPanel.GetComponentInChildren<UIGrid>();
        GameUIDressCategoryFrameSpriteButton[] categoryFrameSpriteButtons = uiGrid.GetComponentsInChildren<GameUIDressCategoryFrameSpriteButton>();
        foreach (GameUIDressCategoryFrameSpriteButton spriteButton in categoryFrameSpriteButtons)
        {
            spriteButton.gameObject.SetActive(false);
            UnityEngine.Object.Destroy(spriteButton.gameObject);
        }

        // DressCategoryStepOrders is actually useless, but for safety's sake we are not going to clean it
        if (mCurrRoleUICategoryStepIndex >= 0 && mCurrRoleUICategoryStepIndex < mData.DressCategoryStepOrders.Length)
        {
            bool musicOn = mMainController.MusicIsOn;
            
            // One button per available category of the current step. The button for the current
            // category is selected as it is created.
            List<TallenorUIDressCategoryData> availableUICategoryDatas = mRoleUICategoryStepDatas[mCurrRoleUICategoryStepIndex].AvailableUICategoryDatas;
            foreach (TallenorUIDressCategoryData uiCategoryData in availableUICategoryDatas)
            {
                GameObject categoryItemObject = TallenorGlobalDefs.AddChild(uiGrid.gameObject, uiCategoryButtonObjectPrefab);
                if (categoryItemObject == null)
                {
                    continue;
                }
                GameUIDressCategoryFrameSpriteButton categoryFrameSpriteButton = categoryItemObject.GetComponent<GameUIDressCategoryFrameSpriteButton>();
                categoryFrameSpriteButton.onWidgetClicked += OnDressCategoryButtonClicked;
                categoryFrameSpriteButton.onWidgetPressed += OnDressCategoryButtonPressed;
                categoryFrameSpriteButton.ItemUiAtlas = mNeedMatchedUIAtlas;
                categoryFrameSpriteButton.ItemData = uiCategoryData;

                UIPlaySound pressSound = categoryFrameSpriteButton.GetComponent<UIPlaySound>();
                if (pressSound != null)
                {
                    pressSound.enabled = musicOn;
                }

                if (mCurrUICategoryData == uiCategoryData)
                {
                    SwitchUICategoryButton(categoryFrameSpriteButton);
                }
            }

            // Puts the panel back at its recorded Y with a zero clip offset, so the rebuilt list
            // starts at the top.
            Vector3 localPosition = pUIPanel.transform.localPosition;
            localPosition.y = mUiDressCategoryPanelOriginPosY;
            pUIPanel.transform.localPosition = localPosition;
            pUIPanel.clipOffset = Vector2.zero;

            uiGrid.repositionNow = true;
        }
    }

    /// <summary>
    /// Replaces the icon buttons with those for one category. Before the old buttons are destroyed,
    /// their bundle data is collected and their item data cleared, so the bundles' unused data can
    /// be released at the end.
    /// </summary>
    void SwitchUiDressIconButtons(UIPanel pUIPanel, TallenorUIDressCategoryData pUICategoryData)
    {
        UIGrid uiGrid = pUIPanel.GetComponentInChildren<UIGrid>();

        List<TallenorAssetBundleRefData> usedBundleDatas = new List<TallenorAssetBundleRefData>();
        
        GameUIDressIconSpriteButton[] iconSpriteButtons = uiGrid.GetComponentsInChildren<GameUIDressIconSpriteButton>();
        foreach (GameUIDressIconSpriteButton spriteButton in iconSpriteButtons)
        {
            if (spriteButton.ItemData != null && spriteButton.ItemData.linkedIconPackBundleData != null)
            {
                usedBundleDatas.Add(spriteButton.ItemData.linkedIconPackBundleData);
                spriteButton.ItemData = null;
            }

            spriteButton.gameObject.SetActive(false);
            UnityEngine.Object.Destroy(spriteButton.gameObject);
        }

        // Detaches the old buttons now, so the grid holds only the new buttons while Destroy is
        // still pending.
        uiGrid.transform.DetachChildren();
        int itemCount = 0;

        if (pUICategoryData != null)
        {
            bool musicOn = mMainController.MusicIsOn;
            
            List<TallenorDressIconCategoryItemData> availableIconItemDatas = mRoleUICategoryStepDatas[mCurrRoleUICategoryStepIndex].GetAvailableIconItemDatas(pUICategoryData);
            for(int i = 0; i < availableIconItemDatas.Count; i ++)
            {
                TallenorDressIconCategoryItemData dressIconItemData = availableIconItemDatas[i];
                GameObject iconItemObject;
                if (pUICategoryData.Categories[0].Contains("eye"))
                {
                    iconItemObject = TallenorGlobalDefs.AddChild(uiGrid.gameObject, uiIconItemEyeObjectPrefab);
                }
                else if(pUICategoryData.Categories[0].Contains("mouth"))
                {  
                    iconItemObject = TallenorGlobalDefs.AddChild(uiGrid.gameObject, uiIconItemMouthObjectPrefab);
                }
                else if (pUICategoryData.Categories[0].Contains("dress"))
                {
                    iconItemObject = TallenorGlobalDefs.AddChild(uiGrid.gameObject, uiIconItemDressObjectPrefab);
                }
                else
                {
                iconItemObject = TallenorGlobalDefs.AddChild(uiGrid.gameObject, uiIconItemObjectPrefab);
                }
                if (iconItemObject == null)
                {
                    continue;
                }

                GameUIDressIconSpriteButton iconSpriteButton = iconItemObject.GetComponent<GameUIDressIconSpriteButton>();
                iconSpriteButton.onWidgetClicked += OnDressIconItemClicked;
                iconSpriteButton.onWidgetPressed += OnDressIconItemPressed;

                iconSpriteButton.ItemData = dressIconItemData;
                iconSpriteButton.name = "_" + dressIconItemData.itemInfo.name;
                // Records which role part the button changes. The index is the button's position
                // for the first six items and 0 after that, so a seventh dress item also maps to
                // Face1.
                RoleItemData curItem = iconItemObject.AddComponent<RoleItemData>();
                curItem.RoleType = GetRoleItemType(pUICategoryData.Categories[0]);
                if (i < 6)
                {
                    curItem.index = i;
                }
                else
                {
                    curItem.index = 0;
                }

                if (dressIconItemData is TallenorDressStyleCategoryItemData)
                {
                    TallenorDressStyleCategoryItemData tStyleItemData = (TallenorDressStyleCategoryItemData)dressIconItemData;

                    TallenorDressStyleItemInfo itemInfo = tStyleItemData.StyleItemInfo;
                    // Locked only when the model pack is locked and the item has not been unlocked
                    // by a reward. An item is flagged new only when it is unlocked.
                    iconSpriteButton.Locked = mDressAssetManager.DressModelPackIsLocked(itemInfo.modelPack) && !mDressController.DressItemIsRewardUnlocked(tStyleItemData.StyleItemInfo.modelItem);

                    Debug.LogWarning(" XXXX " + iconSpriteButton.Locked);

                    iconSpriteButton.IsNew = !iconSpriteButton.Locked && mDressAssetManager.DressStylePackIsItemNewUnlocked((TallenorDressStylePackInfo)tStyleItemData.linkedIconPackBundleData.IconPackInfo, itemInfo.id);
                }

                UIPlaySound pressSound = iconSpriteButton.GetComponent<UIPlaySound>();
                if (pressSound != null)
                {
                    pressSound.enabled = musicOn;
                }
                UISprite tSprite = iconItemObject.GetComponent<UISprite>();
                tSprite.autoResizeBoxCollider = true;
                itemCount++;
            }

            int childCount = uiGrid.transform.childCount;

            uiGrid.sorting = UIGrid.Sorting.None;
            uiGrid.repositionNow = true;

            Vector3 localPosition = pUIPanel.transform.localPosition;
            localPosition.y = mUiDressIconPanelOriginPosY;
            pUIPanel.transform.localPosition = localPosition;
            pUIPanel.clipOffset = Vector2.zero;
            // Dress icons use a taller 190 cell and a grid origin of (21, 290). All other
            // categories use 125 and (21, 310).
            if (pUICategoryData.Categories[0].Contains("dress"))
            {
                uiGrid.transform.localPosition = new Vector3(21, 290, 0);
                uiGrid.cellHeight = 190;
                uiGrid.repositionNow = true;
            }
            else
            {
                uiGrid.transform.localPosition = new Vector3(21, 310, 0);
                uiGrid.cellHeight = 125;
                uiGrid.repositionNow = true;
            }
            if (pUICategoryData.IsNew)
            {
                int rows = (availableIconItemDatas.Count + uiGrid.maxPerLine - 1) / uiGrid.maxPerLine;
                float moveY = rows * uiGrid.cellHeight * rows;
                // Moving the panel up and the clip offset down by the same amount scrolls the
                // content without moving the visible area.
                pUIPanel.transform.localPosition += new Vector3(0, moveY, 0);
                pUIPanel.clipOffset -= new Vector2(0, moveY);
            }
        }

        // Clean unused sprite image (UIAtlas) & clean unused sprite bundle data
        foreach (TallenorAssetBundleRefData bundleData in usedBundleDatas)
        {
            bundleData.CleanAllUnusedDatas();
        }
        // Releases icon atlases that are no longer used and asks the main controller to clean
        // assets, now that the old buttons are gone.
        TallenorDressAssetManager.SharedManager.CleanAllUnusedUiAtlasDatas();
        mGameMainController.RequestCleanAssets();
    }
    #endregion

    #region Role Tyoe
    /// <summary>
    /// Maps a role category name to its part type. Any name not listed falls back to Zui, the same
    /// as rolemouth.
    /// </summary>
    private RoleTypes GetRoleItemType(string pCategoryName)
    {
        RoleTypes roleType = RoleTypes.Zui;
        switch (pCategoryName)
        {
            case "rolenose":
                roleType = RoleTypes.BiZi;break;
            case "roleface":
                roleType = RoleTypes.Lian;break;
            case "rolechain":
                roleType = RoleTypes.XiaBa;break;
            case "roleeye":
                roleType = RoleTypes.Yan;break;
            case "rolemouth":
                roleType = RoleTypes.Zui;break;
            case "roleskin":
                roleType = RoleTypes.SkinColor;break;
            case "roledress":
                roleType = RoleTypes.Dress; break;
        }
        return roleType;
    }
    #endregion

    #region Panel Events
    /// <summary>
    /// Reached on the reload path. It shows the icon panel if it is hidden, then rebuilds the
    /// category buttons for the current step.
    /// </summary>
    void OnDressCategoryPanelAppeared(TallenorUITransitionPlayer pPanel)
    {
        if (mUiRoleIconTransition.IsHided)
        {
            mUiRoleIconTransition.Appear();
        }

        SwitchDressUiCategoryButtons(mRoleCategoryPanel);

    }

    void OnDressCategoryPanelDisappeared(TallenorUITransitionPlayer pPanel)
    {
    }

    void OnDressIconPanelAppeared(TallenorUITransitionPlayer pPanel)
    {
    }

    void OnDressIconPanelDisappeared(TallenorUITransitionPlayer pPanel)
    {
        // Only a category reload chains the category panel's disappearance onto the icon panel's.
        if (mUICategoryPanelShouldReload)
        {
            mUiRoleCategoryTransition.Disappear();
        }


    }

    /// <summary>
    /// Springs the panel with strength 13 to its Y plus the clip offset Y. For example, y 100 with
    /// a clip offset of -100 targets 0. It yields each frame until the spring reports finished,
    /// then calls the end action.
    /// </summary>
    private IEnumerator DressIconPanelAppear(float pNormalizedTime, Action pEndAction)
    {
        UIPanel panel = mUiRoleIconTransition.GetComponent<UIPanel>();

        Vector3 pos = panel.cachedTransform.localPosition;
        pos.y += panel.clipOffset.y;
        SpringPanel springPanel = SpringPanel.Begin(mUiRoleIconTransition.gameObject, pos, 13.0f);

        bool finished = false;
        springPanel.onFinished = delegate()
        {
            finished = true;
        };

        while (!finished)
        {
            yield return new WaitForEndOfFrame();
        }

        if (pEndAction != null)
        {
            pEndAction();
        }
    }

    private IEnumerator DressIconPanelDisappear(float pNormalizedTime, Action pEndAction)
    {
        UIPanel panel = mUiRoleIconTransition.GetComponent<UIPanel>();

        Vector3 pos = panel.cachedTransform.localPosition;
        // The target also subtracts the clip height. For example, y 0, clip offset -200 and height
        // 600 target -800, which drops the panel below its visible area.
        pos.y += (panel.clipOffset.y - panel.baseClipRegion.w) ;
        SpringPanel springPanel = SpringPanel.Begin(mUiRoleIconTransition.gameObject, pos, 13.0f);
        
        bool finished = false;
        springPanel.onFinished = delegate()
        {
            finished = true;
        };

        while (!finished)
        {
            yield return new WaitForEndOfFrame();
        }

        if (pEndAction != null)
        {
            pEndAction();
        }
    }
    #endregion

    #region UI CategoryButton Processing
    /// <summary>
    /// Finds the button whose data is the current category and selects it. It stops at the first
    /// match.
    /// </summary>
    void RefreshCategoryItems()
    {
        UIGrid uiGrid = mRoleCategoryPanel.GetComponentInChildren<UIGrid>();
        GameUIDressCategoryFrameSpriteButton[] categoryFrameSpriteButtons = uiGrid.gameObject.GetComponentsInChildren<GameUIDressCategoryFrameSpriteButton>();
        foreach (GameUIDressCategoryFrameSpriteButton spriteButton in categoryFrameSpriteButtons)
        {
            if (spriteButton.ItemData == mCurrUICategoryData)
            {
                SwitchUICategoryButton(spriteButton);
                break;
            }
        }
    }

    /// <summary>
    /// Deselects the previous button and clears the current category, then selects the new one and
    /// takes its data. With a null argument the category stays cleared only if a button was
    /// selected before. It always returns true.
    /// </summary>
    bool SwitchUICategoryButton(GameUIDressCategoryFrameSpriteButton pCategoryButton)
    {
        if (mCurrSelectedCategoryButton != null)
        {
            mCurrSelectedCategoryButton.Selected = false;
            mCurrUICategoryData = null;
        }

        mCurrSelectedCategoryButton = pCategoryButton;
        if (mCurrSelectedCategoryButton != null)
        {
            mCurrSelectedCategoryButton.Selected = true;
            mCurrUICategoryData = mCurrSelectedCategoryButton.ItemData;
        }

        return true;
    }

    /// <summary>
    /// Ignored outside DressPlay, while the category panel is not fully shown, or when the button
    /// is already selected. The reload flag is false, so only the icon panel cycles. The character
    /// is then moved to the new category's focus pose.
    /// </summary>
    void OnDressCategoryButtonClicked(TallenorUIWidget<TallenorUIFrameSpriteButtonData> pItem)
    {
        if (!AllowUITouch)
        {
            return;
        }

        if (!mUiRoleCategoryTransition.IsShowed)
        {
            return;
        }

        if (pItem == mCurrSelectedCategoryButton)
        {
            return;
        }

        SwitchUICategoryButton((GameUIDressCategoryFrameSpriteButton)pItem);
        UpdateDressPanel(false);
        mPlayStatus = PlayStatus.RoleIconPrepare;

        GameUIDressCategoryFrameSpriteButton tButton = (GameUIDressCategoryFrameSpriteButton)pItem;
          mCurCategory = tButton.ItemData.Categories[0];
        SetRoleOritation(mCurCategory);
    }

    void OnDressCategoryButtonPressed(TallenorUIWidget<TallenorUIFrameSpriteButtonData> pItem, bool pIsDown)
    {
    }
    #endregion

    #region UI IconItem Processing
    /// <summary>
    /// A locked item either offers a rewarded unlock, when the free option is showing, or opens the
    /// dress mini store. On an unlocked item, the idle animation restarts, the selection moves to
    /// this button, and the change is applied by role type. Skin color tints both materials, Dress
    /// sets the player face type and other types set a morph.
    /// </summary>
    void OnDressIconItemClicked(TallenorUIWidget<TallenorUISpriteButtonData> pItem)
    {
        GameUIDressIconSpriteButton iconItem = (GameUIDressIconSpriteButton)pItem;

        if (iconItem.Locked)
        {
            if (iconItem.IsGetFreeShowed)
            {
                // The unlock controller is added once per button and reused on later clicks.
                GameUnlockItemController unlockItemController = iconItem.GetComponent<GameUnlockItemController>();
                if (unlockItemController == null)
                {
                    unlockItemController = iconItem.gameObject.AddComponent<GameUnlockItemController>();
                    unlockItemController.unlockEffectObjectPrefab = unlockEffectPrefab;
                }

                StartCoroutine(unlockItemController.ShowRewardAdsUnlockItem(delegate(bool pResult)
                {
                    // Every button in the grid refreshes its lock flag whatever the result. Only a
                    // success unlocks this item and records the reward unlock with the dress
                    // controller.
                    UIGrid uiGrid = iconItem.GetComponentInParent<UIGrid>();
                    if (uiGrid != null)
                    {
                        GameUIDressIconSpriteButton[] iconSpriteButtons = uiGrid.GetComponentsInChildren<GameUIDressIconSpriteButton>();
                        foreach (GameUIDressIconSpriteButton spriteButton in iconSpriteButtons)
                        {
                            spriteButton.UpdateLockFlag();
                        }
                    }

                    // Update lock status
                    if (pResult)
                    {
                        iconItem.Locked = false;

                        TallenorDressStyleCategoryItemData tStyleItemData = (TallenorDressStyleCategoryItemData)iconItem.ItemData;
                        mDressController.AddRewardUnlockDressItem(tStyleItemData.StyleItemInfo.modelItem);
                    }
                }));
            }
            else
            {
                StartCoroutine(mStoreController.UpdateProductInfosAndShowMiniStore(GameStoreProductId.Dresses, true));
            }
            return;
        }
        mData.FromHome = true;

        mCharacterAnimationPlayer.enabled = true;
        mCharacterAnimationPlayer.SwitchAnimation(true);

        if (mCurrIconSpriteButton != null)
        {
            mCurrIconSpriteButton.Selected = false;
        }
        mCurrIconSpriteButton = pItem.GetComponent<GameUIDressIconSpriteButton>();
        mCurrIconSpriteButton.Selected = true;

        if (pItem.GetComponent<RoleItemData>().RoleType == RoleTypes.SkinColor)
        {
            Color tChoiceColor = mData.GetRoleSkinColor(pItem.gameObject.GetComponent<RoleItemData>().index);
            mBodyMaterial.color = tChoiceColor;
            mFaceMaterial.color = tChoiceColor;        
        }
        else if (pItem.GetComponent<RoleItemData>().RoleType == RoleTypes.Dress)
        {
            // Dress indexes 0 to 5 map to Face1 to Face6. The face controller is then flagged to
            // update.
            if (pItem.GetComponent<RoleItemData>().index == 0)
            {
                mData.CurrentPlayerType = GamePlayerTypes.Face1;
            }
            if (pItem.GetComponent<RoleItemData>().index == 1)
            {
                mData.CurrentPlayerType = GamePlayerTypes.Face2;
            }
            if (pItem.GetComponent<RoleItemData>().index == 2)
            {
                mData.CurrentPlayerType = GamePlayerTypes.Face3;
            }
            if (pItem.GetComponent<RoleItemData>().index == 3)
            {
                mData.CurrentPlayerType = GamePlayerTypes.Face4;
            }
            if (pItem.GetComponent<RoleItemData>().index == 4)
            {
                mData.CurrentPlayerType = GamePlayerTypes.Face5;
            }
            if (pItem.GetComponent<RoleItemData>().index == 5)
            {
                mData.CurrentPlayerType = GamePlayerTypes.Face6;
            }



            GameFaceController.SharedController.ChanceFaceType = GameFaceController.PlayStatus.UpDate;
        }
        else
        {
            GameFaceController.SharedController.SetTypeMegaMorph(pItem.GetComponent<RoleItemData>().RoleType, pItem.gameObject.GetComponent<RoleItemData>().index);
        }
        SetRoleOritation(mCurCategory);
        mData.canShootPhoto = true;
    }

    void OnDressIconItemPressed(TallenorUIWidget<TallenorUISpriteButtonData> pItem, bool pIsDown)
    {
    }
    #endregion
    /// <summary>
    /// The first category name of the chosen UI category. It selects the focus pose.
    /// </summary>
    string mCurCategory = string.Empty;
    #region Camera Position & FOV
    /// <summary>
    /// Does nothing for an empty category. Otherwise it looks up the category's focus position,
    /// scale and angle, and a duration of -1 lets the coroutine work out the time.
    /// </summary>
    void SetRoleOritation(string pCategory)
    {
        if (string.IsNullOrEmpty(pCategory))
            return;

        TallenorDressGlobalCatetoryInfo categoryInfo = TallenorDressAssetManager.SharedManager.GetDressCategoryInfo(pCategory);
        StartCoroutine(this.FocusSceneContent(categoryInfo.focusPos, Vector3.one * categoryInfo.focusScale, categoryInfo.focusAngle, -1f));
    }

    /// <summary>
    /// Waits for the character to exist. X always follows the current root X, so only Y and Z are
    /// animated. Angles are wrapped so the turn takes the short way.
    /// </summary>
    IEnumerator FocusSceneContent(Vector3 pPosition, Vector3 pScale, float pCharacterAngle, float pDuration)
    {
        while (mCharacterTrans == null)
        {
            yield return new WaitForEndOfFrame();
        }

        pPosition.x = mCharacterRootTrans.localPosition.x;

        Vector3 characterEulerAngles = mCharacterTrans.localEulerAngles;
        characterEulerAngles.y = TallenorGlobalDefs.WrapAngle(characterEulerAngles.y);
        pCharacterAngle = TallenorGlobalDefs.WrapAngle(pCharacterAngle);

        float angle = TallenorGlobalDefs.WrapAngle(pCharacterAngle - characterEulerAngles.y);

        if (pDuration < 0)
        {
            // A negative duration is worked out from the move. For example, a distance of 2 gives
            // 0.5, an equal scale adds 0 and a 90-degree turn adds 1, for 1.5. The result is
            // clamped to 1 to 2 seconds.
            pDuration = Vector3.Distance(pPosition, mCharacterRootTrans.localPosition) / 4.0f;
            pDuration += Vector3.Distance(pScale, mCharacterRootTrans.localScale);
            pDuration += Mathf.Abs(angle) / 90.0f;

            pDuration = Mathf.Clamp(pDuration, 1.0f, 2.0f);
        }

        float time = 0;
        while (time < pDuration)
        {
            yield return new WaitForEndOfFrame();
            time += Time.deltaTime;

            pPosition.x = mCharacterRootTrans.localPosition.x;
            // Each frame lerps from the current value with a rising factor, so the motion slows
            // near the target. Values are snapped exactly after the loop.
            mCharacterRootTrans.localPosition = Vector3.Lerp(mCharacterRootTrans.localPosition, pPosition, time / pDuration);
            mCharacterRootTrans.localScale = Vector3.Lerp(mCharacterRootTrans.localScale, pScale, time / pDuration);

            characterEulerAngles.y = Mathf.Lerp(characterEulerAngles.y, pCharacterAngle, time / pDuration);
            characterEulerAngles.x = mCharacterTrans.localEulerAngles.x;
            characterEulerAngles.z = mCharacterTrans.localEulerAngles.z;
            mCharacterTrans.localEulerAngles = characterEulerAngles;

            FitToBackgroundEdges();
        }

        pPosition.x = mCharacterRootTrans.localPosition.x;
        mCharacterRootTrans.localPosition = pPosition;
        mCharacterRootTrans.localScale = pScale;

        characterEulerAngles.y = pCharacterAngle;
        characterEulerAngles.x = mCharacterTrans.localEulerAngles.x;
        characterEulerAngles.z = mCharacterTrans.localEulerAngles.z;
        mCharacterTrans.localEulerAngles = characterEulerAngles;

        FitToBackgroundEdges();
    }
    #endregion

    /// <summary>
    /// Returns the first dressed renderer, in dictionary order, whose style category equals the
    /// name without regard to case. It returns null when none matches or the name is empty.
    /// </summary>
    SkinnedMeshRenderer FindCurDressedStyleMeshRenderer(string categoryName)
    {
        if (String.IsNullOrEmpty(categoryName))
        {
            return null;
        }

        foreach (KeyValuePair<string, SkinnedMeshRenderer> kvp in mDressController.mDressedSytleItemLinkedRenderers)
        {
            SkinnedMeshRenderer skinnedMeshRenderer = kvp.Value;
   
            if (skinnedMeshRenderer != null)
            {
                TallenorDressStyleCategoryItemData styleData = mDressController.GetDressStyleCategoryItemData(skinnedMeshRenderer.gameObject);
                if (styleData != null && styleData.StyleItemInfo.category.Equals(categoryName, StringComparison.OrdinalIgnoreCase))
                {
                    return skinnedMeshRenderer;
                }
            }
        }

        return null;
    }

   

    /// <summary>
    /// After a face is chosen, every icon button under the UI root is deselected and the header
    /// sprite is updated.
    /// </summary>
    void OnSelectFacePopupFinished(bool pFaceChosen)
    {
        if (pFaceChosen)
        {
            if (mUiRootTrans != null)
            {
                GameUIDressIconSpriteButton[] iconSpriteButtons = mUiRootTrans.GetComponentsInChildren<GameUIDressIconSpriteButton>();
                for (int i = 0; i < iconSpriteButtons.Length; i++)
                {
                    iconSpriteButtons[i].Selected = false;
                }
            }
            UpdataHeaderName();
        }

    }



    /// <summary>
    /// Does nothing without an object tagged Home_header. For Face5 and Face6 the sprite is left
    /// unchanged.
    /// </summary>
    void UpdataHeaderName()
    {        
        UnityEngine.GameObject header = UnityEngine.GameObject.FindWithTag("Home_header");
        if (header == null)
            return;

        UISprite headerSprite = header.GetComponentInChildren<UISprite>();
        switch (mData.CurrentPlayerType)
        {
            case GamePlayerTypes.None :
                case  GamePlayerTypes.Face1 :
                headerSprite.spriteName = playerHeaderName[0];
                headerSprite.MakePixelPerfect();
                break;
            case GamePlayerTypes.Face2:
                headerSprite.spriteName = playerHeaderName[1];
                headerSprite.MakePixelPerfect();
                break;
            case GamePlayerTypes.Face3:
                headerSprite.spriteName = playerHeaderName[2];
                headerSprite.MakePixelPerfect();
                break;
            case GamePlayerTypes.Face4:
                headerSprite.spriteName = playerHeaderName[3];
                headerSprite.MakePixelPerfect();
                break;
        }
    }

    /// <summary>
    /// After a successful purchase, lock states are checked again for the icon buttons. Any drag
    /// button on them is enabled only when unlocked.
    /// </summary>
    void OnMiniStoreFinished(GameStoreController.EventState pState)
    {
        if (pState == GameStoreController.EventState.BuySuccessful)
        {
            UIGrid uiGrid = mRoleIconPanel.GetComponentInChildren<UIGrid>();
            if (uiGrid != null)
            {
                GameUIDressIconSpriteButton[] iconSpriteButtons = uiGrid.GetComponentsInChildren<GameUIDressIconSpriteButton>();
                foreach (GameUIDressIconSpriteButton spriteButton in iconSpriteButtons)
                {
                    TallenorDressIconCategoryItemData itemData = spriteButton.ItemData;
                    if (itemData is TallenorDressStyleCategoryItemData)
                    {
                        TallenorDressStyleCategoryItemData tStyleItemData = (TallenorDressStyleCategoryItemData)itemData;

                        TallenorDressStyleItemInfo itemInfo = tStyleItemData.StyleItemInfo;
                        spriteButton.Locked = mDressAssetManager.DressModelPackIsLocked(itemInfo.modelPack) && !mDressController.DressItemIsRewardUnlocked(tStyleItemData.StyleItemInfo.modelItem);

                        Debug.LogWarning("XXXXXXXX " + spriteButton.Locked);

                        GameMakeupDragButton itemButton = spriteButton.GetComponent<GameMakeupDragButton>();
                        if (itemButton != null)
                        {
                            itemButton.AllowDrag = !spriteButton.Locked;
                        }
                    }
                }
            }
        }
    }




    #endregion
}
