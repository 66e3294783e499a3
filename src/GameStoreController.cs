/// <summary>
/// Game store controller.
/// </summary>

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// A persistent singleton that runs one store session at a time. The public coroutines first pass
/// the stock limit check, then instantiate a mini or normal store prefab and wait for it to close.
/// Throughout, the controller forwards the events reported by the active store manager.
/// </summary>
public class GameStoreController : MonoBehaviour {

    public enum EventState {
        None,
        Closed,
        EnterStore,
        BuySuccessful,
        BuyFailed,
        Restored
    }

    public delegate void OnStoreEvent(EventState pState);
    /// <summary>
    /// Receives every state the active manager reports, after OnStoreProcessEvent has applied its
    /// own handling.
    /// </summary>
    public OnStoreEvent onStoreEvent;
    /// <summary>
    /// These listeners are copied onto the manager when its session starts. Listeners added to the
    /// controller later do not reach the store that is already open.
    /// </summary>
    public event Action<string> onStoreProductButtonClickEvent;
    public event Action<EventState> onStoreProcressButtonClickEvent;


    //-----------------------------------------------------------------
    // Public data variables
    //-----------------------------------------------------------------
    public string miniStoreObjectPrefabName = "common_mini_store";
    public string normalStoreObjectPrefabName = "common_normal_store";

    /// <summary>
    /// Gets the controller singleton.
    /// </summary>
    /// <value>The controller singleton.</value>
    public static GameStoreController SharedController {
        get {
            return mSharedController;
        }
    }
    
