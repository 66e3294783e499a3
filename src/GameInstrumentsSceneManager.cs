/*
 * Runs the instrument-selection scene: a category list, a scrolling list of model buttons for the
 * chosen category, a row of texture buttons for the chosen model, and a 3D preview of the chosen
 * instrument that the player can spin by dragging. Selection moves through a chain of callbacks.
 * When the category panel appears, or a category is clicked, UpdataModelPanel rebuilds the model
 * buttons and clicks the recorded model. SwitchUIModelButton then hides the texture strip, and the
 * strip's disappear event rebuilds it in UpdataTexturePanel, which clicks a texture.
 * OnInstrumentsTexButtonClicked records the material and spawns the model through the
 * InstumentsFactory for that instrument type. Locked items go to a reward-ad unlock or the mini
 * store instead, and a first-visit tip, keyed in PlayerPrefs, holds the bottom and right UI off
 * screen until it closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.BaseDefine;
using TallenorCommon.DressOrganization;

public class GameInstrumentsSceneManager : GameSceneManagerBase
{
    #region STRUMENTS RESOURCES
    /// <summary>
    /// Category atlases, one per instrument type. UpdataModelPanel and SetInstrumentRootTrans copy
    /// one of them into mCurSelectCatagoryAtlas according to the selected category, and
    /// UpdataTexturePanel then applies it to the texture button prefab.
    /// </summary>
    public UIAtlas StrumentsDrumCatagoryAtlas;
    public UIAtlas StrumentsGuitarCatagoryAtlas;
    public UIAtlas StrumentsAmpCatagoryAtlas;
    public UIAtlas StrumentsKeyboarderCatagoryAtlas;
    public UIAtlas StrumentsMicrophoneCatagoryAtlas;
    #endregion
    private GameData mData;
    // 服装控制器
    private TallenorDressController mDressController;

    // 所有乐器的通用UIAtlas
    public string needMatchedUIAtlasResourceName = "rock_uiatlas_struments";
    /// <summary>
    /// Loaded in InitUI from needMatchedUIAtlasResourceName through the device-matching loader. It
    /// fills any sprite whose atlas is missing and is used as the select-frame atlas on model
    /// buttons.
    /// </summary>
    private UIAtlas mNeedMatchedUIAtlas;
    // 当前选择的乐器类型UIAtlas
    private UIAtlas mCurSelectCatagoryAtlas;

    /// <summary>
    /// Prefabs cloned for the category, model and texture buttons. The model and texture prefabs
    /// have their atlases overwritten before cloning, so each clone inherits the atlas of the
    /// current category.
    /// </summary>
    public GameObject UiCatagoryPerfebs;
    public GameObject UiModelPerfebs;
    public GameObject UiTexPerfebs;

    // UI Panel - 乐器类型
    private UIPanel mSceneCategoryPanel;
    /// <summary>
    /// Found in the category panel's parents. Its appear event triggers the first build of the
    /// model panel.
    /// </summary>
    private TallenorUITransitionPlayer mUiCategoryTransition;
    // 当前选中的类型按钮
    private GameInstrumentsCatagoryButton mCurrSelectedCategoryButton;

    // UI Panel - 乐器模型
    private UIPanel mModelIconPanel;
    // 当前乐器
    private GameUIInstrumentsModelButton mCurInstrumentsModelBtn;
    /// <summary>
    /// Animated by DressIconPanelAppear and DressIconPanelDisappear, which InitUI installs as its
    /// custom appear and disappear coroutines.
    /// </summary>
    private TallenorUITransitionPlayer mUiModelIconTransition;

    // UI Panel - 乐器贴图
    private UIPanel mTextureIconPanel;
    // 当前乐器贴图
    private GameUIInstrumentsTextureIconSpriteButton mCurInstrumentsTextureIconSpriteButton;

    // MolDe - 背景
    public GameObject SceneBackgroundMolde;

    //乐器控制器
    private GameObject mInstrumentRoot;
    /// <summary>
    /// The transform that drag gestures rotate. It is set to the parent root of the instrument last
    /// spawned, or null when the instrument type matches no root.
    /// </summary>
    private Transform mCurInstrumentChildRootTrans;
    public GameObject unlockEffectPrefab;

    //乐器贴图背景底色
    private GameObject mTexBg;

    // 乐器界面引导
    public GameObject InstrumentsTip;

    /// <summary>
    /// Local x positions for texture buttons. A model with exactly 4 materials uses mTexIconsPos4
    /// (spacing 140); any other count uses mTexIconsPos8 (spacing 80). Material i takes slot i, so
    /// a model must have no more materials than its array has slots.
    /// </summary>
    private int[] mTexIconsPos8 = new int[]{ -280 ,-200, -120, -40, 40 , 120, 200, 280};
    private int[] mTexIconsPos4 = new int[] { -210, -70, 70, 210 };

    /// <summary>
    /// Transition player of the bottom texture strip. UpdataTexturePanel runs on its disappear
    /// event, so hiding the strip is how a model change gets applied.
    /// </summary>
    private TallenorUITransitionPlayer mUiTextIconTransition;

    // 底部UI区域
    private GameObject mBottomUIParent;
    // 右边UI区域
    private GameObject mRightUIParent;

    /// <summary>
    /// True when the tip key was absent in InitUI. While it is true, UpdataModelPanel does not
    /// tween the camera; ShowInstrumentsTip clears it.
    /// </summary>
    private bool mIsFirstInScene = false;
    /// <summary>
    /// Makes PlayUpdate check the tip key only once, on the first update after the scene switch
    /// transition has finished.
    /// </summary>
    private bool mCheckTip = false;

    private string mCurModelPath;
    private string mCurMaterialPath;
    private Material mCurMaterial;
    private Renderer mCurRenderer;
    private GameObject mCurInstrumentsClone;
    /// <summary>
    /// Counts distinct texture selections, including the automatic one made after each rebuild of
    /// the texture strip; at 2 or more canShootPhoto is set. Example: entering the scene
    /// auto-selects one texture (count 1), and picking a different texture makes it 2.
    /// </summary>
    private int mClickTexBtnTimes = 0;
    /// <summary>
    /// Category of the last accepted model click, copied from the category button in
    /// SwitchUIModelButton. CreateInstrumentsClone branches on this value, not on the category
    /// button.
    /// </summary>
    private GameInstrumentsType mCurGameInstrumentsType;
    /// <summary>
    /// Incremented on each accepted model click. AppearMUiTextIconTransition acts only when it
    /// equals 1, and then decrements it.
    /// </summary>
    private int mClickModelBtnTimes = 0;

    // 是否正在展示乐器说明
    private bool mInstrumentTipShowing = false;

    //乐器工厂
    private InstumentsFactory mGuitarInstumentsFactory;
    /// <summary>
    /// Each factory holds the spawned instance of one instrument type, exposed as go. Factories are
    /// created lazily, and CleanContent calls UnloadAll on each one.
    /// </summary>
    private InstumentsFactory mDrumsInstumentsFactory;
    private InstumentsFactory mAmpInstumentsFactory;
    private InstumentsFactory mKeyboarderInstumentsFactory;
    private InstumentsFactory mMicrophoneInstumentsFactory;
    /// <summary>
    /// Cleared when the tip is closed with the map button, so ShowInstrumentsTip skips sliding the
    /// UI back in.
    /// </summary>
    private bool mIsNeedShowUI = true;
    /// <summary>
    /// Caches the shared dress controller and game data after base setup. Later methods read both
    /// without null checks.
    /// </summary>
    protected override void Init()
    {
        base.Init();

        mDressController = TallenorDressController.SharedController;
        mData = GameData.SharedData;
    }

    /// <summary>
    /// Holds scene initialization back until the dress controller reports its basic dress assets
    /// ready, then defers to the base checks.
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

    protected override void InitSceneElementTypes()
    {
        base.InitSceneElementTypes();

        mOwnedSceneElementTypes |= SceneElementType.UI | SceneElementType.Content;
    }

    protected override void InitContent()
    {
        base.InitContent();

        // Shows the character at a fixed scale of 4.3 and a fixed local position facing the
        // instrument camera, then applies the dress-pose animation data from GameData.
        mCharacterTrans.gameObject.SetActive(true);
        mCharacterRootTrans.gameObject.SetActive(true);
        mCharacterRootTrans.localScale = Vector3.one * 4.3f;
        mCharacterRootTrans.localPosition = new Vector3(0.13f, 4.98f, -7.75f);
        mCharacterAnimationPlayer.UpdateAnimationDatas(mData.CharacterDressPoseAnimPlayerData, true, false);

    }

    protected override void CleanContent()
    {
        unlockEffectPrefab = null;
        InstrumentsTip = null;

        // Each factory unloads what it spawned and is then dropped, so a later
        // InitCreateInstruments would rebuild all five.
        if (mGuitarInstumentsFactory != null)
        {
            mGuitarInstumentsFactory.UnloadAll();
            mGuitarInstumentsFactory = null;
        }
        if (mDrumsInstumentsFactory != null)
        {
            mDrumsInstumentsFactory.UnloadAll();
            mDrumsInstumentsFactory = null;
        }
        if (mAmpInstumentsFactory != null)
        {
            mAmpInstumentsFactory.UnloadAll();
            mAmpInstumentsFactory = null;
        }
        if (mKeyboarderInstumentsFactory != null)
        {
            mKeyboarderInstumentsFactory.UnloadAll();
            mKeyboarderInstumentsFactory = null;
        }
        if (mMicrophoneInstumentsFactory != null)
        {
            mMicrophoneInstumentsFactory.UnloadAll();
            mMicrophoneInstumentsFactory = null;
        }
        if (mCurInstrumentChildRootTrans != null) {
            mCurInstrumentChildRootTrans = null;
        }

        base.CleanContent();
    }

    protected override void InitUI()
    {
        base.InitUI();

        // UpdateLockStatus finds the UI root by this exact name, so the two strings must stay
        // equal.
        mUiRootTrans.gameObject.name = "UI Root (2D) - Instruments";

        //加载图集
        mNeedMatchedUIAtlas = TallenorPlatformSpecialSettings.LoadResourceMatchDevice<UIAtlas>(needMatchedUIAtlasResourceName);
        //发现工程中有丢图集的问题
        UISprite[] Sprites = mUiRootTrans.GetComponentsInChildren<UISprite>(true);
        // Every sprite under the UI root that has no atlas, inactive sprites included, receives
        // the shared atlas.
        if (Sprites != null && Sprites.Length > 0)
        {
            foreach (var item in Sprites)
            {
                if (item.atlas == null)
                {
                    item.atlas = mNeedMatchedUIAtlas;
                }
            }
        }

        // 乐器类型界面
        GameObject tempDressCategoryRootGo = GameObject.FindWithTag("UIPanel_DressCategory");
        mSceneCategoryPanel = tempDressCategoryRootGo.GetComponent<UIPanel>();
        mUiCategoryTransition = TallenorGlobalDefs.FindInParents<TallenorUITransitionPlayer>(tempDressCategoryRootGo);
        mUiCategoryTransition.onUIAppeared += OnDressCategoryPanelAppeared;
        mUiCategoryTransition.onUIDisappeared += OnDressCategoryPanelDisappeared;
        // One category button is cloned for each entry in InstrumentsCategorys, in dictionary
        // enumeration order. The first button created becomes the selected category, which
        // UpdataModelPanel reads when the panel first appears.
        UIGrid tUICategoryGrid = mSceneCategoryPanel.GetComponentInChildren<UIGrid>();
        // 根据游戏数据，创建Category信息
        foreach (KeyValuePair<GameInstrumentsType, InstrumentsCategory> tKVP in mData.InstrumentsCategorys)
        {
            GameInstrumentsCatagoryButton tCategoryItem = this.AddDynamicChildObject<GameInstrumentsCatagoryButton>(tUICategoryGrid.gameObject, UiCatagoryPerfebs);
            tCategoryItem.inStrumentsType = tKVP.Key;
            tCategoryItem.ItemInfo = tKVP.Value;
            tCategoryItem.onWidgetClicked += OnInstrumentsCategoryButtonClicked;

            if (mCurrSelectedCategoryButton == null)
            {
                tCategoryItem.Selected = true;
                mCurrSelectedCategoryButton = tCategoryItem;
            }
        }

        // 乐器模型界面
        GameObject tempDressIconRootGo = GameObject.FindWithTag("UIPanel_DressIcon");
        mModelIconPanel = tempDressIconRootGo.GetComponentInChildren<UIPanel>();
        mUiModelIconTransition = tempDressIconRootGo.GetComponent<TallenorUITransitionPlayer>();
        mUiModelIconTransition.onUIAppeared += OnDressIconPanelAppeared;
        mUiModelIconTransition.onUIDisappeared += OnDressIconPanelDisappeared;

        // These custom coroutines replace the transition's default animation for the model panel;
        // both slide the panel with a SpringPanel.
        mUiModelIconTransition.appearCoroutneFunc = DressIconPanelAppear;
        mUiModelIconTransition.disappearCoroutneFunc = DressIconPanelDisappear;

        GameObject InstrumentsTexPanel = GameObject.FindWithTag("UIPanel_InstrumentsTex");
        mTextureIconPanel = InstrumentsTexPanel.GetComponentInChildren<UIPanel>();

        // Click sounds on the sprite-ID buttons follow the music setting, read once here. Only
        // buttons that are active at this moment are found.
        bool tIsMusicOn = mMainController.MusicIsOn;
        GameUISpriteIDButton[] UIBoxButtons = mUiRootTrans.GetComponentsInChildren<GameUISpriteIDButton>();
        for (int i = 0; i < UIBoxButtons.Length; i++)
        {
            UIBoxButtons[i].onWidgetClicked += OnSpriteButtonClicked;
            UIBoxButtons[i].onWidgetPressed += OnSpriteButtonPressed;
            UIPlaySound tUiPlaySound = UIBoxButtons[i].GetComponent<UIPlaySound>();
            if (tUiPlaySound != null)
            {
                tUiPlaySound.enabled = tIsMusicOn;
            }
        }

        GameObject tRootGo = GameObject.FindWithTag("Scene_Content_Root");
        AddDynamicChildObject<Transform>(tRootGo, SceneBackgroundMolde);

        // Default camera pose. UpdataModelPanel eases the camera back to this same position and
        // angle through ChangeCameraPosition, so the values there must match.
        mMainCamera.transform.localPosition = new Vector3(-0.95f, 7.02f, 2.01f);
        mMainCamera.transform.localEulerAngles = new Vector3(5.62f, -180f, 0);
        mMainCamera.fieldOfView = 35f;
        mInstrumentRoot = GameObject.FindWithTag("Instrument_Root");


        // Unsubscribed in CleanUI.
        mStoreController.onStoreEvent += OnMiniStoreFinished;

        mTexBg = GameObject.FindWithTag("UIPanel_InstrumentsTex_bg");

        // 右下角UI 公共部分UITransitionPlayer
        GameObject bottomPanel = GameObject.FindWithTag("instruments_bottom_panel");
        // Only the strip's disappear event is handled. OnSceneTransitionDisappeared rebuilds the
        // texture strip and makes it appear again, which completes the model switch begun in
        // SwitchUIModelButton.
        mUiTextIconTransition = bottomPanel.GetComponentInChildren<TallenorUITransitionPlayer>();
        mUiTextIconTransition.onUIDisappeared += OnSceneTransitionDisappeared;

        mBottomUIParent = GameObject.Find("BottomContentParent");
        mRightUIParent = GameObject.Find("RigthContentParent");

        // First visit. The PlayerPrefs key is the hash-code string of this literal, and
        // PlayUpdate, UpdataModelPanel and ShowInstrumentsTip use the same key. The camera is
        // centred at x 0, and the bottom and right UI parents are pushed 120 down and 500 right.
        // ShowInstrumentsTip later tweens both parents back to zero and the camera x back to
        // -0.95.
        if (!PlayerPrefs.HasKey("InstrumentsTipShowed".GetHashCode().ToString()))
        {
            Vector3 newCamLocalPos = mMainCamera.transform.localPosition;
            newCamLocalPos.x = 0f;
            mMainCamera.transform.localPosition = newCamLocalPos;

            mBottomUIParent.transform.localPosition = Vector3.down * 120f;
            mRightUIParent.transform.localPosition = Vector3.right * 500f;

            mIsFirstInScene = true;
        }

        // Spawns a default instance of every instrument type before any selection is made.
        InitCreateInstruments();
    }

    protected override void CleanUI()
    {
        if (UiCatagoryPerfebs != null)
        {
            UiCatagoryPerfebs = null;
        }
        // Removes the store listener added in InitUI before the texture background is destroyed.
        mStoreController.onStoreEvent -= OnMiniStoreFinished;

        // 清理专门用到的资源
        if (mTexBg != null)
        {
            Destroy(mTexBg);
            mTexBg = null;
        }

        if (mUiTextIconTransition != null)
        {
            mUiTextIconTransition.onUIDisappeared -= OnSceneTransitionDisappeared;
            mUiTextIconTransition = null;
        }
        CleanUIRootTextures();

        base.CleanUI();
    }

    #region Death Logic

    protected override bool IsSceneReadyForExit
    {
        get
        {
            if (!base.IsSceneReadyForExit)
            {
                return false;
            }

            return true;
        }
    }

    #endregion

    #region Scene Status

    protected override void ProcessWhenSceneInited()
    {
        base.ProcessWhenSceneInited();
    }

    #endregion

    #region Scene Sound

    public override void SwitchSceneSound(bool pEnabled)
    {
        base.SwitchSceneSound(pEnabled);
    }

    #endregion

    #region Scene Button/Touch Logic

    /// <summary>
    /// The base gets the first claim on back. Otherwise an open tip is closed by clearing the flag
    /// that ShowInstrumentsTip polls; with no tip, the scene goes to Map. Back is always reported
    /// as handled.
    /// </summary>
    public override bool ProcessBackEvent()
    {
        if (base.ProcessBackEvent())
        {
            return true;
        }

        if (mInstrumentTipShowing)
        {
            mInstrumentTipShowing = false;
            return true;
        }
        else
        {
            this.EnterGameScene(GameSceneId.Map);
            return true;
        }
    }
    #endregion

    #region Scene Logic

    protected override void PlayStart()
    {
        base.PlayStart();
        // The category panel's appear event starts the first model-panel build. Until then, the 3D
        // view shows only the defaults from InitCreateInstruments.
        GameMainController.SharedController.PlayBgMusic(GameData.SharedData.BgMusicResourceName(GameBgMusicType.InStruments), true);
        mUiCategoryTransition.Appear();
    }

    protected override void PlayUpdate()
    {

        // The tip check runs once, on the first update after the scene switch transition has
        // finished.
        if (mGameMainController.SceneSwitchTransitionFinished && !mCheckTip)
        {
            mCheckTip = true;
            if (!PlayerPrefs.HasKey("InstrumentsTipShowed".GetHashCode().ToString()))
            {
                StartCoroutine(ShowInstrumentsTip());
            }
        }

        base.PlayUpdate();

        // Debug 辅助功能
        if (Application.platform == RuntimePlatform.OSXEditor && Input.GetKeyDown(KeyCode.T))
        {
            Vector3 newCamLocalPos = mMainCamera.transform.localPosition;
            newCamLocalPos.x = 0f;
            mMainCamera.transform.localPosition = newCamLocalPos;

            mBottomUIParent.transform.localPosition = Vector3.down * 120f;
            mRightUIParent.transform.localPosition = Vector3.right * 500f;

            StartCoroutine(ShowInstrumentsTip());
        }
    }

    protected override void PlayEnd()
    {
        // The photo permission earned by picking two textures carries over as permission to add
        // random fans when play ends.
        if (mData.canShootPhoto)
        {
            mData.canBePossibleAddRandomFans = true;
        }

        base.PlayEnd();
    }

    #endregion

    #region Gesture and Touch

    protected override void InitSceneGestureTypes()
    {
        base.InitSceneGestureTypes();

        // Adds Drag to the gestures this scene accepts; ProcessSceneDragAfterBase consumes these
        // drags.
        mValidGestureTypes |= TallenorGestureType.Drag;
    }

    protected override bool AllowSceneTouch
    {
        get
        {
            return base.AllowSceneTouch;
        }
    }

    /// <summary>
    /// After the base declines, only the Updated phase acts: the current instrument root turns
    /// about its local Y by minus half the horizontal drag delta. Example: a delta x of 40 rotates
    /// it by -20 degrees. Every drag is reported as handled, whatever its phase and even when there
    /// is no instrument root.
    /// </summary>
    protected override bool ProcessSceneDragAfterBase(DragGesture pDragGesture)
    {
        if (base.ProcessSceneDragAfterBase(pDragGesture))
        {
            return true;
        }

        switch (pDragGesture.Phase)
        {
            case ContinuousGesturePhase.Started:
                {
                    break;
                }
            //当手指在屏幕下划动时phase的值是ContinuousGesturePhase.Updated=2
            //当手指在屏幕上划动时phase的值仍然是ContinuousGesturePhase.Updated=2
            //所以手指上划，下划的值都是2，都符合下面的情况
            case ContinuousGesturePhase.Updated:
                {
                    if (mCurInstrumentChildRootTrans != null)
                    {
                        // 旋转乐器控制器方向
                        mCurInstrumentChildRootTrans.transform.Rotate(0, -pDragGesture.DeltaMove.x / 2, 0);
                    }
                    break;
                }
            case ContinuousGesturePhase.Ended:
                {
                    break;
                }
        }

        return true;
    }

    protected override bool ProcessButtonClick(IGameUIButtonIdentifier pButton)
    {
        bool tResult = false;

        switch (pButton.ButtonId)
        {
            // Next schedules Spa as the following scene, then runs PlayEnd, which here sets the
            // fans flag before the base ends play.
            case GameButtonId.Common_Next:
                {
                    GameMainController.SharedController.WillSwitchNextScene(GameSceneId.Spa);
                    PlayEnd();
                    tResult = true;
                    break;
                }
            case GameButtonId.InstrumentTip_Close:
                // 关闭乐器指导
                {
                    // Clearing the flag ends the wait loop in ShowInstrumentsTip, which then takes
                    // the tip down.
                    mInstrumentTipShowing = false;
                    tResult = true;
                    break;
                }
        }

        // Ids not handled above fall through to the base.
        if (!tResult)
        {
            tResult = base.ProcessButtonClick(pButton);
        }

        return tResult;
    }

    #endregion

    #region Handler

    // 乐器类型点击事件
    private void OnInstrumentsCategoryButtonClicked(TallenorUIWidget<TallenorUIFrameSpriteButtonData> pItem)
    {
        if (!AllowUITouch)
        {
            return;
        }
        // The model list is rebuilt only when the click actually changed the category.
        if (SwitchUICategoryButton((GameInstrumentsCatagoryButton)pItem))
        {
            StartCoroutine(UpdataModelPanel());
        }
    }

    // 乐器模型点击事件
    private void OnInstrumentsModelButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pItem)
    {
        if (!AllowUITouch)
        {
            return;
        }
        SwitchUIModelButton((GameUIInstrumentsModelButton)pItem);
    }

    // 乐器图标点击事件
    private void OnInstrumentsTexButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pItem)
    {
        if (!AllowUITouch)
        {
            return;
        }

        GameUIInstrumentsTextureIconSpriteButton tItem = (GameUIInstrumentsTextureIconSpriteButton)pItem;
        // Locked texture. If the button offers a free unlock, a GameUnlockItemController is added
        // on first use and runs the reward-ad flow. Its callback refreshes the lock icons and, on
        // success, unlocks both the button and its data. Otherwise the mini store opens on the
        // Dresses product. In both cases nothing is selected.
        if (tItem.Locked)
        {
            if (tItem.IsGetFreeShowed)
            {
                GameUnlockItemController tUnlockItemController = tItem.GetComponent<GameUnlockItemController>();
                if (tUnlockItemController == null)
                {
                    tUnlockItemController = tItem.gameObject.AddComponent<GameUnlockItemController>();
                    tUnlockItemController.unlockEffectObjectPrefab = unlockEffectPrefab;
                }
                StartCoroutine(tUnlockItemController.ShowRewardAdsUnlockItem((bool pResult) =>
                {
                    UpdateLockStatus();
                    if (pResult)
                    {
                        tItem.Locked = false;
                        tItem.ItemInfo.Locked = false;
                    }
                }));
            }
            else
            {
                StartCoroutine(mStoreController.UpdateProductInfosAndShowMiniStore(GameStoreProductId.Dresses, true));
            }

            return;
        }
        // Clicking the current texture again is ignored, so it neither counts toward
        // mClickTexBtnTimes nor respawns the model.
        if (mCurInstrumentsTextureIconSpriteButton == tItem)
        {
            return;
        }

        mClickTexBtnTimes = mClickTexBtnTimes + 1;
        if (mClickTexBtnTimes >= 2)
        {
            mData.canShootPhoto = true;
        }

        if (mCurInstrumentsTextureIconSpriteButton != null)
        {
            mCurInstrumentsTextureIconSpriteButton.Pressed = false;
        }
        mCurInstrumentsTextureIconSpriteButton = tItem;
        if (mCurInstrumentsTextureIconSpriteButton != null)
        {
            mCurInstrumentsTextureIconSpriteButton.Pressed = true;
        }

        // 清楚之前贴图的选中状态
        foreach (GameInstrumentsModel tInstrumentsData in mData.InstrumentsModels[mCurrSelectedCategoryButton.inStrumentsType])
        {
            // Clears isSelect on every material of every model in the selected category. When the
            // clicked material is found among them, it is recorded for that category, so
            // GetRecordMaterial can restore it on the next rebuild.
            foreach (GameInstrumentsMaterial tMaterial in tInstrumentsData.instrumentMats)
            {
                tMaterial.isSelect = false;
                if (tItem.ItemInfo == tMaterial)
                {
                    mData.AddRecordMaterial(mCurrSelectedCategoryButton.inStrumentsType, tItem.ItemInfo);
                }
            }
        }
        tItem.ItemInfo.isSelect = true;


        // Spawns the instrument for the clicked texture and refreshes the category atlas. It then
        // asks Unity to unload assets that are no longer referenced.
        CreateInstrumentsClone(tItem);
        SetInstrumentRootTrans();

        Resources.UnloadUnusedAssets();
    }

    // 更新Category切换状态
    // 返回值表示Category按钮是否改变
    private bool SwitchUICategoryButton(GameInstrumentsCatagoryButton pCategoryButton)
    {
        // Returns false for the button that is already selected, so callers skip the rebuild;
        // otherwise it moves the Selected highlight to the new button.
        if (mCurrSelectedCategoryButton == pCategoryButton)
        {
            return false;
        }

        if (mCurrSelectedCategoryButton != null)
        {
            mCurrSelectedCategoryButton.Selected = false;
        }

        mCurrSelectedCategoryButton = pCategoryButton;

        if (mCurrSelectedCategoryButton != null)
        {
            mCurrSelectedCategoryButton.Selected = true;
        }
        return true;
    }

    //显示切换时的乐器
    private void SwitchUIModelButton(GameUIInstrumentsModelButton pModelButton)
    {
        // Clicks on the same model button are ignored. A locked model takes the same reward-ad or
        // mini-store path as a locked texture and stays unselected.
        if (mCurInstrumentsModelBtn == pModelButton)
        {
            return;
        }

        if (pModelButton.Locked)
        {
            if (pModelButton.IsGetFreeShowed)
            {
                GameUnlockItemController tUnlockItemController = pModelButton.GetComponent<GameUnlockItemController>();
                if (tUnlockItemController == null)
                {
                    tUnlockItemController = pModelButton.gameObject.AddComponent<GameUnlockItemController>();
                    tUnlockItemController.unlockEffectObjectPrefab = unlockEffectPrefab;
                }
                StartCoroutine(tUnlockItemController.ShowRewardAdsUnlockItem((bool pResult) =>
                {
                    UpdateLockStatus();
                    if (pResult)
                    {
                        pModelButton.Locked = false;
                        pModelButton.ItemInfo.Locked = false;
                    }
                }));
            }
            else
            {
                StartCoroutine(mStoreController.UpdateProductInfosAndShowMiniStore(GameStoreProductId.Dresses, true));
            }
            return;
        }

        if (mCurInstrumentsModelBtn != null)
        {
            mCurInstrumentsModelBtn.Selected = false;
        }

        // The accepted model is recorded for its category so that UpdataModelPanel can select it
        // again later. mCurGameInstrumentsType is fixed here for CreateInstrumentsClone.
        mCurInstrumentsModelBtn = pModelButton;
        mData.AddRecordInstruments(mCurrSelectedCategoryButton.inStrumentsType, pModelButton.ItemInfo);
        if (mCurInstrumentsModelBtn != null)
        {
            mCurInstrumentsModelBtn.Selected = true;
        }

        mCurGameInstrumentsType = mCurrSelectedCategoryButton.inStrumentsType;

        mClickModelBtnTimes = mClickModelBtnTimes + 1;

        // Hiding the texture strip is what triggers its rebuild: OnSceneTransitionDisappeared runs
        // UpdataTexturePanel with this model and then shows the strip again.
        mUiTextIconTransition.Disappear();
    }

    /// <summary>
    /// 处理小窗口购买成功后刷新UI上的物品锁的状态（这部分目前需要最快，没有使用收到购买的消息）
    /// </summary>
    private void UpdateLockStatus()
    {
        // Refreshes the lock icons on every sprite button under the instruments UI root, which is
        // found by the name set in InitUI. If that root is absent, nothing happens.
        GameObject tUIRootGo = GameObject.Find("UI Root (2D) - Instruments");
        if (tUIRootGo != null)
        {
            TallenorUISpriteButton[] items = tUIRootGo.GetComponentsInChildren<TallenorUISpriteButton>();
            foreach (TallenorUISpriteButton item in items)
            {
                if (item is GameUIInstrumentsModelButton)
                {
                    ((GameUIInstrumentsModelButton)item).UpdateLockFlag();
                }
                else if (item is GameUIInstrumentsTextureIconSpriteButton)
                {
                    ((GameUIInstrumentsTextureIconSpriteButton)item).UpdateLockFlag();
                }
            }
        }
    }

    #region sceneDataTransition

    /// <summary>
    /// Runs once the texture strip has fully hidden, so the old texture buttons are replaced while
    /// off screen.
    /// </summary>
    private void OnSceneTransitionDisappeared(TallenorUITransitionPlayer pPanel)
    {
        UpdataTexturePanel(mCurInstrumentsModelBtn);
        mUiTextIconTransition.Appear();
    }

    /// <summary>
    /// Rebuilds and shows the texture strip only when exactly one model click is pending, then
    /// decrements the count. With any other count it returns without showing anything.
    /// </summary>
    private IEnumerator AppearMUiTextIconTransition()
    {
        if (mClickModelBtnTimes == 1)
        {
            UpdataTexturePanel(mCurInstrumentsModelBtn);
        }
        else
        {
            yield break;
        }
        mClickModelBtnTimes = mClickModelBtnTimes - 1;
        mUiTextIconTransition.Appear();
    }
    #endregion

    #endregion

    #region UI Logic

    private void OnDressCategoryPanelAppeared(TallenorUITransitionPlayer pPanel)
    {
        // Each time the category panel appears, the model panel is rebuilt for the selected
        // category.
        StartCoroutine(UpdataModelPanel());
    }

    private void OnDressCategoryPanelDisappeared(TallenorUITransitionPlayer pPanel)
    {

    }

    // 乐器选中按钮时，Model的UIPanel更新
    private IEnumerator UpdataModelPanel()
    {
        // UI跳出
        mUiModelIconTransition.Disappear();

        // Waits one frame at a time until the model panel has finished hiding, and only then
        // touches its buttons.
        while (!mUiModelIconTransition.IsHided)
        {
            yield return new WaitForEndOfFrame();
        }

        UIGrid tUIModelGrid = mModelIconPanel.GetComponentInChildren<UIGrid>();
        // 删除旧的Model信息，不干预树结构的增加和删除顺序
        GameUIInstrumentsModelButton[] oldItems = tUIModelGrid.GetComponentsInChildren<GameUIInstrumentsModelButton>();
        // Old buttons are deselected, unhooked, deactivated and queued for destruction. Destroy
        // takes effect only at the end of the frame, so DetachChildren removes them from the
        // grid's hierarchy at once.
        for (int i = 0; i < oldItems.Length; i++)
        {
            oldItems[i].Selected = false;
            oldItems[i].onWidgetClicked -= OnInstrumentsModelButtonClicked;
            oldItems[i].gameObject.SetActive(false);
            Destroy(oldItems[i].gameObject);
        }
        tUIModelGrid.transform.DetachChildren();

        // Sets the category atlas before the new buttons are built.
        SetInstrumentRootTrans();

        // 不是第一次并且提示窗口消了  渐变显示
        if (PlayerPrefs.HasKey("InstrumentsTipShowed".GetHashCode().ToString()) && !mIsFirstInScene)
        {
            // On later visits, or once the tip has closed, the camera is eased back to the default
            // pose set in InitUI.
            StartCoroutine(ChangeCameraPosition(new Vector3(-0.95f, 7.02f, 2.01f), new Vector3(5.62f,-180f,0)));

        }

        // 根据Category切换，加载相应的ModelPics
        switch (mCurrSelectedCategoryButton.inStrumentsType)
        {
            // Each category picks its model atlas and grid cell height. An unlisted type falls
            // back to the guitar-named atlas and keeps the grid's current cell height.
            case GameInstrumentsType.HuaTong:
                {
                    mCurSelectCatagoryAtlas = StrumentsMicrophoneCatagoryAtlas;
                    tUIModelGrid.cellHeight = 200;
                }
                break;
            case GameInstrumentsType.JianPan:
                {
                    mCurSelectCatagoryAtlas = StrumentsKeyboarderCatagoryAtlas;
                    tUIModelGrid.cellHeight = 220;
                }
                break;
            case GameInstrumentsType.JiaZiGu:
                {
                    mCurSelectCatagoryAtlas = StrumentsDrumCatagoryAtlas;
                    tUIModelGrid.cellHeight = 200;
                }
                break;
            case GameInstrumentsType.Jita:
                {
                    mCurSelectCatagoryAtlas = StrumentsGuitarCatagoryAtlas;
                    //去掉特殊调整
                    tUIModelGrid.cellHeight = 150;
                }
                break;
            case GameInstrumentsType.YinXiang:
                {
                    mCurSelectCatagoryAtlas = StrumentsAmpCatagoryAtlas;
                    tUIModelGrid.cellHeight = 200;
                }
                break;
            default:
                {
                    mCurSelectCatagoryAtlas = StrumentsGuitarCatagoryAtlas;
                    break;
                }
        }

        // These lines change the prefab's own atlases, so every clone made below uses the category
        // atlas for its icon and the shared atlas for its select frame.
        UiModelPerfebs.GetComponent <GameUIInstrumentsModelButton>().target.atlas = mCurSelectCatagoryAtlas;
        UiModelPerfebs.GetComponent<GameUIInstrumentsModelButton>().selectTarget.atlas = mNeedMatchedUIAtlas;

        // Only the entry for the selected category is built: one button per model. The button
        // whose selectIconName matches this category's recorded instrument is remembered and
        // clicked only after the whole list exists. The click goes through SwitchUIModelButton, so
        // a recorded model that is locked is not auto-selected.
        foreach (KeyValuePair<GameInstrumentsType, List<GameInstrumentsModel>> tKVPModels in mData.InstrumentsModels)
        {
            if (tKVPModels.Key == mCurrSelectedCategoryButton.inStrumentsType)
            {
                //创建一项后立即调用创建贴图panel的话就会出现L包小班的bug
                GameUIInstrumentsModelButton tRecordModelItem = null;
                foreach (GameInstrumentsModel tModel in tKVPModels.Value)
                {
                    GameUIInstrumentsModelButton tModelItem = this.AddDynamicChildObject<GameUIInstrumentsModelButton>(tUIModelGrid.gameObject, UiModelPerfebs);
                    tModelItem.onWidgetClicked += OnInstrumentsModelButtonClicked;

                    tModelItem.inStrumentsType = tKVPModels.Key;
                    tModelItem.ItemInfo = tModel;
                    tModelItem.Locked = tModel.Locked;
                    if (mData.GetRecordInstrument(mCurrSelectedCategoryButton.inStrumentsType).selectIconName == tModel.selectIconName)
                    {
                        tRecordModelItem = tModelItem;
                    }
                }
                if (tRecordModelItem != null)
                {
                    OnInstrumentsModelButtonClicked(tRecordModelItem);
                }

                break;
            }

        }

        // Keeps creation order and lays the grid out on its next update, before the panel slides
        // back in.
        tUIModelGrid.sorting = UIGrid.Sorting.None;
        tUIModelGrid.repositionNow = true;

        // UI进来
        mUiModelIconTransition.Appear();
    }

    /// <summary>
    /// Eases the camera toward the target over one second. Each frame it lerps from the current
    /// pose by time/duration, so progress compounds, and the pose lands on the target once time
    /// passes 1. Example: with 0.1 s frames, the first step covers 10% of the remaining distance
    /// and the second covers 20% of what is left.
    /// </summary>
    private IEnumerator ChangeCameraPosition(Vector3 cameraPosition, Vector3 cameraAngles)
    {
        if (cameraPosition == mMainCamera.transform.localPosition)
        {
            yield return null;
        }
        Quaternion tempQuaternion = Quaternion.Euler(cameraAngles);
        float time = 0;
        float duration = 1f;
        while (time < duration)
        {
            yield return new WaitForEndOfFrame();
            time = time + Time.deltaTime;
            mMainCamera.transform.localPosition = Vector3.Lerp(mMainCamera.transform.localPosition, cameraPosition, time / duration);
            mMainCamera.transform.rotation = Quaternion.Lerp(mMainCamera.transform.rotation, tempQuaternion, time / duration);

        }
    }

    /// <summary>
    /// Only sets mCurSelectCatagoryAtlas from the selected category; an unlisted type leaves the
    /// atlas unchanged. It runs before the model list is rebuilt and after each texture spawn.
    /// </summary>
    public void SetInstrumentRootTrans() {
        switch (mCurrSelectedCategoryButton.inStrumentsType)
        {
            case GameInstrumentsType.HuaTong:
                {
                    mCurSelectCatagoryAtlas = StrumentsMicrophoneCatagoryAtlas;
                }
                break;
            case GameInstrumentsType.JianPan:
                {
                    mCurSelectCatagoryAtlas = StrumentsKeyboarderCatagoryAtlas;
                }
                break;
            case GameInstrumentsType.JiaZiGu:
                {
                    mCurSelectCatagoryAtlas = StrumentsDrumCatagoryAtlas;
                }
                break;
            case GameInstrumentsType.Jita:
                {
                    mCurSelectCatagoryAtlas = StrumentsGuitarCatagoryAtlas;

                }
                break;
            case GameInstrumentsType.YinXiang:
                {
                    mCurSelectCatagoryAtlas = StrumentsAmpCatagoryAtlas;
                }
                break;
        }
    }

    // 乐器选中模型时，Texture的UIPanel更新
    private void UpdataTexturePanel(GameUIInstrumentsModelButton pModelBtn)
    {
        // The texture button prefab takes the current category atlas for both its icon and its
        // select frame, so the clones made below inherit it. mCurSelectCatagoryAtlas must already
        // match the model's category.
        UiTexPerfebs.GetComponent<UISprite>().atlas = mCurSelectCatagoryAtlas;
        UiTexPerfebs.GetComponent<GameUIInstrumentsTextureIconSpriteButton>().selectTarget.atlas = mCurSelectCatagoryAtlas;

        // 清理掉上次的贴图Button
        GameUIInstrumentsTextureIconSpriteButton[] tOldItems = mTextureIconPanel.GetComponentsInChildren<GameUIInstrumentsTextureIconSpriteButton>();
        // Old texture buttons are removed the same way as old model buttons, and detached at once
        // because Destroy is deferred.
        for (int i = 0; i < tOldItems.Length; i++)
        {
            tOldItems[i].Selected = false;
            tOldItems[i].onWidgetClicked -= OnInstrumentsTexButtonClicked;
            tOldItems[i].gameObject.SetActive(false);
            Destroy(tOldItems[i].gameObject);
        }
        mTextureIconPanel.transform.DetachChildren();

        // 创建Texture贴图
        List<GameInstrumentsMaterial> InstrumentsMaterials = pModelBtn.instrumentsModelData.instrumentMats;

        // Exactly 4 materials use the 4 slots. Any other count uses the 8 slots starting from the
        // left; for example, 2 materials sit at -280 and -200.
        int[] tempTexIconsPos = mTexIconsPos4;

        if (InstrumentsMaterials.Count != 4)
        {
            tempTexIconsPos = mTexIconsPos8;
        }
        
        // The strip background shows only when there is more than one material to choose from;
        // scale zero hides it.
        if (InstrumentsMaterials.Count > 1) {
            mTexBg.transform.localScale = Vector3.one;
        } else
        {
            mTexBg.transform.localScale = Vector3.zero;
        }
            
        
        GameUIInstrumentsTextureIconSpriteButton tFirstTextBtn = null;
        // 创建新的材质显示框
        for (int i = 0; i < InstrumentsMaterials.Count; i++)
        {
            GameUIInstrumentsTextureIconSpriteButton tTextureItem = this.AddDynamicChildObject<GameUIInstrumentsTextureIconSpriteButton>(mTextureIconPanel.gameObject, UiTexPerfebs);
            tTextureItem.gameObject.transform.localPosition = new Vector3(tempTexIconsPos[i], 0, 0);
            tTextureItem.onWidgetClicked += OnInstrumentsTexButtonClicked;

            tTextureItem.modelPath = pModelBtn.instrumentsModelData.model;
            tTextureItem.ItemInfo = InstrumentsMaterials[i];
            tTextureItem.Locked = tTextureItem.ItemInfo.Locked;
            // The first default material is the fallback choice, but a material matching this
            // category's recorded material overrides it; if several match, the last one wins. The
            // chosen button is clicked once the row is complete, which spawns that texture's
            // model.
            if (tFirstTextBtn == null && tTextureItem.ItemInfo.isDefault)
            {
                tFirstTextBtn = tTextureItem;
            }
            if (mData.GetRecordMaterial(pModelBtn.inStrumentsType).selectIconName == tTextureItem.ItemInfo.selectIconName)
            {
                tFirstTextBtn = tTextureItem;
            }
        }

        if (tFirstTextBtn != null)
        {
            OnInstrumentsTexButtonClicked(tFirstTextBtn);
        }

    }

    private void OnDressIconPanelAppeared(TallenorUITransitionPlayer pPanel)
    {

    }

    private void OnDressIconPanelDisappeared(TallenorUITransitionPlayer pPanel)
    {

    }

    private IEnumerator DressIconPanelAppear(float pNormalizedTime, System.Action pEndAction)
    {
        // Scrolling stays off while the spring moves the panel and is turned back on after
        // pEndAction. The target position adds clipOffset.y to the panel's y.
        UIScrollView tUIScrollView = mUiModelIconTransition.GetComponent<UIScrollView>();
        tUIScrollView.enabled = false;

        UIPanel tUIPanel = mUiModelIconTransition.GetComponent<UIPanel>();
        Vector3 newPos = tUIPanel.transform.localPosition;
        newPos.y += tUIPanel.clipOffset.y;
        SpringPanel sp = SpringPanel.Begin(mUiModelIconTransition.gameObject, newPos, 13f);
        bool finished = false;
        sp.onFinished = () =>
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
        tUIScrollView.enabled = true;
    }

    /// <summary>
    /// Mirror of DressIconPanelAppear, but the target y is shifted by clipOffset.y minus the clip
    /// region height w. For example, with a clipOffset.y of 0 and a w of 600, the panel moves 600
    /// down.
    /// </summary>
    private IEnumerator DressIconPanelDisappear(float pNormalizedTime, System.Action pEndAction)
    {
        UIScrollView tUIScrollView = mUiModelIconTransition.GetComponent<UIScrollView>();
        tUIScrollView.enabled = false;

        UIPanel tUIPanel = mUiModelIconTransition.GetComponent<UIPanel>();
        Vector3 newPos = tUIPanel.transform.localPosition;
        newPos.y += (tUIPanel.clipOffset.y - tUIPanel.baseClipRegion.w);
        SpringPanel sp = SpringPanel.Begin(mUiModelIconTransition.gameObject, newPos, 13f);
        bool finished = false;
        sp.onFinished = () =>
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
        tUIScrollView.enabled = true;
    }


    // Mini商店购买道具后刷新界面状态
    // 小商店可能不涉及这个场景的道具
    private void OnMiniStoreFinished(GameStoreController.EventState pState)
    {
        // Only successful purchases matter. Each model and texture button currently shown copies
        // Locked from its ItemInfo.
        if (pState == GameStoreController.EventState.BuySuccessful)
        {
            UIGrid tUIModelGrid = mModelIconPanel.GetComponentInChildren<UIGrid>();
            if (tUIModelGrid != null)
            {
                GameUIInstrumentsModelButton[] tItems = tUIModelGrid.GetComponentsInChildren<GameUIInstrumentsModelButton>();
                foreach (GameUIInstrumentsModelButton item in tItems)
                {
                    item.Locked = item.ItemInfo.Locked;
                }
            }

            if (mTextureIconPanel != null)
            {
                GameUIInstrumentsTextureIconSpriteButton[] items = mTextureIconPanel.GetComponentsInChildren<GameUIInstrumentsTextureIconSpriteButton>();
                foreach (GameUIInstrumentsTextureIconSpriteButton item in items)
                {
                    item.Locked = item.ItemInfo.Locked;
                }
            }
        }
    }

    // “乐器”UI界面 非自动弹出
    private IEnumerator ShowInstrumentsTip()
    {
        // Without a tip prefab, the coroutine returns at once and touches neither the key nor the
        // UI.
        if (InstrumentsTip == null)
        {
            yield break;
        }

        mInstrumentTipShowing = true;

        if (mMainController.MusicIsOn)
        {
            NGUITools.PlaySound(Resources.Load("3.1", typeof(AudioClip)) as AudioClip);
        }

        // The key is written before the tip is dismissed, so the tip is shown once. The screen
        // mask collider stays on for as long as the tip is open.
        PlayerPrefs.SetInt("InstrumentsTipShowed".GetHashCode().ToString(), 1);
        mData.SaveRecord();
        GameMainController.SharedController.MainScreenMask.ColliderEnabled = true;
        Transform tTipTrans = this.AddDynamicChildObject<Transform>(GameMainController.SharedController.ScreenRootTrans.gameObject, InstrumentsTip);
        // Every sprite-ID button in the tip closes it through OnTipButtonClicked. The loop below
        // waits until the flag is cleared by such a click, by InstrumentTip_Close or by back.
        GameUISpriteIDButton[] tTipButtons = tTipTrans.GetComponentsInChildren<GameUISpriteIDButton>();
        foreach (var tButton in tTipButtons)
        {
            tButton.onWidgetClicked += OnTipButtonClicked;
        }

        while (mInstrumentTipShowing)
        {
            yield return new WaitForEndOfFrame();
        }

        foreach (var tButton in tTipButtons)
        {
            tButton.onWidgetClicked -= OnTipButtonClicked;
        }
        GameMainController.SharedController.MainScreenMask.ColliderEnabled = false;

        // The tip is hidden, not destroyed. mIsFirstInScene is cleared so that later model
        // rebuilds may tween the camera.
        tTipTrans.gameObject.SetActive(false);
        mIsFirstInScene = false;

        yield return new WaitForEndOfFrame();

        if (!mIsNeedShowUI)
        {
            Debug.LogWarning("mIsNeedShowUI false");
            yield break;
        }

        // 下面的UI run in 弹出
        Vector3 oldCamLocalPos = mMainCamera.transform.localPosition;
        // Over 0.3 s, slides the camera back to x -0.95 and the bottom and right UI parents back
        // to zero, undoing the first-visit offsets from InitUI.
        oldCamLocalPos.x = -0.95f;
        iTween.MoveTo(mMainCamera.gameObject, iTween.Hash("position", oldCamLocalPos, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad));
        iTween.MoveTo(mBottomUIParent.gameObject, iTween.Hash("position", Vector3.zero, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad));
        iTween.MoveTo(mRightUIParent.gameObject, iTween.Hash("position", Vector3.zero, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad));

    }

    /// <summary>
    /// Any tip button closes the tip, and the map button also cancels the UI slide-in. Buttons that
    /// carry an id are then processed like scene buttons.
    /// </summary>
    private void OnTipButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton)
    {
        mInstrumentTipShowing = false;

        if (pButton is IGameUIButtonIdentifier)
        {
            var tIdentify = pButton as IGameUIButtonIdentifier;
            if (tIdentify.ButtonId == GameButtonId.Common_Map)
            {
                mIsNeedShowUI = false;
            }

            this.ProcessButtonClick(tIdentify);
        }
    }

    #region 实例化乐器工厂
    /// <summary>
    /// Spawns the chosen texture's model under its type's root, found by tag, creating the factory
    /// on first use. iTween turns that root to a fixed local Y over 0.3 s; the microphone root is
    /// not turned. The clone gets its local offset, and mInstrumentRoot turns to the type's viewing
    /// angle. The root becomes the drag target, and an unlisted type leaves the drag target null.
    /// </summary>
    private void CreateInstrumentsClone(GameUIInstrumentsTextureIconSpriteButton pItem)
    {
        Transform parentTform = null;
        Hashtable tRotateArgs = new Hashtable();
        //乐器的旋转时间
        tRotateArgs.Add("time", 0.3f);
        tRotateArgs.Add("islocal", true);
        switch (mCurGameInstrumentsType)
        {
            //玩家在这里点击乐器贴图
            case GameInstrumentsType.Jita:
                parentTform = GameObject.FindWithTag("InstrumentsGuitarRoot").transform;

                mGuitarInstumentsFactory = mGuitarInstumentsFactory == null ? new InstumentsFactory() : mGuitarInstumentsFactory;
                mGuitarInstumentsFactory.Create(pItem, parentTform);

                tRotateArgs["y"] = 90f;
                iTween.RotateTo(parentTform.gameObject, tRotateArgs);

                mGuitarInstumentsFactory.go.transform.localPosition = new Vector3(0f, -0.058f, 0f);
                // 朝向调整
                mGuitarInstumentsFactory.go.transform.localEulerAngles = new Vector3(0, 0f, 12.96f);

                // 乐器展示换视角
                iTween.RotateTo(mInstrumentRoot.gameObject, new Vector3(0, -90f, 0), 0.3f);

                break;
            case GameInstrumentsType.JiaZiGu:
                parentTform = GameObject.FindWithTag("InstrumentsdrumsRoot").transform;

                mDrumsInstumentsFactory = mDrumsInstumentsFactory == null ? new InstumentsFactory() : mDrumsInstumentsFactory;
                mDrumsInstumentsFactory.Create(pItem, parentTform);

                tRotateArgs["y"] = 20f;
                iTween.RotateTo(parentTform.gameObject, tRotateArgs);

                mDrumsInstumentsFactory.go.transform.localPosition = new Vector3(0.025f, -0.1f, -0.207f);
                // 乐器展示换视角
                iTween.RotateTo(mInstrumentRoot.gameObject, new Vector3(0, -20, 0), 0.3f);

                break;
            case GameInstrumentsType.YinXiang:
                parentTform = GameObject.FindWithTag("InstrumentsampRoot").transform;
                
                mAmpInstumentsFactory = mAmpInstumentsFactory == null ? new InstumentsFactory() : mAmpInstumentsFactory;
                mAmpInstumentsFactory.Create(pItem, parentTform);

                tRotateArgs["y"] = -8f;
                iTween.RotateTo(parentTform.gameObject, tRotateArgs);

                mAmpInstumentsFactory.go.transform.localPosition = new Vector3(0f, -0.083f, 0f);

                // 乐器展示换视角
                iTween.RotateTo(mInstrumentRoot.gameObject, new Vector3(0, 50, 0), 0.3f);

                break;
            case GameInstrumentsType.JianPan:
                parentTform = GameObject.FindWithTag("instrumentkeyboarderRoot").transform;
                
                mKeyboarderInstumentsFactory = mKeyboarderInstumentsFactory == null ? new InstumentsFactory() : mKeyboarderInstumentsFactory;
                mKeyboarderInstumentsFactory.Create(pItem, parentTform);

                tRotateArgs["y"] = 19f;
                iTween.RotateTo(parentTform.gameObject, tRotateArgs);

                // Keyboard clones whose name contains 4 get a different offset;
                // InitCreateInstruments applies the same test.
                if (mKeyboarderInstumentsFactory.go.name.Contains("4")) {
                    mKeyboarderInstumentsFactory.go.transform.localPosition = new Vector3(-0.071f, -0.103f, -0.037f);
                } else
                {
                    mKeyboarderInstumentsFactory.go.transform.localPosition = new Vector3(-0.006f, -0.103f, -0.085f);
                }
                // 乐器展示换视角
                iTween.RotateTo(mInstrumentRoot.gameObject, new Vector3(0, 120f, 0), 0.3f);
                break;
            case GameInstrumentsType.HuaTong:
                parentTform = GameObject.FindWithTag("instrumentminceophoneRoot").transform;
                
                mMicrophoneInstumentsFactory = mMicrophoneInstumentsFactory == null ? new InstumentsFactory() : mMicrophoneInstumentsFactory;
                mMicrophoneInstumentsFactory.Create(pItem, parentTform);

                mMicrophoneInstumentsFactory.go.transform.localPosition = new Vector3(0f, -0.1f, 0f);
                // 乐器展示换视角
                iTween.RotateTo(mInstrumentRoot.gameObject, new Vector3(0, -170f, 0), 0.3f);
                break;
            default:
                break;
        }
        mCurInstrumentChildRootTrans = parentTform;
    }

    /// <summary>
    /// Creates a starting instance for each type whose factory is still null, using the first model
    /// and first material from GetModelInfos. Only the guitar root is turned (to y 90) and made the
    /// drag target; the other roots keep their scene rotation. The offsets match those in
    /// CreateInstrumentsClone.
    /// </summary>
    private void InitCreateInstruments()
    {
        Transform parentTform = null;
        string[] tModelInfos;
        Hashtable tRotateArgs = new Hashtable();
        //乐器的旋转时间
        tRotateArgs.Add("time", 0.3f);
        tRotateArgs.Add("islocal", true);
        if (mGuitarInstumentsFactory == null)
        {
            parentTform = GameObject.FindWithTag("InstrumentsGuitarRoot").transform;

            mGuitarInstumentsFactory = mGuitarInstumentsFactory == null ? new InstumentsFactory() : mGuitarInstumentsFactory;
            tModelInfos = GetModelInfos(GameInstrumentsType.Jita);

            tRotateArgs["y"] = 90f;
            iTween.RotateTo(parentTform.gameObject, tRotateArgs);

            mGuitarInstumentsFactory.Create(parentTform, tModelInfos[0], tModelInfos[1]);
            mCurInstrumentChildRootTrans = parentTform;

            mGuitarInstumentsFactory.go.transform.localPosition = new Vector3(0f, -0.058f, 0f);
            mGuitarInstumentsFactory.go.transform.localEulerAngles = new Vector3(0, 0f, 12.96f);
        }

        if (mDrumsInstumentsFactory == null)
        {
            parentTform = GameObject.FindWithTag("InstrumentsdrumsRoot").transform;

            mDrumsInstumentsFactory = mDrumsInstumentsFactory == null ? new InstumentsFactory() : mDrumsInstumentsFactory;
            tModelInfos = GetModelInfos(GameInstrumentsType.JiaZiGu);
            mDrumsInstumentsFactory.Create(parentTform, tModelInfos[0], tModelInfos[1]);

            mDrumsInstumentsFactory.go.transform.localPosition = new Vector3(0.025f, -0.1f, -0.207f);
        }

        if (mAmpInstumentsFactory == null)
        {
            parentTform = GameObject.FindWithTag("InstrumentsampRoot").transform;

            mAmpInstumentsFactory = mAmpInstumentsFactory == null ? new InstumentsFactory() : mAmpInstumentsFactory;
            tModelInfos = GetModelInfos(GameInstrumentsType.YinXiang);
            mAmpInstumentsFactory.Create(parentTform, tModelInfos[0], tModelInfos[1]);

            mAmpInstumentsFactory.go.transform.localPosition = new Vector3(0f, -0.083f, 0f);
        }

        if (mKeyboarderInstumentsFactory == null)
        {
            parentTform = GameObject.FindWithTag("instrumentkeyboarderRoot").transform;

            mKeyboarderInstumentsFactory = mKeyboarderInstumentsFactory == null ? new InstumentsFactory() : mKeyboarderInstumentsFactory;
            tModelInfos = GetModelInfos(GameInstrumentsType.JianPan);
            mKeyboarderInstumentsFactory.Create(parentTform, tModelInfos[0], tModelInfos[1]);

            if (mKeyboarderInstumentsFactory.go.name.Contains("4"))
            {
                mKeyboarderInstumentsFactory.go.transform.localPosition = new Vector3(-0.071f, -0.103f, -0.037f);
            }
            else
            {
                mKeyboarderInstumentsFactory.go.transform.localPosition = new Vector3(-0.006f, -0.103f, -0.085f);
            }
        }

        if (mMicrophoneInstumentsFactory == null)
        {
            parentTform = GameObject.FindWithTag("instrumentminceophoneRoot").transform;

            mMicrophoneInstumentsFactory = mMicrophoneInstumentsFactory == null ? new InstumentsFactory() : mMicrophoneInstumentsFactory;
            tModelInfos = GetModelInfos(GameInstrumentsType.HuaTong);
            mMicrophoneInstumentsFactory.Create(parentTform, tModelInfos[0], tModelInfos[1]);

            mMicrophoneInstumentsFactory.go.transform.localPosition = new Vector3(0f, -0.1f, 0f);
        }
    }

    /// <summary>
    /// Returns the model name and first material name of the first model of the given type. A type
    /// missing from InstrumentsModels gives two empty strings; a type with no models or no
    /// materials throws on the indexing.
    /// </summary>
    private string[] GetModelInfos(GameInstrumentsType pType)
    {
        string[] tModelInfos = new string[] { string.Empty, string.Empty };
        foreach (KeyValuePair<GameInstrumentsType, List<GameInstrumentsModel>> tKVPModels in mData.InstrumentsModels)
        {
            if (tKVPModels.Key == pType)
            {
                string model = tKVPModels.Value[0].model;
                string material = tKVPModels.Value[0].instrumentMats[0].materials[0];
                tModelInfos = new string[] { model, material };
                break;
            }
        }
        return tModelInfos;
    }
    #endregion

    #endregion
}
