/*
 * Runs the map hub scene. Init loads the map level, and InitUI wires buttons, the invitation
 * controller and store events. Two coroutines then play the camera's exit animation in reverse
 * from the scene just left, and place the camera under a two-level rig of parent objects that
 * PlayUpdate eases toward targets set by drag and pinch. mPlayStatus gates most input and
 * per-frame logic: only Play lets the camera, timers and message checks run, and each transition
 * coroutine sets a non-Play state and restores Play when it finishes. CleanUI undoes the setup in
 * reverse and loads the "Empty" level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using UnityEngine;

[AddComponentMenu("Game/Global/Scene Manager - Map")]
public class GameMapSceneManager : GameSceneManagerBase
{
	/// <summary>
	/// Target local x for the X rig parent. PlayUpdate eases toward it, and drag gestures rewrite
	/// it within [-0.33, 0.23].
	/// </summary>
	private float mLerpPosX = -0.11f;
	/// <summary>
	/// Easing rate for the rig's x and y. Drag start sets it to 6, and a release outside the rest
	/// bounds sets it to 4.
	/// </summary>
	private float mBackSpeed = 8.0f;
	/// <summary>
	/// Easing rate for the camera's local z toward the pinch target mCameraLerpPosZ.
	/// </summary>
	private float mCameraLerpSpeed = 5.0f;
	/// <summary>
	/// Divides the second leg of a flying band photo when the player skips ahead, so 1 second
	/// becomes 0.5.
	/// </summary>
	private float mAcceleration = 2.0f;
	#region define , var, func
    /// <summary>
    /// Only the Play value enables PlayUpdate's work, UI touch and scene touch. The other values
    /// mark a transition, a parental gate, the store or the band popup in progress.
    /// </summary>
    private GameMapSceneManager.PlayStatus mPlayStatus;
    private TallenorDressController mDressController;
    private GameData mData;
    private GameUISpriteIDButton mForParentsButton;
    private GameUISpriteIDButton mTermsOfUseButton;
	private TallenorUITransitionPlayer mSceneTransPlayer;
    private GameInvitationController mInvitationController;
    private Transform mFingerGestureTrans;

    private float mLimitWidth;
    private float mLimitHeight;
    private float mClampScaleX;
    private float mClampScaleY;
    public GameObject firstGameTutorialPrefab;

    /// <summary>
    /// True from the moment the rate popup is created until its finish callback. While set, scene
    /// touch is refused and the back key is routed to the popup.
    /// </summary>
    private bool mRetausIsProcessing;
    private GameRetaus mGameRetaus;

    private GameObject mHasNewsGo;
    private GameObject mNoNewsGo;
	
	/// <summary>
	/// Values set and checked in this class. OpenSore is set while the store opens from a building
	/// tap and cleared by CloseStoreEvent.
	/// </summary>
	private enum PlayStatus
		{
			None,
			Play,
			Animationing,
			VerifyParentalGate,
			OpenSore,
			ShowMyBand,
		}
	
	#endregion

    public string backgroundResourceName = "princess_map_bg";
    public string MapLevelName = "Map";

    public override ITallenorSceneManagerController MainController
    {
        set
        {
            // The base setter runs first, so mGameMainController is already up to date when
            // checked below.
            base.MainController = value;
            if (mGameMainController != null)
            {
                
            }
        }
    }
	
	#region Init
    /// <summary>
    /// The base Init runs first. The shared dress controller and game data are then cached before
    /// the map level is loaded.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        mDressController = TallenorDressController.SharedController;
        mData = GameData.SharedData;
        Application.LoadLevel(MapLevelName);
    }

    protected override void InitSceneElementTypes()
    {
        base.InitSceneElementTypes();
        // Adds UI to the element flags the base class manages for this scene.
        mOwnedSceneElementTypes |= TallenorSceneManagerBase.SceneElementType.UI;
    }

    protected override void InitUI()
    {
        base.InitUI();

        // The background collider stays off while on the map so it does not catch taps. CleanUI
        // turns it back on.
        mBackgroundRootTrans.GetComponent<Collider>().enabled = false;

        mInvitationController = GetComponent<GameInvitationController>();
        mInvitationController.Init();
        mInvitationController.onInvitationFinished += OnInvitationFinished;

        // Every sprite button under the UI root gets click and press handlers. CleanUI removes the
        // same pair, so the two lists must stay matched.
        GameUISpriteIDButton[] tButtons = mUiRootTrans.GetComponentsInChildren<GameUISpriteIDButton>();
        foreach (GameUISpriteIDButton tButton in tButtons)
        {
            switch (tButton.buttonId)
            {
                case GameButtonId.Main_ForParents:
                    mForParentsButton = tButton.GetComponent<GameUISpriteIDButton>();
                    // Hidden while the loop runs and shown again below once the invitation
                    // controller and lock states are set up. TransitionEnterScene and building
                    // taps hide them again.
                    mForParentsButton.gameObject.SetActive(false);
                    break;
                case GameButtonId.Main_TermsOfUse:
                    mTermsOfUseButton = tButton.GetComponent<GameUISpriteIDButton>();
                    mTermsOfUseButton.gameObject.SetActive(false);
                    break;

            }
            tButton.onWidgetClicked += OnSpriteButtonClicked;
            tButton.onWidgetPressed += OnSpriteButtonPressed;
        }
        mSceneTransPlayer = mUiRootTrans.GetComponentInChildren<TallenorUITransitionPlayer>();

        // The invitation controller needs its card parent and its remaining-time callback before
        // the first call to ShowInvitationCardOrRemainTime.
        mInvitationController.InvitationParentObject = GameObject.Find("Card");
        mInvitationController.onRemainingLabelFinished += OnRemainingLabelFinished;
        UpdateMapBuildingLockStatus();
        mForParentsButton.gameObject.SetActive(true);
        mTermsOfUseButton.gameObject.SetActive(true);
        mInvitationController.ShowInvitationCardOrRemainTime();

        mCharacterRootTrans.gameObject.SetActive(true);
        mCharacterTrans.gameObject.SetActive(true);
        // The character root is offset 10 units along x while on the map. CleanUI puts it back at
        // zero.
        mCharacterRootTrans.localPosition = Vector3.right * 10;
        mDressController.SetDressCharacter(mCharacterTrans, mData.CharacterRootBoneName);
        mDressController.UpdateStyleItems(false, false, true);

        GameFaceController.SharedController.ChanceFaceType = GameFaceController.PlayStatus.UpDate;

        mStoreController.onStoreEvent += OnStoreProcessEvent;
        mHasNewsGo = GameObject.FindWithTag("Map_Phone_HasNews");
        if (mHasNewsGo != null)
        {
            // The news icon starts hidden. CheckPhoneMessage shows it when a message is pending,
            // and OnInvitationFinished hides it again.
            mHasNewsGo.SetActive(false);
        }
        mNoNewsGo = GameObject.FindWithTag("Map_Phone_NoNews");

        // Places the camera at the end pose of the scene just left, so the reversed camera clip in
        // SwitchToMapFlow starts from there.
        SetCameraPos(mGameMainController.PreExitSceneId);

        // Both coroutines wait for the scene-switch transition before they act.
        StartCoroutine(SwitchToMapFlow());
        StartCoroutine(InitMapScene());
        mInvitationCardTime = GameObject.FindWithTag("MapInvitationTime");
        if (mInvitationCardTime != null)
        {
            mInvitationCardTime.SetActive(false);
        }
        mGameUIMapSlider = mUiRootTrans.GetComponentInChildren<GameUIMapSlider>();
    }

    private float mLerpPosY;
    private float mCameraLerpPosZ;
    private bool mIsCameraNeedMove = false;
    private bool mIsDragCameraToMove;
    private Transform mCameraMoveXParentTrans;
    private Transform mCametaMoveYParentTrans;
    private Vector3 mCameraRecordPos;
    private Vector3 mCameraRecordEular;
    private GameObject mInvitationCardTime;
    public GameObject mapBandPhotoItem;
    public GameObject faceEffect;
    private GameUIMapSlider mGameUIMapSlider;
    private bool IsCameraMoving;
    private bool isShowedInviationCardTime;
    private bool isUpDateInviationCardBuild;

    /// <summary>
    /// Sets a fixed world pose for each scene that has a camera clip in CmaeraMove. Any other id
    /// leaves the camera where it is.
    /// </summary>
    private void SetCameraPos(GameSceneId pSceneId)
    {
        switch (pSceneId)
        {
            case GameSceneId.Main:
                {
                    mMainCamera.transform.position = new Vector3(-0.11f, 0.8540178f, 1.362355f);
                    mMainCamera.transform.localEulerAngles = new Vector3(30.70616f, 176.5921f, 0);
                }
                break;
            case GameSceneId.Dance:
                {
                    mMainCamera.transform.position = new Vector3(0.3226781f, 0.1355651f, 0.4707713f);
                    mMainCamera.transform.localEulerAngles = new Vector3(1.717631f, -145.3366f, 0);
                }
                break;
            case GameSceneId.Dress:
                {
                    mMainCamera.transform.position = new Vector3(-0.076194f, 0.14034f, 0.82767f);
                    mMainCamera.transform.localEulerAngles = new Vector3(8.10034f, 154.1432f, 0);
                }
                break;
            case GameSceneId.Instruments:
                {
                    mMainCamera.transform.position = new Vector3(-0.3081721f, 0.0937968f, 0.5075926f);
                    mMainCamera.transform.localEulerAngles = new Vector3(4.936525f, -158.3497f, 0);
                }
                break;
            case GameSceneId.Makeup:
                {
                    mMainCamera.transform.position = new Vector3(-0.1528227f, 0.1213922f, 0.2746216f);
                    mMainCamera.transform.localEulerAngles = new Vector3(1.023163f, -158.1585f, 0);
                }
                break;
            case GameSceneId.Photo:
                {
                    mMainCamera.transform.position = new Vector3(0.19035f, 0.12899f, 0.54445f);
                    mMainCamera.transform.localEulerAngles = new Vector3(5.9976f, 153.29f, 0);
                }
                break;
            case GameSceneId.Role:
                {
                    mMainCamera.transform.position = new Vector3(-0.10479f, 0.1576204f, -0.3386f);
                    mMainCamera.transform.localEulerAngles = new Vector3(8.360832f, 159.2942f, 0);
                }
                break;
            case GameSceneId.Spa:
                {
                    mMainCamera.transform.position = new Vector3(-0.094108f, 0.04182938f, 0.75594f);
                    mMainCamera.transform.localEulerAngles = new Vector3(-1.8864f, -159.3158f, 0);
                }
                break;
        }


    }

    /// <summary>
    /// Runs once per map entry: it waits for the scene transition, plays the camera clip back out
    /// of the previous scene, builds the drag rig, marks first launch, and then may register a
    /// notification.
    /// </summary>
    private IEnumerator SwitchToMapFlow()
    {
        while (!mGameMainController.SceneSwitchTransitionFinished)
        {
            yield return new WaitForEndOfFrame();
        }

        // isNomal is false here, so the clip runs backward and the camera moves from the building
        // back to the overview.
        yield return StartCoroutine(CmaeraMove(mGameMainController.PreExitSceneId, false));

        mIsDragCameraToMove = true;

        // The camera ends up as a child of the Y parent, which is a child of the X parent.
        // PlayUpdate then moves each level on its own axis while the camera's rotation stays
        // fixed.
        mCameraMoveXParentTrans = new GameObject("CameraMoveXParent").transform;
        mCameraMoveXParentTrans.parent = mSceneRootTrans;
        mCametaMoveYParentTrans = new GameObject("CameraMoveYParent").transform;
        mCametaMoveYParentTrans.parent = mCameraMoveXParentTrans;

        // The X parent starts at the camera's current local position, and the Y parent takes the
        // camera's rotation, so the reparenting at the next step does not visibly move the camera.
        mCameraMoveXParentTrans.localPosition = mMainCamera.transform.localPosition;
        mCametaMoveYParentTrans.rotation = mMainCamera.transform.rotation;

        mMainCamera.transform.parent = mCametaMoveYParentTrans;

        // The PlayerPrefs key is the decimal hash of the string, not the string itself. Other
        // first-time flags in this class use the same form.
        if (!PlayerPrefs.HasKey("isOpenFirstNew".GetHashCode().ToString()))
        {
            PlayerPrefs.SetInt("isOpenFirstNew".GetHashCode().ToString(), 1);
            mData.SaveRecord();
            mData.FirstNew = true;
        }

        // From here on, PlayUpdate, UI touch and scene touch are active.
        mPlayStatus = GameMapSceneManager.PlayStatus.Play;


        if (mData.IsShowRateus())
        {
            // Started by name so that PlayEnd can stop it with StopCoroutine("showRateus").
            StartCoroutine("showRateus");
        }

        while (mRetausIsProcessing)
        {
            yield return new WaitForEndOfFrame();
        }

        // A building tap during the waits starts a new camera move. Returning then keeps the
        // notification step from running mid-transition, and the same check is repeated after the
        // next wait.
        if (IsCameraMoving)
        {
            yield break;
        }

        // Waits until the screen mask collider is off, isFlyingPhotos is set, and no pooled fan
        // gain is left to show.
        while (GameMainController.SharedController.MainScreenMask.ColliderEnabled || !GameMainController.SharedController.isFlyingPhotos || mData.PoolBandAddFans > 0)
        {
            yield return new WaitForEndOfFrame();
        }
        if (IsCameraMoving)
        {
            yield break;
        }

        // Only after leaving a scene other than Dance, when the dance tutorial flag is off and
        // that scene is allowed to be entered.
        if (GameMainController.SharedController.PreExitSceneId != GameSceneId.Dance && !mData.isFirstShowDanceTutorial && mData.IsSceneAllowEnter(GameMainController.SharedController.PreExitSceneId))
        {
            GamePluginManager.ShareManager.RegisterNotification();
        }
    }

    /// <summary>
    /// Plays the camera clip tied to pSceneId and makes the main camera follow the clip's position
    /// marker while looking at its focus marker. isNomal true plays forward, into a building; false
    /// plays backward, out of it.
    /// </summary>
    private IEnumerator CmaeraMove(GameSceneId pSceneId, bool isNomal)
    {
        int speed = 1;
        if (!isNomal)
        {
            speed = -1;
        }
        // Cleared by the default case for scenes without a clip, in which case the method only
        // resets IsCameraMoving.
        mIsCameraNeedMove = true;
        IsCameraMoving = true;
        //动画前的准备
        Transform tCameraTrans = null;
        Transform tCameraPosTrans = null;
        Transform tCameraFocusTrans = null;
        string tClipName = string.Empty;
        switch (pSceneId)
        {
            case GameSceneId.Main:
                tCameraTrans = GameObject.FindWithTag("CameraRotate").transform;
                tCameraPosTrans = GameObject.FindWithTag("CameraRotate_Pos").transform;
                tCameraFocusTrans = GameObject.FindWithTag("CameraRotate_Focus").transform;
                tClipName = "rotate";
                break;
            case GameSceneId.Dance:
                tCameraTrans = GameObject.FindWithTag("CameraDance").transform;
                tCameraPosTrans = GameObject.FindWithTag("CameraDance_Pos").transform;
                tCameraFocusTrans = GameObject.FindWithTag("CameraDance_Focus").transform;
                tClipName = "concert";
                break;
            case GameSceneId.Dress:
                tCameraTrans = GameObject.FindWithTag("CameraDress").transform;
                tCameraPosTrans = GameObject.FindWithTag("CameraDress_Pos").transform;
                tCameraFocusTrans = GameObject.FindWithTag("CameraDress_Focus").transform;
                tClipName = "dressup";
                break;
            case GameSceneId.Instruments:
                tCameraTrans = GameObject.FindWithTag("CameraInstruments").transform;
                tCameraPosTrans = GameObject.FindWithTag("CameraInstruments_Pos").transform;
                tCameraFocusTrans = GameObject.FindWithTag("CameraInstruments_Focus").transform;
                tClipName = "instruments";
                break;
            case GameSceneId.Makeup:
                tCameraTrans = GameObject.FindWithTag("CameraMakeup").transform;
                tCameraPosTrans = GameObject.FindWithTag("CameraMakeup_Pos").transform;
                tCameraFocusTrans = GameObject.FindWithTag("CameraMakeup_Focus").transform;
                tClipName = "makeup";
                break;
            case GameSceneId.Photo:
                tCameraTrans = GameObject.FindWithTag("CameraPhoto").transform;
                tCameraPosTrans = GameObject.FindWithTag("CameraPhoto_Pos").transform;
                tCameraFocusTrans = GameObject.FindWithTag("CameraPhoto_Focus").transform;
                tClipName = "photo";
                break;
            case GameSceneId.Role:
                tCameraTrans = GameObject.FindWithTag("CameraRole").transform;
                tCameraPosTrans = GameObject.FindWithTag("CameraRole_Pos").transform;
                tCameraFocusTrans = GameObject.FindWithTag("CameraRole_Focus").transform;
                tClipName = "home";
                break;
            case GameSceneId.Spa:
                tCameraTrans = GameObject.FindWithTag("CameraSpa").transform;
                tCameraPosTrans = GameObject.FindWithTag("CameraSpa_Pos").transform;
                tCameraFocusTrans = GameObject.FindWithTag("CameraSpa_Focus").transform;
                tClipName = "spa";
                break;
            default:
                mIsCameraNeedMove = false;
                break;
        }

        if (mIsCameraNeedMove)
        {
            // The Main clip is authored in the opposite direction, so its sign is flipped. Leaving
            // Main (isNomal false, speed -1) gives the rotate clip speed +1, while leaving Dance
            // gives the concert clip -1.
            if (pSceneId == GameSceneId.Main)
            {
                tCameraTrans.GetComponent<Animation>()[tClipName].speed = -speed;
            }
            else
            {
                tCameraTrans.GetComponent<Animation>()[tClipName].speed = speed;
            }
            //设置动画播放时间
            if (tCameraTrans.GetComponent<Animation>()[tClipName].speed < 0)
            {
                // A clip with negative speed must start at its end. Without this it would begin at
                // time 0 and stop at once.
                tCameraTrans.GetComponent<Animation>()[tClipName].time = tCameraTrans.GetComponent<Animation>()[tClipName].length;
            }
            tCameraTrans.GetComponent<Animation>().Play(tClipName);
            // Skips one frame so isPlaying reflects the Play call before the loop tests it.
            yield return new WaitForEndOfFrame();
            while (tCameraTrans.GetComponent<Animation>().isPlaying)
            {
                // The camera copies the marker's world position each frame instead of being
                // animated itself, so this works whatever the camera's parent is.
                mMainCamera.transform.position = tCameraPosTrans.position;
                mMainCamera.transform.LookAt(tCameraFocusTrans);
                yield return new WaitForEndOfFrame();
            }
        }
        IsCameraMoving = false;
    }

    /// <summary>
    /// Undoes InitUI and the camera rig, then loads the "Empty" level. It checks for null only on
    /// the UI root, character transforms, background and slider.
    /// </summary>
    protected override void CleanUI()
    {
        if (mUiRootTrans != null)
        {
            GameUISpriteIDButton[] tButtons = mUiRootTrans.GetComponentsInChildren<GameUISpriteIDButton>();
            foreach (GameUISpriteIDButton tButton in tButtons)
            {
                tButton.onWidgetClicked -= OnSpriteButtonClicked;
                tButton.onWidgetPressed -= OnSpriteButtonPressed;
            }
        }
        if (mCharacterRootTrans)
        {
            mCharacterRootTrans.localPosition = Vector3.zero;
        }
        if (mCharacterRootTrans != null)
        {
            mCharacterRootTrans.gameObject.SetActive(false);
        }
        if (mCharacterTrans != null)
        {
            mCharacterTrans.gameObject.SetActive(false);
        }

        // Removes the store and remaining-label handlers added in InitUI. The onInvitationFinished
        // handler is not removed here.
        mStoreController.onStoreEvent -= OnStoreProcessEvent;
        mInvitationController.onRemainingLabelFinished -= OnRemainingLabelFinished;
        // The camera is moved back under the scene root before the rig objects are destroyed.
        // Otherwise Destroy on the rig would take the camera with it.
        mMainCamera.transform.parent = mSceneRootTrans;
        mMainCamera.transform.localPosition = new Vector3(0, 0.3f, 1.25f);
        mMainCamera.transform.localEulerAngles = new Vector3(0, 180, 0);

        Destroy(mCameraMoveXParentTrans.gameObject);
        Destroy(mCametaMoveYParentTrans.gameObject);
        mCameraMoveXParentTrans = null;
        mCametaMoveYParentTrans = null;

        if (mBackgroundRootTrans != null)
        {
            mBackgroundRootTrans.GetComponent<Collider>().enabled = true;
        }
        if (mGameUIMapSlider != null)
        {
            mGameUIMapSlider = null;
        }
        CleanUIRootTextures();
        base.CleanUI();
        Application.LoadLevel("Empty");
    }

    #endregion
	
    /// <summary>
    /// Starts the band photo playback, the map music and the app shelf. The character animation
    /// player is turned off while on the map and turned on again by PlayEnd.
    /// </summary>
    protected override void PlayStart()
    {
        base.PlayStart();
        StartCoroutine(MyBandPhotoPlay());

        GameMainController.SharedController.PlayBgMusic(GameData.SharedData.BgMusicResourceName(GameBgMusicType.CoverAndMap), true);
        GamePluginManager.ShareManager.ShowMoreApps(true);
        mGameMainController.ShowOrHideAppShelf(true);
        mCharacterAnimationPlayer.enabled = false;
    }
    /// <summary>
    /// All per-frame map logic runs only in the Play state, so transitions, gates and popups pause
    /// camera easing, timers and message checks.
    /// </summary>
    protected override void PlayUpdate()
    {
        base.PlayUpdate();

        switch (mPlayStatus)
        {
            case(GameMapSceneManager.PlayStatus.Play) :
                if (mIsDragCameraToMove)
                {
                    // Each axis is eased by a fraction of the remaining distance per frame. At 60
                    // fps with mBackSpeed 8, Time.deltaTime * 8 is about 0.13, so roughly 13% of
                    // the gap closes each frame.
                    Vector3 tXParentTargetPos = new Vector3(mLerpPosX, mCameraMoveXParentTrans.localPosition.y, mCameraMoveXParentTrans.localPosition.z);
                    mCameraMoveXParentTrans.localPosition = Vector3.Lerp(mCameraMoveXParentTrans.localPosition, tXParentTargetPos, Time.deltaTime * mBackSpeed);

                    Vector3 tYParentTargetPos = new Vector3(mCametaMoveYParentTrans.localPosition.x, mLerpPosY, mCametaMoveYParentTrans.localPosition.z);
                    mCametaMoveYParentTrans.localPosition = Vector3.Lerp(mCametaMoveYParentTrans.localPosition, tYParentTargetPos, Time.deltaTime * mBackSpeed);


                    // mCameraLerpPosZ starts at 0, so before any pinch the camera's local z eases
                    // toward 0 inside the rig.
                    Vector3 tCameraTargetPos = new Vector3(mMainCamera.transform.localPosition.x, mMainCamera.transform.localPosition.y, mCameraLerpPosZ);
                    mMainCamera.transform.localPosition = Vector3.Lerp(mMainCamera.transform.localPosition, tCameraTargetPos, Time.deltaTime * mCameraLerpSpeed);
                }

                // The phone-news timer counts only while the first-button key is missing, the
                // first-news-used key is present and the screen mask is off.
                if (!PlayerPrefs.HasKey("isOpenFirstBtnNew".GetHashCode().ToString()) && !GameMainController.SharedController.MainScreenMask.ColliderEnabled)
                {
                    if (PlayerPrefs.HasKey("isOpenFirstNewUsed".GetHashCode().ToString()))
                    {
                        mFirstBtnPhoneNewsTime += Time.deltaTime;
                    }
                }


                // After 5 seconds of counted time, the first-button key is stored, the data is
                // saved and FirstBtnNew is set. The timer is reset to 0, and CheckPhoneMessage
                // also resets it.
                if (mFirstBtnPhoneNewsTime >= 5.0f)
                {
                    PlayerPrefs.SetInt("isOpenFirstBtnNew".GetHashCode().ToString(), 1);
                    mData.SaveRecord();
                    mFirstBtnPhoneNewsTime = 0.0f;
                    mData.FirstBtnNew = true;
                }

                // The idle timer adds up time without input while the mask is off.
                // ProcessButtonClick and CheckPhoneMessage reset it, and passing IdleTimeoutTime
                // sets IdleTimeout.
                if (!mData.IdleTimeout && !GameMainController.SharedController.MainScreenMask.ColliderEnabled)
                {
                    mOperationIntervalTime += Time.deltaTime;
                }

                if (mOperationIntervalTime > mData.IdleTimeoutTime)
                {
                    mData.IdleTimeout = true;
                    mOperationIntervalTime = 0.0f;
                }

                if (mData.HasNewMessage() && !GameMainController.SharedController.MainScreenMask.ColliderEnabled && mHasNewsGo != null && GameMainController.SharedController.isFlyingPhotos)
                {
                    // This condition is checked every Play frame, so a new CheckPhoneMessage
                    // coroutine starts on each frame it holds. Each one first checks the message
                    // and mask state again.
                    StartCoroutine(CheckPhoneMessage());
                }

                // isShowedInviationCardTime makes this show the countdown object once per map
                // visit, and only while time remains and Dance is still locked.
                if (GameData.SharedData.UnlockRemainingTimespan.TotalSeconds > 0 && !isShowedInviationCardTime && !mData.IsSceneAllowEnter(GameSceneId.Dance))
                {
                    if (mInvitationCardTime != null)
                    {
                        mInvitationCardTime.SetActive(true);
                    }
                    isShowedInviationCardTime = true;
                }

                // Once the unlock countdown goes negative, the lock colours are refreshed once per
                // visit.
                if (GameData.SharedData.UnlockRemainingTimespan.TotalSeconds < 0 && !isUpDateInviationCardBuild)
                {
                    isUpDateInviationCardBuild = true;
                    UpdateMapBuildingLockStatus();
                }

                // Starts the slider progress coroutine when fans are pending, photos are flagged
                // as flying and the mask is off.
                if (mGameUIMapSlider != null && GameMainController.SharedController.isFlyingPhotos && mData.PoolBandAddFans != 0 && !GameMainController.SharedController.MainScreenMask.ColliderEnabled)
                {
                    StartCoroutine(mGameUIMapSlider.UpDataSliderProgress());
                }

                break;
        }
    }
    /// <summary>
    /// Stops the band button loop, leaves the Play state and turns the character animation back on
    /// before the base PlayEnd runs.
    /// </summary>
    protected override void PlayEnd()
    {
        mBandChangeScaleLoop = false;
        mPlayStatus = GameMapSceneManager.PlayStatus.None;
        mCharacterTrans.gameObject.SetActive(true);
        mCharacterAnimationPlayer.enabled = true;
        StopCoroutine("showRateus");
        base.PlayEnd();
    }

    private float mFirstBtnPhoneNewsTime;
    private bool isUpDataDanceFlag = false;
    private bool hadAutoShowInvitation;
    private float mOperationIntervalTime;
    private Vector3 mHitPointPos;
    /// <summary>
    /// Shows the phone's new-message state, then acts on the next message type: first-launch
    /// messages open the message view, fan-level messages also start the band button animation, and
    /// a first-from-Dance message is shown once.
    /// </summary>
    private IEnumerator CheckPhoneMessage()
    {
        if (!mData.HasNewMessage())
        {
            yield break;
        }
        if (GameMainController.SharedController.MainScreenMask.ColliderEnabled)
        {
            yield break;
        }

        // A pending message counts as activity, so both the phone-news timer and the idle timer
        // restart.
        mFirstBtnPhoneNewsTime = 0.0f;
        mOperationIntervalTime = 0.0f;
        //显示新消息
        if (!mHasNewsGo.activeSelf)
        {
            mHasNewsGo.SetActive(true);
            mNoNewsGo.SetActive(false);
            mHasNewsGo.GetComponentInChildren<UIPlayTween>().Play(true);
            if (TallenorGlobalDefs.Settings_MusicIsOn)
            {
                mHasNewsGo.GetComponent<AudioSource>().Play();
            }
            Handheld.Vibrate();
        }
		PopupMessageTypes tPopupMessageTypes =	mData.GetNextMessageType();
		// 第一次进入游戏显示的消息
		if(tPopupMessageTypes == PopupMessageTypes.msg_FirstNew || tPopupMessageTypes == PopupMessageTypes.msg_FirstBtnNew)
		{
			mInvitationController.ShowMessage();
			yield break;
		}
		else if(tPopupMessageTypes == PopupMessageTypes.msg_FunsLevelUp2
		   || tPopupMessageTypes == PopupMessageTypes.msg_FunsLevelUp3
		   || tPopupMessageTypes == PopupMessageTypes.msg_FunsLevelUp4
		   || tPopupMessageTypes == PopupMessageTypes.msg_FunsLevelUp5
		   || tPopupMessageTypes == PopupMessageTypes.msg_FansHugeIncrease)
		{
			if (GameMainController.SharedController.MainScreenMask.ColliderEnabled)
	        {
	            yield break;
	        }
			mInvitationController.ShowMessage();

			// Looping is kept for the four level-up types. A huge fan increase plays the band
			// animation once.
			mBandChangeScaleLoop = 
				tPopupMessageTypes == PopupMessageTypes.msg_FunsLevelUp2 ||
					tPopupMessageTypes == PopupMessageTypes.msg_FunsLevelUp3 ||
						tPopupMessageTypes == PopupMessageTypes.msg_FunsLevelUp4 ||
							tPopupMessageTypes == PopupMessageTypes.msg_FunsLevelUp5;

			StartCoroutine(PlayBandBtnAnimLoop());
			hadAutoShowInvitation = true;
			yield break;
		}
		else if(tPopupMessageTypes == PopupMessageTypes.msg_FirstFromDance  && mData.isNeedShowFromDanceForMap)
		{
			mInvitationController.ShowMessage();
			mBandChangeScaleLoop = false;
			StartCoroutine(PlayBandBtnAnimLoop());
			// Clearing the flag makes this branch run once, not on every frame that starts this
			// coroutine.
			mData.isNeedShowFromDanceForMap = false;
		}

        // Only this last branch falls through to the lock refresh. The earlier branches return
        // first, and isUpDataDanceFlag limits the refresh to once per visit.
        if (mData.FirstFromCover && !isUpDataDanceFlag)
        {
            isUpDataDanceFlag = true;
            UpdateMapBuildingLockStatus();
        }
    }
	
	/// <summary>
	/// Returning true means the back key was handled here. The handlers are tried in order: base,
	/// then the state filter, photo skip, rate popup, band popup and invitation controller, and
	/// finally the jump to Main.
	/// </summary>
	public override bool ProcessBackEvent()
    {
        if (base.ProcessBackEvent())
        {
            return true;
        }

        // Any state other than Play, ShowMyBand or OpenSore (Animationing, VerifyParentalGate or
        // None) is left to the caller.
        if (mPlayStatus != GameMapSceneManager.PlayStatus.Play && mPlayStatus != GameMapSceneManager.PlayStatus.ShowMyBand && mPlayStatus != GameMapSceneManager.PlayStatus.OpenSore)
        {
            return false;
        }
		// 闪过动画
		if(isFlyingPhoto)
		{
			// A back press during the flying band photo only speeds up the second leg in
			// BandPhotoManager and reports the key as unhandled.
			isFlyingPhoto = false;
			isSpeedUp = true;
			return false;
		}

        if (mRetausIsProcessing && mGameRetaus != null)
        {
            mGameRetaus.ProcessBackEvent();
            return true;
        }


        if (GameUIPopupMyBandManager.Instance.ProcessBackEvent())
        {
            return true;
        }

        if (mInvitationController != null && mInvitationController.ProcessBackEvent())
        {
            return true;
        }

        // An open first-game tutorial is closed before leaving. Its coroutine then finishes its
        // own cleanup.
        if (mFirstGameTutorialIsProcessing)
        {
            HideFirstGameTutorial();
        }

        EnterGameScene(GameSceneId.Main);
		
        return true;
    }
	
	
	#region GestureUI
    /// <summary>
    /// Measures the widget bounds of mFingerGestureTrans in screen pixels. The smallest scale at
    /// which it covers the screen is then Screen size divided by that measured size, per axis.
    /// </summary>
    private void InitFingerGesture()
    {
        Camera tUiCamera = NGUITools.FindCameraForLayer(mFingerGestureTrans.gameObject.layer);

        Bounds tRootBounds = NGUIMath.CalculateAbsoluteWidgetBounds(mFingerGestureTrans);
        // The world-space corners are the centre plus or minus half the bounds size, with z set to
        // 0 before projecting through the UI camera.
        Vector3 tMinPosition = new Vector3(mFingerGestureTrans.position.x - tRootBounds.size.x / 2, mFingerGestureTrans.position.y - tRootBounds.size.y / 2, 0);
        Vector3 tMinPositionInScreen = tUiCamera.WorldToScreenPoint(tMinPosition);
        Vector3 tMaxPosition = new Vector3(mFingerGestureTrans.position.x + tRootBounds.size.x / 2, mFingerGestureTrans.position.y + tRootBounds.size.y / 2, 0);
        Vector3 tMaxPositionInScreen = tUiCamera.WorldToScreenPoint(tMaxPosition);

        mLimitWidth = tMaxPositionInScreen.x - tMinPositionInScreen.x;
        mLimitHeight = tMaxPositionInScreen.y - tMinPositionInScreen.y;
        mClampScaleX = Screen.width / mLimitWidth;
        mClampScaleY = Screen.height / mLimitHeight;
    }
    #endregion

    #region callback
    /// <summary>
    /// Handles map buttons while no face change is pending and no photo is flying. Any click
    /// handled here restarts the idle timer, and ids not matched here go to the base class.
    /// </summary>
    protected override bool ProcessButtonClick(IGameUIButtonIdentifier pButton)
    {
        if (GameFaceController.SharedController.ChanceFaceType != GameFaceController.PlayStatus.None)
        {
            return false;
        }
		//闪过动画
		if(isFlyingPhoto)
		{
			// A click during the flying photo is consumed as a skip: the photo speeds up and the
			// button's action does not run.
			Debug.LogWarning("ProcessButtonClick : " + pButton.ButtonId);
			isFlyingPhoto = false;
			isSpeedUp = true;
			return false;
		}
        mOperationIntervalTime = 0.0f;
        bool tProcessed = true;
        switch (pButton.ButtonId)
        {
            case GameButtonId.Map_PlayerChoose:

                mGameMainController.ShowOrHideAppShelf(false);
                EnterGameScene(GameSceneId.PlayerChoose);
                break;
            case GameButtonId.Map_SPA:

                // The scale passed in is the zoom on the transition panel before the scene switch,
                // for example 2x for Spa and 2.4x for Photo.
                StartCoroutine(TransitionEnterScene(GameSceneId.Spa, pButton, Vector3.one * 2.0f));
                break;
            case GameButtonId.Map_Makeup:

                StartCoroutine(TransitionEnterScene(GameSceneId.Makeup, pButton, Vector3.one * 2.3f));
                break;
            case GameButtonId.Map_Dressup:

                StartCoroutine(TransitionEnterScene(GameSceneId.Dress, pButton, Vector3.one * 2.0f));
                break;
            case GameButtonId.Map_Dance:

                StartCoroutine(TransitionEnterScene(GameSceneId.Dance, pButton, Vector3.one * 2.0f));
                break;
            case GameButtonId.Map_Role:

                StartCoroutine(TransitionEnterScene(GameSceneId.Role, pButton, Vector3.one * 2.0f));
                break;
            case GameButtonId.Map_Store:

                // The store opens from a coroutine. Unlike a building tap, this path does not
                // change mPlayStatus.
                StartCoroutine(mStoreController.UpdateProductInfosAndEnterStore(true));
                break;
            case GameButtonId.Map_Photo:
                StartCoroutine(TransitionEnterScene(GameSceneId.Photo, pButton, Vector3.one * 2.4f));
                break;
            case GameButtonId.Map_Instruments:

                StartCoroutine(TransitionEnterScene(GameSceneId.Instruments, pButton, Vector3.one * 2.4f));
                break;
            case GameButtonId.Main_ForParents:
                // The parents page opens only after the parental gate passes. The analytics count
                // below is sent at click time whatever the gate's result.
                StartCoroutine(VerifyParentalGateAndProcessAction(GamePluginManager.ShareManager.ShowForParents));
    TallenorAdRewardController.SharedController.ActivitiesNumberCount
    (
        "Map",
	        new Dictionary<string, string>()
	        {
	            {"Clicks","For_Parents"}
	        }
    );
                break;
            case GameButtonId.Main_TermsOfUse:
                StartCoroutine(VerifyParentalGateAndProcessAction(GamePluginManager.ShareManager.ShowTermsOfUse));
                break;

            case GameButtonId.Map_MyBand:
                StartCoroutine(ShowMyBandPopup());
                break;
            case GameButtonId.Map_PhoneNews:
                TallenorAdRewardController.SharedController.ActivitiesNumberCount
                (
                    "Map",
                    new Dictionary<string, string>()
                    {
                        {"Clicks","Phone"}
                    }
                );
                // The lock states are refreshed before the message view opens. The icon's tilt
                // tween is stopped and its rotation reset so it rests upright.
                UpdateMapBuildingLockStatus();
                mHasNewsGo.GetComponentInChildren<TweenRotation>().enabled = false;
                mHasNewsGo.transform.localEulerAngles = Vector3.zero;
                mInvitationController.ShowMessage();
                break;
            default:
            {
                tProcessed = false;
                break;
            }
        }
        if (!tProcessed)
        {
            tProcessed = base.ProcessButtonClick(pButton);
        }
        return tProcessed;
    }

    protected override void EnterGameScene(GameSceneId pSceneId)
    {
        base.EnterGameScene(pSceneId);
    }

    /// <summary>
    /// Hides shelf and footer buttons, then, when map gestures are allowed, zooms and pans the
    /// transition panel toward the tapped button before entering the scene. Without gestures it
    /// enters at once.
    /// </summary>
    private IEnumerator TransitionEnterScene(GameSceneId pEnterSceneId, IGameUIButtonIdentifier pButton, Vector3 targetScale)
    {
        mGameMainController.ShowOrHideAppShelf(false);
        mForParentsButton.gameObject.SetActive(false);
        mTermsOfUseButton.gameObject.SetActive(false);
        if (GamePluginManager.ShareManager.MapSceneAllowGesture)
        {
            mPlayStatus = GameMapSceneManager.PlayStatus.Animationing;
            float tTargetTime = 4.0f;
            Vector3 tTargetPosition = Vector3.zero;
            if (pButton != null)
            {
                GameUISpriteIDButton tButtonItem = (GameUISpriteIDButton)pButton;
                tTargetPosition = tButtonItem.transform.localPosition;
                // The button position is scaled by the negated zoom, so the panel moves the
                // opposite way and the button ends near the centre. For a button at (100, 300)
                // with 2x: (-200, -600), and y is then clamped to -384.
                tTargetPosition.Scale(targetScale * -1);

                float tBackgroundHeight = 768.0f;
                if (pEnterSceneId == GameSceneId.Photo || pEnterSceneId == GameSceneId.Makeup)
                {
                    // Photo and Makeup get a 70-unit upward bias before the clamp. For a button at
                    // y 300 with 2.4x: -720 + 70 = -650, clamped to -384.
                    tTargetPosition.y = Mathf.Clamp(tTargetPosition.y + 70, -tBackgroundHeight / 2, tBackgroundHeight / 2);
                }
                else
                {
                    tTargetPosition.y = Mathf.Clamp(tTargetPosition.y, -tBackgroundHeight / 2, tBackgroundHeight / 2);
                }
            }
            float tPassedTime = 0.0f;

            // The lerp fraction is elapsed time over 4 seconds. It reaches 1 by 4 seconds of
            // summed deltaTime, and Lerp then returns the target exactly, which ends the loop.
            while (mSceneTransPlayer.transform.localScale != targetScale)
            {

                tPassedTime += Time.deltaTime;
                mSceneTransPlayer.transform.localScale = Vector3.Lerp(mSceneTransPlayer.transform.localScale, targetScale, tPassedTime / tTargetTime);
                mSceneTransPlayer.transform.localPosition = Vector3.Lerp(mSceneTransPlayer.transform.localPosition, tTargetPosition, tPassedTime / tTargetTime);
                yield return new WaitForEndOfFrame();
            }
        }
        EnterGameScene(pEnterSceneId);
    }

    /// <summary>
    /// Maps the invitation button that closed the invitation to a scene or to the band popup. Dance
    /// and Center both lead to Dance. The news icon is then reset to the no-news state.
    /// </summary>
    private void OnInvitationFinished(GameButtonId pButtonId)
    {
        Debug.LogWarning("invitation btn : " + pButtonId);
        switch (pButtonId)
        {
            case GameButtonId.Invitation_Dressup:
                mGameMainController.ShowOrHideAppShelf(false);
                EnterGameScene(GameSceneId.Dress);
                break;
            case GameButtonId.Invitation_Makeup:
                mGameMainController.ShowOrHideAppShelf(false);
                EnterGameScene(GameSceneId.Makeup);
                break;
            case GameButtonId.Invitation_Photo:
                mGameMainController.ShowOrHideAppShelf(false);
                EnterGameScene(GameSceneId.Photo);
                break;
            case GameButtonId.Invitation_Instruments:
                mGameMainController.ShowOrHideAppShelf(false);
                EnterGameScene(GameSceneId.Instruments);
                break;
            case GameButtonId.Invitation_SPA:
                mGameMainController.ShowOrHideAppShelf(false);
                EnterGameScene(GameSceneId.Spa);
                break;
            case GameButtonId.Invitation_Home:
                mGameMainController.ShowOrHideAppShelf(false);
                EnterGameScene(GameSceneId.Role);
                break;
            case GameButtonId.Invitation_Dance:
            case GameButtonId.Invitation_Center:
                mGameMainController.ShowOrHideAppShelf(false);
                EnterGameScene(GameSceneId.Dance);
                break;
		
		
            case GameButtonId.Invitation_Band_Rank:
                StartCoroutine(ShowMyBandPopup());
                break;
            case GameButtonId.Invitation_Band_Photo:
                StartCoroutine(ShowMyBandPopup(true));
                break;
        }

        hadAutoShowInvitation = false;
        mHasNewsGo.SetActive(false);
        mNoNewsGo.SetActive(true);
    }

    /// <summary>
    /// Runs pAction only after the parental gate passes, or at once when the gate is disabled. A
    /// null action returns before the state changes.
    /// </summary>
    private IEnumerator VerifyParentalGateAndProcessAction(Action pAction)
    {
        if (pAction == null)
        {
            yield break;
        }

        mPlayStatus = GameMapSceneManager.PlayStatus.VerifyParentalGate;
        bool tVerified = !GamePluginManager.ShareManager.IsParentalGateEnabled;
        if (!tVerified)
        {
            // The gate reports its result through the callback. The waiting coroutine then reads
            // tVerified after the gate coroutine ends.
            yield return StartCoroutine(GamePluginManager.ShareManager.ShowParentalGate((tIsVerified) =>
                {
                    tVerified = tIsVerified;
                }));
        }
        if (tVerified)
        {
            pAction();
        }
        // Play is restored whether or not the gate passed.
        mPlayStatus = GameMapSceneManager.PlayStatus.Play;
    }

    #endregion  end --------callback

    #region Panel Transition

    /// <summary>
    /// UI touch needs the Play state and no daily present in progress. The base class decides after
    /// that.
    /// </summary>
    protected override bool AllowUITouch
    {
        get
        {
            if (mPlayStatus != GameMapSceneManager.PlayStatus.Play)
            {
                return false;
            }
            if (mInvitationController != null && mInvitationController.DailyPresentIsProcessing)
            {
                return false;
            }
            return base.AllowUITouch;
        }
    }

    /// <summary>
    /// Brings back the footer buttons and the invitation card, then returns to Play once the scene
    /// transition panel has appeared.
    /// </summary>
    private void OnSceneTransitionAppeared(TallenorUITransitionPlayer pPanel)
    {
        mForParentsButton.gameObject.SetActive(true);
        mTermsOfUseButton.gameObject.SetActive(true);
        mInvitationController.ShowInvitationCardOrRemainTime();
        mPlayStatus = PlayStatus.Play;
    }
    #endregion

    #region scene touch
    protected override void InitSceneGestureTypes()
    {
        base.InitSceneGestureTypes();
        // Tap, drag and pinch are added to the gestures the base class passes to this scene.
        mValidGestureTypes |= TallenorGestureType.Tap | TallenorGestureType.Drag | TallenorGestureType.Pinch;
    }

    protected override bool AllowSceneTouch
    {
        get
        {
            if (mPlayStatus != GameMapSceneManager.PlayStatus.Play)
            {
                return false;
            }
            if (mRetausIsProcessing)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// A tap raycasts from the main camera and, when the hit object has a GameMapBuildingData,
    /// starts the move into that building's scene. The tap is not reported as consumed, even when
    /// it starts a transition.
    /// </summary>
    protected override bool ProcessSceneTapAfterBase(TapGesture pTapGesture)
    {
        if (base.ProcessSceneTapAfterBase(pTapGesture))
        {
            return true;
        }
        if (mPlayStatus != GameMapSceneManager.PlayStatus.Play)
        {
            return false;
        }
        if (GameMainController.SharedController.MainScreenMask.ColliderEnabled)
        {
            return false;
        }
		// 闪过动画
		if(isFlyingPhoto)
		{
			isFlyingPhoto = false;
			isSpeedUp = true;
			return false;
		}

        Vector3 tScreenPoint = new Vector3(pTapGesture.Position.x, pTapGesture.Position.y, 0);
        Ray tRay = mMainCamera.ScreenPointToRay(tScreenPoint);

        RaycastHit tHitInfo;
        if (Physics.Raycast(tRay, out tHitInfo))
        {
            GameMapBuildingData tData = tHitInfo.transform.GetComponent<GameMapBuildingData>();
            if (tData != null)
            {
                if (TallenorGlobalDefs.Settings_MusicIsOn)
                {
                    // The click sound comes from the AudioSource on the UI root and plays only
                    // when music is on.
                    mUiRootTrans.GetComponent<AudioSource>().Play();
                }
                StartCoroutine(SwitchEnterNextScene(tData));
            }
        }

        return false;
    }

    /// <summary>
    /// Drag sets the rig targets that PlayUpdate eases toward. When map gestures are off or a popup
    /// is showing, the drag is consumed with no effect.
    /// </summary>
    protected override bool ProcessSceneDragAfterBase(DragGesture pDragGesture)
    {
        if (base.ProcessSceneDragAfterBase(pDragGesture))
        {
            return true;
        }
        if (!GamePluginManager.ShareManager.MapSceneAllowGesture)
        {
            return true;
        }
        if (mGameMainController.ScreenPopupIsShowing)
        {
            return true;
        }

        if (GameMainController.SharedController.MainScreenMask.ColliderEnabled)
        {
            return false;
        }
        switch (pDragGesture.Phase)
        {
            case ContinuousGesturePhase.Started:
                DragStartRayProgress(pDragGesture.StartPosition);
                mBackSpeed = 6.0f;
                break;
            case ContinuousGesturePhase.Updated:

                // The x target is the current rig x plus the screen delta scaled by deltaTime and
                // 0.03. A 200-pixel move over a 1/60-second frame adds 0.1, and the sum is clamped
                // to [-0.33, 0.23].
                mLerpPosX = mCameraMoveXParentTrans.localPosition.x + pDragGesture.DeltaMove.x * Time.deltaTime * 0.03f;
                mLerpPosX = Mathf.Clamp(mLerpPosX, -0.33f, 0.23f);
                // Screen y grows upward, so the delta is subtracted. The result is clamped to
                // [-0.2, 0.2].
                mLerpPosY = mCametaMoveYParentTrans.localPosition.y - pDragGesture.DeltaMove.y * Time.deltaTime * 0.03f;
                mLerpPosY = Mathf.Clamp(mLerpPosY, -0.2f, 0.2f);
                break;
            case ContinuousGesturePhase.Ended:
                // On release, targets beyond the tighter rest bounds are pulled back inside them.
                SetSmoothBackCameraMove();
                break;
        }
        return true;
    }

    /// <summary>
    /// Pinch sets the camera's local z target inside the rig, in Play state only. Other states and
    /// disabled gestures consume the pinch.
    /// </summary>
    protected override bool ProcessScenePinchAfterBase(PinchGesture pPinchGesture)
    {
        if (base.ProcessScenePinchAfterBase(pPinchGesture))
        {
            return true;
        }
        if (!GamePluginManager.ShareManager.MapSceneAllowGesture)
        {
            return true;
        }
        if (mPlayStatus != GameMapSceneManager.PlayStatus.Play)
        {
            return true;
        }
        if (GameMainController.SharedController.MainScreenMask.ColliderEnabled)
        {
            return false;
        }
        switch (pPinchGesture.Phase)
        {
            case ContinuousGesturePhase.Started:
                break;
            case ContinuousGesturePhase.Updated:
            {
                // The pinch delta is scaled by deltaTime and 0.1, then clamped to [-0.4, 0.3].
                // PlayUpdate eases toward it at mCameraLerpSpeed.
                mCameraLerpPosZ = mMainCamera.transform.localPosition.z + pPinchGesture.Delta * Time.deltaTime * 0.1f;
                mCameraLerpPosZ = Mathf.Clamp(mCameraLerpPosZ, -0.4f, 0.3f);
            }
                break;
            case ContinuousGesturePhase.Ended:
                break;
        }
        return true;
    }

    /// <summary>
    /// Pulls drag targets back into x [-0.2, 0.12] and y [-0.11, 0.1], and slows the return to
    /// speed 4 when any axis was pulled. For example, a released x of 0.2 becomes 0.12.
    /// </summary>
    private void SetSmoothBackCameraMove()
    {
        bool tSetSmooth = false;

        if (mLerpPosX > 0.12f)
        {
            tSetSmooth = true;
            mLerpPosX = 0.12f;
        }
        else if (mLerpPosX < -0.2f)
        {
            tSetSmooth = true;
            mLerpPosX = -0.2f;
        }
        if (mLerpPosY > 0.1f)
        {
            tSetSmooth = true;
            mLerpPosY = 0.1f;
        }
        else if (mLerpPosY < -0.11f)
        {
            tSetSmooth = true;
            mLerpPosY = -0.11f;
        }

        if (tSetSmooth)
        {
            mBackSpeed = 4.0f;
        }
    }

    private void DragStartRayProgress(UnityEngine.Vector2 pStartPos)
    {
        Vector3 tScreenPoint = new Vector3(pStartPos.x, pStartPos.y, 0);
        Ray tRay = mMainCamera.ScreenPointToRay(tScreenPoint);

        RaycastHit tHitInfo;
        if (Physics.Raycast(tRay, out tHitInfo))
        {
        }
    }

    /// <summary>
    /// The first building tap stores the first-button key, which also stops the phone-news timer in
    /// PlayUpdate. Store taps open the store in place, and other taps play the camera clip into the
    /// building before switching scenes.
    /// </summary>
    private IEnumerator SwitchEnterNextScene(GameMapBuildingData pData)
    {
        if (!PlayerPrefs.HasKey("isOpenFirstBtnNew".GetHashCode().ToString()))
        {
            PlayerPrefs.SetInt("isOpenFirstBtnNew".GetHashCode().ToString(), 1);
            mData.SaveRecord();
        }

        if (pData.targetSceneId == GameSceneId.Store)
        {
            // OpenSore keeps PlayUpdate and touch idle until CloseStoreEvent sees the store close.
            mPlayStatus = GameMapSceneManager.PlayStatus.OpenSore;
            StartCoroutine(mStoreController.UpdateProductInfosAndEnterStore(true));
            StartCoroutine(CloseStoreEvent());
        }
        else
	        {
            mGameMainController.ShowOrHideAppShelf(false);
            mForParentsButton.gameObject.SetActive(false);
            mTermsOfUseButton.gameObject.SetActive(false);
            mPlayStatus = GameMapSceneManager.PlayStatus.Animationing;
            // Stopping the rig easing and moving the camera back under the scene root lets the
            // camera clip control it without the rig's offsets.
            mIsDragCameraToMove = false;
            mMainCamera.transform.parent = mSceneRootTrans;
            //相机移动
            yield return StartCoroutine(CmaeraMove(pData.targetSceneId, true));
            EnterGameScene(pData.targetSceneId);
	        }
    }

    /// <summary>
    /// Polls each frame until the store is done, then returns to Play.
    /// </summary>
    private IEnumerator CloseStoreEvent()
    {
        while (mStoreController.StoreIsProcessing)
        {
            yield return new WaitForEndOfFrame();
        }
        mPlayStatus = GameMapSceneManager.PlayStatus.Play;
    }

    /// <summary>
    /// Scales mFingerGestureTrans to at least the screen-covering scale from InitFingerGesture,
    /// then moves it by pOffset, clamped so it never shows an edge. For a 1024-wide screen and an
    /// 800-pixel widget, the minimum scale is 1.28, and the allowed x range collapses to 512..512.
    /// </summary>
    private void UpdateFingerGestureTransform(Vector3 pOffset, float pScale)
    {
        Camera tUiCamera = NGUITools.FindCameraForLayer(mFingerGestureTrans.gameObject.layer);
        float tScale = Mathf.Max(pScale, mClampScaleX, mClampScaleY);
        float tLimitWidth = mLimitWidth * tScale;
        float tLimitHeight = mLimitHeight * tScale;

        // The allowed centre range is half the overhang on each side of the screen centre. A
        // widget scaled to 1200 on a 1024 screen may move from 424 to 600.
        Vector3 tClampScaleMinPos = new Vector3(Screen.width / 2 - (tLimitWidth - Screen.width) / 2, Screen.height / 2 - (tLimitHeight - Screen.height) / 2, 0);
        Vector3 tClampScaleMaxPos = new Vector3(Screen.width / 2 + (tLimitWidth - Screen.width) / 2, Screen.height / 2 + (tLimitHeight - Screen.height) / 2, 0);

        Vector3 tCheckPos = tUiCamera.WorldToScreenPoint(mFingerGestureTrans.position) + pOffset;
        tCheckPos.x = Mathf.Clamp(tCheckPos.x, tClampScaleMinPos.x, tClampScaleMaxPos.x);
        tCheckPos.y = Mathf.Clamp(tCheckPos.y, tClampScaleMinPos.y, tClampScaleMaxPos.y);

        mFingerGestureTrans.localScale = Vector3.one * tScale;
        mFingerGestureTrans.position = tUiCamera.ScreenToWorldPoint(tCheckPos);
    }
    #endregion
    #region About UI
    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            // Time is stopped while the application is paused and set back to 1 on resume.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    #endregion

    #region StoreRestoreStr
    private void OnStoreProcessEvent(GameStoreController.EventState pState)
    {
        // A purchase or restore can unlock buildings, so lock colours and the countdown label are
        // refreshed.
        if (pState == GameStoreController.EventState.BuySuccessful || pState == GameStoreController.EventState.Restored)
        {
            UpdateMapBuildingLockStatus();
            mInvitationController.UpdateRemainingTimeLabelStatus();
        }
    }

    public override void UpdateStoreProductItemPriceLabels()
    {
        base.UpdateStoreProductItemPriceLabels();
        // Refreshing prices runs the same unlock refresh as a successful purchase.
        OnStoreProcessEvent(GameStoreController.EventState.BuySuccessful);
    }

    /// <summary>
    /// Clears the grey overlay on Photo, Spa and Dance buildings once each is allowed to be
    /// entered. It needs an object named Cube with a MapRoomGray. Here it only ever clears the
    /// overlay and never greys a building again.
    /// </summary>
    private void UpdateMapBuildingLockStatus()
    {
        MapRoomGray tData = GameObject.Find("Cube").GetComponent<MapRoomGray>();
        bool tAllowEnter = GameData.SharedData.IsSceneAllowEnter(GameSceneId.Photo);
        if (tAllowEnter)
        {
            foreach (GameObject t in tData.PhotoGray)
            {
                // The overlay is material slot 1 on each renderer. Setting it to white with alpha
                // 0 makes it invisible.
                t.GetComponent<Renderer>().materials[1].SetColor("_Color", new Vector4(1, 1, 1, 0));
            }
        }

        tAllowEnter = GameData.SharedData.IsSceneAllowEnter(GameSceneId.Spa);
        if (tAllowEnter)
        {
            foreach (GameObject t in tData.SpaGray)
            {
                t.GetComponent<Renderer>().materials[1].SetColor("_Color", new Vector4(1, 1, 1, 0));
            }
        }

		tAllowEnter = GameData.SharedData.IsSceneAllowEnter(GameSceneId.Dance);
        if (tAllowEnter)
        {
            if (mInvitationCardTime != null)
            {
                // Once Dance opens, its unlock countdown object is no longer shown.
                mInvitationCardTime.SetActive(false);
            }
            foreach (GameObject t in tData.DanceGray)
            {
                t.GetComponent<Renderer>().materials[1].SetColor("_Color", new Vector4(1, 1, 1, 0));
            }
        }
    }

    private void OnRemainingLabelFinished()
    {
        UpdateMapBuildingLockStatus();
    }

    #endregion

    #region FirstGameTutorial

    /// <summary>
    /// Shows the tutorial prefab over a dimmed screen until one of its buttons, or the back key
    /// through HideFirstGameTutorial, clears mFirstGameTutorialIsProcessing. It then restores the
    /// mask and acts on the button that was clicked.
    /// </summary>
    private IEnumerator ShowFirstGameTutorial()
    {
        // A second call while the tutorial is showing returns at once.
        if (mFirstGameTutorialIsProcessing)
        {
            yield break;
        }
        Debug.LogWarning("ShowFirstGameTutorial");
        mFirstGameTutorialIsProcessing = true;

        GameObject tSelectFaceButton = null;
        GameObject tPhoneNewsButton = null;

        GameObject tTutorialObj = TallenorGlobalDefs.AddChild(mGameMainController.ScreenRootTrans.gameObject, firstGameTutorialPrefab);
        GameUISpriteIDButton[] tButtons = tTutorialObj.GetComponentsInChildren<GameUISpriteIDButton>();
        foreach (GameUISpriteIDButton tButton in tButtons)
        {
            if (tButton.buttonId == GameButtonId.Map_Tutorial_SelectRole)
            {
                tSelectFaceButton = tButton.gameObject;
            }
            else if (tButton.buttonId == GameButtonId.Map_Tutorial_PhoneNews)
            {
                tPhoneNewsButton = tButton.gameObject;
                Debug.LogWarning("GameButtonId.Map_Tutorial_PhoneNews");
            }
            tButton.onWidgetClicked += OnTutorialButtonClicked;
            tButton.onWidgetPressed += OnTutorialButtonPressed;

            UIPlaySound tButtonSound = tButton.GetComponent<UIPlaySound>();
            if (tButtonSound != null)
            {
                // Button sounds follow the music setting.
                tButtonSound.enabled = mMainController.MusicIsOn;
            }
        }

        mGameMainController.MainScreenMask.ColliderEnabled = true;
        // The mask's position is saved here and restored after the tutorial.
        Vector3 tSavedScreenMaskPos = mGameMainController.MainScreenMask.transform.localPosition;
        mGameMainController.ScreenFadeMask(new Color(0, 0, 0, 0.5f), 0.3f);
        while (mFirstGameTutorialIsProcessing)
        {
            yield return new WaitForEndOfFrame();
        }
        mGameMainController.ScreenFadeMask(Color.clear, 0.3f);
        mGameMainController.ScreenPopupIsShowing = false;
        mGameMainController.MainScreenMask.ColliderEnabled = false;
        mGameMainController.MainScreenMask.transform.localPosition = tSavedScreenMaskPos;
        Destroy(tTutorialObj);
        tTutorialObj = null;

        // A back-key close leaves mTutorialClickedButtonId unchanged, so the switch acts on the
        // last button stored.
        switch (mTutorialClickedButtonId)
        {
            case GameButtonId.Map_Tutorial_SelectRole:
                mGameMainController.ShowOrHideAppShelf(false);
                EnterGameScene(GameSceneId.PlayerChoose);
                break;
            case GameButtonId.Map_Tutorial_PhoneNews:
                mInvitationController.ShowMessage();
                mInvitationController.ShowInvitationCardOrRemainTime();
                UpdateMapBuildingLockStatus();
                break;
        }
    }

    private void HideFirstGameTutorial()
    {
        mFirstGameTutorialIsProcessing = false;
    }

    private bool mFirstGameTutorialIsProcessing;

    private GameButtonId mTutorialClickedButtonId;

    /// <summary>
    /// Only the two tutorial ids end the tutorial and record which one was used. Other buttons in
    /// the prefab do nothing here.
    /// </summary>
    private void OnTutorialButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton)
    {
        IGameUIButtonIdentifier tButton = (IGameUIButtonIdentifier)pButton;
        Debug.LogWarning("TutorialButton : " + tButton.ButtonId);
        switch (tButton.ButtonId)
        {
            case GameButtonId.Map_Tutorial_SelectRole:
                mFirstGameTutorialIsProcessing = false;
                mTutorialClickedButtonId = tButton.ButtonId;
                break;
            case GameButtonId.Map_Tutorial_PhoneNews:
                mFirstGameTutorialIsProcessing = false;
                mTutorialClickedButtonId = tButton.ButtonId;
                break;
        }
    }

    private void OnTutorialButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pButton, bool pIsDown)
    {
        pButton.Pressed = pIsDown;
    }

    #endregion


    /// <summary>
    /// Waits for the same conditions as SwitchToMapFlow, then loads the common_retaus resource.
    /// mRetausIsProcessing stays set until its finish event.
    /// </summary>
    IEnumerator showRateus()
    {
        if (IsCameraMoving)
        {
            yield break;
        }

		while(GameMainController.SharedController.MainScreenMask.ColliderEnabled || !GameMainController.SharedController.isFlyingPhotos || mData.PoolBandAddFans > 0)
        {
            yield return new WaitForEndOfFrame();
        }
        if (IsCameraMoving)
        {
            yield break;
        }
        // The popup flag is cleared before loading, so it is not offered again even if the
        // resource fails to load.
        mData.canShowRetausPopup = false;
        var retausObj = Instantiate(Resources.Load("common_retaus")) as GameObject;
        if (retausObj != null)
        {
            mGameRetaus = retausObj.GetComponent<GameRetaus>();
            mGameRetaus.onRetausProcessFinished += OnRetausProcessFinished;
            mRetausIsProcessing = true;
        }
    }

    private void OnRetausProcessFinished()
    {
        mRetausIsProcessing = false;
        // When the rate popup ends, the stored enter-scene data is cleared.
        mData.ClearEnterSceneData();
    }

	/// <summary>
	/// Opens the band popup unless it is missing or already busy. It holds the ShowMyBand state
	/// while the popup is up, then returns to Play.
	/// </summary>
	IEnumerator ShowMyBandPopup(bool isPhoto = false)
    {
        if (GameUIPopupMyBandManager.Instance == null)	//phone
        {
            yield break;
        }

        if (GameUIPopupMyBandManager.Instance.Procressing)
        {
            yield break;
        }
		// Stops any looping band button animation while the popup is open.
		mBandChangeScaleLoop = false;
		mPlayStatus = GameMapSceneManager.PlayStatus.ShowMyBand;

        TallenorAdRewardController.SharedController.ActivitiesNumberCount
        (
            "Map",
			new Dictionary<string, string>()
			{
				{"Clicks","Band"}
			}
        );

		yield return StartCoroutine(GameUIPopupMyBandManager.Instance.ShowPopup(isPhoto));
        mPlayStatus = GameMapSceneManager.PlayStatus.Play;
    }
	
	#region Band Photo Play

	/// <summary>
	/// Loads the screenshots from the previous scene and flies each one from its building to the
	/// band button. With no screenshots it only plays the band button animation, except when
	/// arriving from Main.
	/// </summary>
	IEnumerator MyBandPhotoPlay()
	{
		if (GameMainController.SharedController.lastScreenshotPath.Count <= 0)
        {
			if(mGameMainController.PreExitSceneId != GameSceneId.Main)
			{
				Debug.LogWarning("11111");
				StartCoroutine(PlayBandBtnAnimLoop());
			}
            yield break;
        }
		while (!mGameMainController.SceneSwitchTransitionFinished)
        {
            yield return new WaitForEndOfFrame();
        }
		// Photos wait for the Play state, so they do not start during the camera's exit animation.
		while (mPlayStatus != GameMapSceneManager.PlayStatus.Play)
		{
			yield return new WaitForEndOfFrame();
		}
		// This is the controller's own list, not a copy, so clearing it at the end stops the same
		// photos from playing on the next visit.
		List<string> tCurScreenshotPaths = GameMainController.SharedController.lastScreenshotPath;
		GameObject tMyBandPhoto = GameObject.FindWithTag("MyBandPhoto");

        for(int i = 0; i < tCurScreenshotPaths.Count; i ++)
        {
			string tPhotoPath = "file://" + GameMainController.SharedController.lastScreenshotPath[i];
            Texture2D tTexture2D = null;
            using (WWW www = new WWW(tPhotoPath))
            {
                yield return www;

                if (!string.IsNullOrEmpty(www.error))
                {
					// A file that fails to load is skipped, and the others still fly.
					continue;
                }

                tTexture2D = www.texture;
            }
			UITexture tUITexture = AddDynamicChildObject<UITexture>(this.mUiRootTrans.gameObject, mapBandPhotoItem);
            Vector3 tInitPos = bandPhotoInitPos(tPhotoPath, tMyBandPhoto);
            tUITexture.gameObject.transform.position = tInitPos;
            tUITexture.mainTexture = tTexture2D;
			// Each photo is sized to a quarter of the screen in each dimension before
			// BandPhotoManager rescales it.
			tUITexture.width = Screen.width / 4;
			tUITexture.height = Screen.height / 4;

            // Each photo gets its own coroutine, and all of them share the isFlyingPhoto and
            // isSpeedUp flags.
            StartCoroutine(BandPhotoManager(tUITexture.gameObject, tInitPos));
        }

		tCurScreenshotPaths.Clear();
		
	}

	/// <summary>
	/// Converts a viewport point on the UI camera for pGO's layer to world space, with z set to
	/// pGO's depth.
	/// </summary>
	private Vector3 ViewPortToWoldPoint(Vector3 pV3, GameObject pGO)
	{
		Vector3 tVector3 = NGUITools.FindCameraForLayer(pGO.layer).ViewportToWorldPoint(pV3);
		tVector3.z = pGO.transform.position.z;
		return tVector3;
	}
	/// <summary>
	/// Keeps the point's x and y and takes pGO's z.
	/// </summary>
	private Vector3 WoldPointToWoldPoint(Vector3 pV3, GameObject pGO)
	{
		pV3.z = pGO.transform.position.z;
		return pV3;
	}

    /// <summary>
    /// Picks the start position from the first building word found in the lower-cased path, tested
    /// in the order home, spa, makeup, dressup, dance, instruments, photo. A path containing
    /// "dressup" maps to the Map3DDress tag.
    /// </summary>
    private Vector3 bandPhotoInitPos(string pKey, GameObject pGO)
    {
		Vector3 tBuildingPos = Vector3.zero;
		if (pKey.ToLower().Contains("home"))
        {
			tBuildingPos = GameObject.FindWithTag("Map3DHome").transform.position;
        }
        else if (pKey.ToLower().Contains("spa"))
        {
			tBuildingPos = GameObject.FindWithTag("Map3DSPA").transform.position;
        }
        else if (pKey.ToLower().Contains("makeup"))
        {
			tBuildingPos = GameObject.FindWithTag("Map3DMakeup").transform.position;
        }
        else if (pKey.ToLower().Contains("dressup"))
        {
			tBuildingPos = GameObject.FindWithTag("Map3DDress").transform.position;
        }
        else if (pKey.ToLower().Contains("dance"))
        {
			tBuildingPos = GameObject.FindWithTag("Map3DDance").transform.position;
        }
        else if (pKey.ToLower().Contains("instruments"))
        {
			tBuildingPos = GameObject.FindWithTag("Map3DInstruments").transform.position;
        }
        else if (pKey.ToLower().Contains("photo"))
        {
			tBuildingPos = GameObject.FindWithTag("Map3DPhoto").transform.position;
        }
		// With no building match, the start is the bottom-right viewport corner (1, 0) on the UI
		// camera. A "dance" path skips this fallback even when its position is zero.
		if(tBuildingPos == Vector3.zero && !pKey.ToLower().Contains("dance"))
		{
			Vector3 tCornerPos = NGUITools.FindCameraForLayer(pGO.layer).ViewportToWorldPoint(new Vector3(1,0,0));
			tCornerPos.z = pGO.transform.position.z;
			return tCornerPos;
		}
		// The building's world point goes through the main camera into screen space, then through
		// the UI camera back into UI world space.
		Vector3 tPos = Camera.main.WorldToScreenPoint(tBuildingPos);
		tPos = NGUITools.FindCameraForLayer(pGO.layer).ScreenToWorldPoint(tPos);

        return tPos;
    }

	/// <summary>
	/// Animates one photo in three steps: 1 second from its building to screen centre while scaling
	/// from 0.3 to 1, a hold of up to 1 second, and 1 second to the top-left corner (0.05, 0.95)
	/// while shrinking to 0. A skip cuts the hold short and halves the last leg.
	/// </summary>
	IEnumerator BandPhotoManager(GameObject pGo, Vector3 pInitPos)
	{
       
		isFlyingPhoto = true;
		// isFlyingPhotos holds the rate popup, notification and message checks until the photos
		// finish.
		GameMainController.SharedController.isFlyingPhotos = true;
		GameObject tMyBandPhoto = GameObject.FindWithTag("MyBandPhoto");
	    Vector3[] tFirstLegPath = new Vector3[]{
            pInitPos,
			ViewPortToWoldPoint(new Vector3(0.5f, 0.5f, 0), tMyBandPhoto)};
		Vector3[] tSecondLegPath = new Vector3[]{
			ViewPortToWoldPoint(new Vector3(0.5f, 0.5f, 0), tMyBandPhoto),
			ViewPortToWoldPoint(new Vector3(0.05f,0.95f, 0), tMyBandPhoto)};
		pGo.transform.position = pInitPos;
        pGo.transform.localScale = Vector3.one * 0.3f;
        float tTime = 1;
        Hashtable hashtable = new Hashtable();
        hashtable.Add("path", tFirstLegPath);
        hashtable.Add("time", tTime);
        hashtable.Add("easetype", iTween.EaseType.easeOutQuad);
        iTween.MoveTo(pGo, hashtable);

        hashtable = new Hashtable();
        hashtable.Add("scale", Vector3.one);
        hashtable.Add("time", tTime);
        hashtable.Add("easetype", iTween.EaseType.easeOutQuad);
        iTween.ScaleTo(pGo, hashtable);

        // Waits out the first leg, since iTween runs on its own.
        yield return new WaitForSeconds(tTime);
		
		float tWaitTime = 0;
		// The hold ends early when a tap, click or back press sets isSpeedUp.
		while(tWaitTime < 1 && !isSpeedUp)
		{
			tWaitTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		
        tTime = 1;
		if(isSpeedUp)
		{
			tTime /= mAcceleration;
		}
        hashtable = new Hashtable();
        hashtable.Add("path", tSecondLegPath);
        hashtable.Add("time", tTime);
        hashtable.Add("easetype", iTween.EaseType.easeOutQuad);
        iTween.MoveTo(pGo, hashtable);

        hashtable = new Hashtable();
        hashtable.Add("scale", Vector3.zero);
        hashtable.Add("time", tTime);
        hashtable.Add("easetype", iTween.EaseType.easeOutQuad);
        iTween.ScaleTo(pGo, hashtable);

        yield return new WaitForSeconds(tTime);
		// The band button reacts once the photo arrives, then the photo object is destroyed and
		// the flags are cleared.
		StartCoroutine(PlayBandBtnAnimLoop());

        Destroy(pGo);
		GameMainController.SharedController.isFlyingPhotos = false;
		isFlyingPhoto = false;
	}

    /// <summary>
    /// Turns off the character animation player once the scene-switch transition is done, in
    /// addition to the same step in PlayStart.
    /// </summary>
    IEnumerator InitMapScene()
    {
        while (!mGameMainController.SceneSwitchTransitionFinished)
        {
            yield return new WaitForEndOfFrame();
        }
        mCharacterAnimationPlayer.enabled = false;
    }

    /// <summary>
    /// Plays the band button effect and its tween once, without the loop.
    /// </summary>
    private void PlayBandBtnAnim()
    {
        GameObject tBandBtn = GameObject.FindWithTag("mapbandbtn");
        if (tBandBtn == null)
        {
            Debug.LogWarning("can not find GO");
            return;
        }

        GameObject tBandEffect = TallenorGlobalDefs.AddChild(tBandBtn, faceEffect);
        tBandEffect.transform.localPosition = Vector3.zero;
        // The effect is scaled to 200 on x and y and 0 on z.
        tBandEffect.transform.localScale = new Vector3(200, 200, 0);

        if (!TallenorGlobalDefs.Settings_MusicIsOn)
        {
            AudioSource tAudioSource = tBandEffect.GetComponentInChildren<AudioSource>();
            tAudioSource.enabled = false;
        }

        UIPlayTween tUIPlayTween = tBandBtn.GetComponentInChildren<UIPlayTween>();
        tUIPlayTween.resetOnPlay = true;
        tUIPlayTween.Play(true);
    }

	/// <summary>
	/// Adds the effect to the band button, then either plays its tween once or, while
	/// mBandChangeScaleLoop is set, replays it each time one duration has passed. PlayEnd,
	/// ShowMyBandPopup and CheckPhoneMessage clear the flag.
	/// </summary>
	private IEnumerator PlayBandBtnAnimLoop()
	{
        GameObject tBandBtn = GameObject.FindWithTag("mapbandbtn");
        if (tBandBtn == null)
        {
            Debug.LogWarning("can not find GO");
			yield break;
        }

        // Waits one frame so callers that set mBandChangeScaleLoop after starting this coroutine
        // see their value used.
        yield return new WaitForEndOfFrame();
			Debug.LogWarning(" pp " + mBandChangeScaleLoop);
        GameObject tBandEffect = TallenorGlobalDefs.AddChild(tBandBtn, faceEffect);
        tBandEffect.transform.localPosition = Vector3.zero;
        tBandEffect.transform.localScale = new Vector3(200, 200, 0);
        if (!TallenorGlobalDefs.Settings_MusicIsOn)
        {
            AudioSource tAudioSource = tBandEffect.GetComponentInChildren<AudioSource>();
            tAudioSource.enabled = false;
        }

        UIPlayTween tUIPlayTween = tBandBtn.GetComponentInChildren<UIPlayTween>();
        tUIPlayTween.resetOnPlay = true;

		if(!mBandChangeScaleLoop)
		{
        	tUIPlayTween.Play(true);
			yield break;
		}
        TweenScale tweenScale = tBandBtn.GetComponent<TweenScale>();
		// The replay period is the button's TweenScale duration, or 1 second when it has none.
		// With a 0.5-second tween, the tween restarts about every 0.5 seconds.
		float tDuration = tweenScale == null ? 1.0f : tweenScale.duration;
		float tNextPlayTime = 0;
		while(mBandChangeScaleLoop)
		{
			if(tNextPlayTime < Time.time)
			{
				tUIPlayTween.Play(true);
				tNextPlayTime = Time.time + tDuration;
			}
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Set while any band photo is flying. Taps, button clicks and the back key then only speed it
	/// up.
	/// </summary>
	bool isFlyingPhoto = false;
	bool isSpeedUp = false;
	bool mBandChangeScaleLoop = false;
	#endregion
}