    /// <summary>
    /// Gets a value indicating whether the product info is updating.
    /// </summary>
    /// <value><c>true</c> if the product info is updating; otherwise, <c>false</c>.</value>
    public bool StoreProductInfoIsUpdating {
        get {
            return mIsUpdatingStoreProductInfo;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the store is processing.
    /// </summary>
    /// <value><c>true</c> if the store is processing; otherwise, <c>false</c>.</value>
    public bool StoreIsProcessing {
        get {
            // Tracks the outer coroutines for their whole run, including time spent waiting for an
            // earlier store and for the limit check. This differs from the private
            // mStoreIsProcessing.
            return mMiniStoreIsProcessing || mNormalStoreIsProcessing;
        }
    }
    
    /// <summary>
    /// Gets the store manager.
    /// </summary>
    /// <value>The store manager.</value>
    public GameStoreManagerBase StoreManager {
        get {
            return mStoreManager;
        }
    }

    //-----------------------------------------------------------------
    // Private static data
    //-----------------------------------------------------------------

    private static GameStoreController mSharedController = null;

    //-----------------------------------------------------------------
    // Private data variables
    //-----------------------------------------------------------------
    private GameMainController mMainController;
    private bool mMiniStoreIsProcessing;
    private bool mNormalStoreIsProcessing;
    private GameStoreManagerBase mStoreManager;
    /// <summary>
    /// Set once a session passes the limit check, and cleared when the store closes or switches to
    /// the normal store. Clearing it is what lets ShowStore move on to cleanup.
    /// </summary>
    private bool mStoreIsProcessing;
    private bool mIsUpdatingStoreProductInfo;
    /// <summary>
    /// Keeps the popup-check flag of the current session, so that an EnterStore switch opens the
    /// normal store with the same setting.
    /// </summary>
    private bool mShouldCheckScenePopup;

    //--------------------------------------------------------------------
    // Mono functions
    //--------------------------------------------------------------------

    private void Awake() {
        // A second instance removes only its own component, so the first instance stays the shared
        // one across scene loads.
        if (mSharedController != null) {
            Destroy(this);
            return;
        }
        
        DontDestroyOnLoad(this);
        mSharedController = this;
    }

	// Use this for initialization
	private void Start() {
        mIsUpdatingStoreProductInfo = false;
        mMainController = GameMainController.SharedController;
	}
	
	// Update is called once per frame
	private void Update() {
	}

    /// <summary>
    /// Send this instance a MiniStoreProductId to update product infos and show the mini store.
    /// </summary>
    /// <param name="pProductId">Product ID.</param>
    public IEnumerator UpdateProductInfosAndShowMiniStore(GameStoreProductId pProductId, bool pCheckScenePopup = true) {
        mMiniStoreIsProcessing = true;
        // The caller's coroutine resumes only after the whole mini-store session, cleanup
        // included, has ended.
        yield return StartCoroutine (ShowStore(false, pProductId, pCheckScenePopup));
        mMiniStoreIsProcessing = false;
    }

    /// <summary>
    /// Updates the product infos and enter the store.
    /// </summary>
    public IEnumerator UpdateProductInfosAndEnterStore(bool pCheckScenePopup = true) {
        mNormalStoreIsProcessing = true;
        // A normal store ignores the product id; Unlock_All only fills the parameter.
        yield return StartCoroutine (ShowStore(true, GameStoreProductId.Unlock_All, pCheckScenePopup));
        mNormalStoreIsProcessing = false;
    }

    /// <summary>
    /// Updates the store product item price labels.
    /// </summary>
    public void UpdateStoreProductItemPriceLabels() {
        if (mStoreManager != null) {
            mStoreManager.UpdateStoreProductItemPriceLabels();
        }
    }

    public void StartDisappearStore() {
        if (mStoreManager != null) {
            mStoreManager.StartDisappear();
        }
    }

    /// <summary>
    /// Processes the back event.
    /// </summary>
    /// <returns><c>true</c>, if back event was processed, <c>false</c> otherwise.</returns>
    public bool ProcessBackEvent() {
        // Returns true to swallow the back event while the limit check runs or while a store is
        // open. The manager gets the event only while its own transition has not yet finished
        // disappearing.
        if (mIsUpdatingStoreProductInfo) {
            return true;
        }
        if (mStoreIsProcessing) {
            if ((mStoreManager != null) &&
                mStoreManager.StoreIsProcessing) {
                mStoreManager.ProcessBackEvent();
            }
            return true;
        }
        return false;
    }

    //--------------------------------------------------------------------
    // Private
    //--------------------------------------------------------------------
    
    /// <summary>
    /// Raises the store process event event.
    /// </summary>
    /// <param name="pState">P state.</param>
    private void OnStoreProcessEvent(EventState pState) {
        switch (pState) {
            case EventState.EnterStore:
                // Starts the normal-store session and clears the current session's flag so the
                // current store can finish cleaning up. The new ShowStore waits until
                // mStoreManager is set back to null before it proceeds.
                StartCoroutine(UpdateProductInfosAndEnterStore(mShouldCheckScenePopup));
                mStoreIsProcessing = false;
                break;
            case EventState.BuySuccessful:
                // A successful purchase in the mini store closes it. In the normal store, the
                // store stays open.
                if (mMiniStoreIsProcessing) {
                    StartDisappearStore();
                }
                break;
            case EventState.Closed:
                // Lets ShowStore leave its first wait loop. It then waits for the manager's own
                // flag before destroying the store.
                mStoreIsProcessing = false;
                break;
            case EventState.BuyFailed:
                break;
            default:
                break;
        }
        
        if (onStoreEvent != null) {
            onStoreEvent(pState);
        }
    }

    /// <summary>
    /// The mini store process.
    /// </summary>
    private IEnumerator ShowStore(bool pNormalStore, GameStoreProductId pProductId, bool pCheckScenePopup) {
        mShouldCheckScenePopup = pCheckScenePopup;
        // Only one store manager can exist at a time, so a new request waits until the previous
        // session has nulled mStoreManager.
        while (mStoreManager != null) {
            yield return new WaitForEndOfFrame();
        }

        mIsUpdatingStoreProductInfo = true;
        // Check the goods by local data
        bool canEntered = false;
        // The callback only ever sets canEntered to true. If the check fails, nothing is shown and
        // the coroutine ends.
        yield return StartCoroutine (GameGlobalDefs.CheckStoreLimit(delegate(bool pResult) {
            if (pResult) {
                canEntered = true;
            }
        }));
        mIsUpdatingStoreProductInfo = false;

        if (canEntered) {
            // Drops the request if another session became active while this one was checking.
            if (mStoreIsProcessing) {
                yield break;
            }
            mStoreIsProcessing = true;

            if (pCheckScenePopup) {
                // Waits until other screen popups are gone before masking the screen. The mask is
                // removed at the end only when this flag was set.
                while (mMainController.ScreenPopupIsShowing) {
                    yield return new WaitForEndOfFrame();
                }
                mMainController.ShowScreenMask(true);
            }

            GameObject storeManagerObject = null;
            if (pNormalStore) {
                // The manager's own Start builds and shows the UI. The fields set here are
                // assigned during the same call, before that Start runs.
                storeManagerObject = Instantiate(Resources.Load(normalStoreObjectPrefabName)) as GameObject;
                if (storeManagerObject != null) {
                    GameNormalStoreManager normalStoreManager = storeManagerObject.GetComponent<GameNormalStoreManager>();
                    normalStoreManager.onStoreEvent += OnStoreProcessEvent;
                    mStoreManager = normalStoreManager;
                }
            }
            else {
                storeManagerObject = Instantiate(Resources.Load(miniStoreObjectPrefabName)) as GameObject;
                if (storeManagerObject != null) {
                    GameMiniStoreManager miniStoreManager = storeManagerObject.GetComponent<GameMiniStoreManager>();
                    miniStoreManager.SingleStoreProductId = pProductId;
                    miniStoreManager.onStoreEvent += OnStoreProcessEvent;
                    mStoreManager = miniStoreManager;
                }
            }
            if (onStoreProductButtonClickEvent != null) {
                // Adds the controller's current listener list as one delegate. The matching
                // removal after the session takes out that same list.
                mStoreManager.onStoreProductButtonClickEvent += onStoreProductButtonClickEvent;
            }
            if (onStoreProcressButtonClickEvent != null) {
                mStoreManager.onStoreProcessButtonClickEvent += onStoreProcressButtonClickEvent;
            }

            // Must run after mStoreManager is assigned, because the name is empty when no manager
            // exists. The same name later ends the timer this call starts.
            string tStorePopupEventName = GetStorePopupEveneName();
            PSDKStorePopupDurationTime(tStorePopupEventName, true);

            // The first loop ends when a Closed or EnterStore event clears the flag. The second
            // waits for the manager's disappear transition to report completion.
            while (mStoreIsProcessing) {
                yield return new WaitForEndOfFrame();
            }
            while ((mStoreManager != null) && mStoreManager.StoreIsProcessing) {
                yield return new WaitForEndOfFrame();
            }
            
            PSDKStorePopupDurationTime(tStorePopupEventName, false);

            Destroy(storeManagerObject);
            if (pCheckScenePopup) {
                mMainController.ShowScreenMask(false);
            }
            if (onStoreProductButtonClickEvent != null) {
                mStoreManager.onStoreProductButtonClickEvent -= onStoreProductButtonClickEvent;
            }
            if (onStoreProcressButtonClickEvent != null) {
                mStoreManager.onStoreProcessButtonClickEvent -= onStoreProcressButtonClickEvent;
            }
            // Nulling the manager releases any ShowStore that is waiting at the start for this
            // session to end.
            mStoreManager = null;
            mStoreIsProcessing = false;
        }
    }

    private void PSDKGotToStore() {
        string tSource;
        // The analytics source is the scene's display name from GameData plus a prefab name. The
        // Map scene appends the normal-store prefab name; every other scene appends the mini-store
        // one. Scenes missing from the map send nothing.
        GameSceneId tMiniStoreEnteredScene = mMainController.CurSceneId;
        if (GameData.SharedData.mSceneName.ContainsKey(tMiniStoreEnteredScene)) {
            tSource = GameData.SharedData.mSceneName[tMiniStoreEnteredScene];
            
            if (tMiniStoreEnteredScene == GameSceneId.Map) {
                tSource += normalStoreObjectPrefabName;
            }
            else {
                tSource += miniStoreObjectPrefabName;
            }
            Dictionary<string, string> tGotToStoreSourceDic = new Dictionary<string, string> {{"Source",tSource}};
            TallenorAdRewardController.SharedController.ActivitiesNumberCount("Got_to_Store", tGotToStoreSourceDic); 
        }
    }

    /// <summary>
    /// PSDKs the store popup duration time.
    /// </summary>
    /// <param name="pEvnetName">P evnet name.</param>
    private void PSDKStorePopupDurationTime(string pEvnetName, bool isTimeStart) {
        // Skipped when no name could be built, which happens when no manager existed at the time.
        if (string.IsNullOrEmpty(pEvnetName)) {
            return;
        }

        if (isTimeStart) {
            TallenorAdRewardController.SharedController.ActivitiesTimeCountNotWithPara(pEvnetName);
        }
        else {
            TallenorAdRewardController.SharedController.EndActivitiesTimeCountNotWithPara(pEvnetName);   
        }
    }

    private string GetStorePopupEveneName() {
        // A mini store in a scene named "Map" gives "Map_MiniStore_duration_unlocked". Any other
        // manager gives "MainStore_duration_unlocked".
        string tEventName = "_duration_unlocked";
        string tSceneName = GameMainController.SharedController.CurSceneName;
        if (mStoreManager != null) {
            if (mStoreManager is GameMiniStoreManager) {
                tEventName = tSceneName + "_MiniStore" + tEventName;
            }
            else {
                tEventName = "MainStore" + tEventName;
            }
            return tEventName;
        }
        return string.Empty;
    }
}
