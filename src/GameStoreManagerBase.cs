/// <summary>
/// Game store manager base.
/// </summary>

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TallenorCommon.GlobalCommon;
using TallenorPlay;
using DG.Tweening;


/// <summary>
/// Base for one store popup, which lives for a single session. Start builds the UI, lets subclasses
/// set up buttons and products, and plays the appear transition. The instance then waits for the
/// disappear transition, reports its final state through onStoreEvent, and destroys its own
/// GameObject.
/// </summary>
public abstract class GameStoreManagerBase : MonoBehaviour {
    public delegate void OnStoreEvent(GameStoreController.EventState pState);
    public event Action<string> onStoreProductButtonClickEvent;
    public event Action<GameStoreController.EventState> onStoreProcessButtonClickEvent;
    /// <summary>
    /// The controller subscribes to this. It is raised after each purchase or restore and once
    /// more, with mEventState, when the popup has fully closed.
    /// </summary>
    public OnStoreEvent onStoreEvent;

    public string uiStoreUIAtlasResourceName;
    public GameObject uiStoreObjectPrefab;
    public GameObject storeProductPurchaseObjectPrefab;

    /// <summary>
    /// Input gate: click and press handlers act only in StorePlay. StorePreview and StoreRestore
    /// block input while a purchase or restore runs.
    /// </summary>
    protected PlayStatus mPlayStatus;
    protected GameMainController mMainController;


    protected enum PlayStatus {
        None,
        StorePlay,
        StorePreview,
        StoreRestore
    }

    protected UIAtlas mStoreUIAtlas;
    protected GameObject mStoreObject;
    /// <summary>
    /// True from the start of ShowStore until the disappear transition completes. Both the
    /// controller and ProcessBackEvent read it.
    /// </summary>
    private bool mStoreIsProcessing;
    protected TallenorUITransitionPlayer mStoreTransition;
    protected List<GameUIStoreProductSpriteButton> mProductButtons;
    /// <summary>
    /// The state reported when the popup closes. Close, back and StartDisappear set it to Closed;
    /// purchase results overwrite it.
    /// </summary>
    protected GameStoreController.EventState mEventState;
    protected GameStoreProductPurchase mGameStoreProductPurchase;
    protected TallenorStoreProductItemData mCurProductItemData;

    //--------------------------------------------------------------------
    // Mono functions
    //--------------------------------------------------------------------
    
	// Use this for initialization
	private void Start() {
        mMainController = GameMainController.SharedController;
        mStoreIsProcessing = false;
        mEventState = GameStoreController.EventState.None;
		StartCoroutine(ShowStore());
	}
	
	// Update is called once per frame
	private void Update() {
    }
    
    /// <summary>
    /// The mini store process.
    /// </summary>
    private IEnumerator ShowStore() {
        // Defers building the UI to the end of the first frame.
        yield return new WaitForEndOfFrame();

        if (mStoreIsProcessing) {
            yield break;
        }
        mStoreIsProcessing = true;

        // Create Store
        if (mStoreObject != null) {
            Destroy(mStoreObject);
        }

        // The atlas is loaded before the UI prefab is added to the screen root.
        mStoreUIAtlas = TallenorPlatformSpecialSettings.LoadResourceMatchDevice<UIAtlas>(uiStoreUIAtlasResourceName);

        mStoreObject = TallenorGlobalDefs.AddChild(mMainController.ScreenRootTrans.gameObject, uiStoreObjectPrefab);
        mStoreTransition = mStoreObject.GetComponent<TallenorUITransitionPlayer>();
        // Status becomes StorePlay only after the appear transition finishes, so clicks made
        // during the animation are ignored.
        mStoreTransition.onUIAppeared += OnPreviewPopupAppeared;
        mStoreTransition.onUIDisappeared += OnPreviewPopupDisappeared;

        // Subclasses extend both steps. Buttons must exist and be wired before the popup appears.
        InitUI();
        InitStoreProductItems();

        mStoreTransition.Appear();
        
        // OnPreviewPopupDisappeared ends this loop once any Disappear call has finished its
        // transition.
        while (mStoreIsProcessing) {
            yield return new WaitForEndOfFrame();
        }
        mStoreTransition.onUIAppeared -= OnPreviewPopupAppeared;
        mStoreTransition.onUIDisappeared -= OnPreviewPopupDisappeared;
        
        // Must run before the UI object is destroyed, because it finds the buttons among that
        // object's children.
        CleanUI();
        Destroy(mStoreObject);
        
        if (onStoreEvent != null) {
            // After a mini-store purchase, BuySuccessful has already been sent, and StartDisappear
            // then sets Closed, so this final report is Closed.
            onStoreEvent(mEventState);
        }
        
        mPlayStatus = PlayStatus.None;
        Destroy(gameObject);
    }

    protected virtual void InitUI() {
        GameUISpriteIDButton[] tAllButtonItems = mStoreObject.GetComponentsInChildren<GameUISpriteIDButton>();
        foreach (GameUISpriteIDButton btnItem in tAllButtonItems) {
            // Every id button gets the same two handlers. CleanUI removes exactly these handlers
            // again.
            btnItem.onWidgetClicked += OnPreviewPopupButtonClicked;
            btnItem.onWidgetPressed += OnPreviewPopupButtonPressed;
            UIPlaySound tButtonSound = btnItem.GetComponent<UIPlaySound>();
            if (tButtonSound != null) {
                // Button sounds follow the music setting as it was when the popup was built.
                tButtonSound.enabled = mMainController.MusicIsOn;
            }
        }
    }

    protected virtual void CleanUI () {
        GameUISpriteIDButton[] tAllButtonItems = mStoreObject.GetComponentsInChildren<GameUISpriteIDButton>();
        foreach (GameUISpriteIDButton btnItem in tAllButtonItems) {
            btnItem.onWidgetClicked -= OnPreviewPopupButtonClicked;
            btnItem.onWidgetPressed -= OnPreviewPopupButtonPressed;
        }
    }
    
    protected virtual void InitStoreProductItems() {
        // Subclasses must call this before UpdateProductButtonData, which appends to the list.
        mProductButtons = new List<GameUIStoreProductSpriteButton>();
    }

    /// <summary>
    /// Raises the preview popup appeared event.
    /// </summary>
    /// <param name="pPanel">P panel.</param>
    private void OnPreviewPopupAppeared(TallenorUITransitionPlayer pPanel) {
        mPlayStatus = PlayStatus.StorePlay;
    }
    
    /// <summary>
    /// Raises the preview popup disappeared event.
    /// </summary>
    /// <param name="pPanel">P panel.</param>
    private void OnPreviewPopupDisappeared(TallenorUITransitionPlayer pPanel) {
        mStoreIsProcessing = false;
    }
    
    /// <summary>
    /// Raises the preview popup button clicked event.
    /// </summary>
    /// <param name="pItem">P item.</param>
    private void OnPreviewPopupButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pItem) {
        if (mPlayStatus != PlayStatus.StorePlay) {
            return;
        }
        
        // Only buttons that carry a button id are dispatched. Other widgets are ignored.
        if (pItem is IGameUIButtonIdentifier) {
            // This item should be a button with button id.
            ProcessButtonClick((IGameUIButtonIdentifier)pItem);
        }
    }
    
    /// <summary>
    /// Raises the preview popup button pressed event.
    /// </summary>
    /// <param name="pItem">P item.</param>
    private void OnPreviewPopupButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pItem, bool pIsDown) {
        if (mPlayStatus != PlayStatus.StorePlay) {
            return;
        }
        
        pItem.Pressed = pIsDown;
    }
    
    /// <summary>
    /// Process the button click.
    /// </summary>
    /// <returns><c>true</c>, if button click was processed, <c>false</c> otherwise.</returns>
    /// <param name="pButton">Button.</param>
    protected virtual bool ProcessButtonClick(IGameUIButtonIdentifier pButton) {
        GameButtonId tBtnId = pButton.ButtonId;
        // Subclasses call this for ids they do not handle, so the process-button event is raised
        // only for ids handled here.
        bool rResult = true;
        switch (tBtnId) {
            case GameButtonId.Store_Close:
                string tItemName = "Close";
				PSDKStoreNameClicks(tItemName);
                mEventState = GameStoreController.EventState.Closed;
                mStoreTransition.Disappear();
                break;
            default:
                rResult = false;
                break;
        }
        if (rResult && onStoreProcessButtonClickEvent != null) {
            // Reports the current mEventState, which is Closed for the close button.
            onStoreProcessButtonClickEvent(mEventState);
        }
        
        return rResult;
    }
    
    /// <summary>
    /// Raises the store product button clicked event.
    /// </summary>
    /// <param name="pButton">P button.</param>
    protected void OnStoreProductButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton) {
        if (mPlayStatus != PlayStatus.StorePlay) {
            return;
        }
        
        // The cast holds because this handler is attached only in UpdateProductButtonData, to
        // product buttons.
        GameUIStoreProductSpriteButton tButtonItem = (GameUIStoreProductSpriteButton)pButton;
        
        if (onStoreProductButtonClickEvent != null) {
            // Listeners get the button's GameObject name in lower case, not the product id.
            onStoreProductButtonClickEvent(pButton.gameObject.name.ToLower());
        }
        
        PSDKStoreNameClicks(tButtonItem.storeProductId.ToString());
        
        // Check has purchased
        if (tButtonItem.StoreProductData.IsContentsObtained) {
            // Store Product has been unlocked
            if (GamePluginManager.ShareManager.StoreKitShouldShowPrompt) {
                StartCoroutine(GamePluginManager.ShareManager.AlertViewShow(Localization.Get("txt_prompt_title_info"), Localization.Get("txt_prompt_info_store_unlocked"),
                	Localization.Get("txt_prompt_button_ok"), null, delegate(bool pResult) {
                    OnStoreProductHasUnlocked();
                }));
            } else {
                OnStoreProductHasUnlocked();
            }
            return;
        }
        
        // Purchase the product
        if (mGameStoreProductPurchase != null) {
            return;
        }
        if (mCurProductItemData != null) {
            return;
        }
        
        GameObject tPurchaseObject = Instantiate(storeProductPurchaseObjectPrefab) as GameObject;
        if (tPurchaseObject != null) {
            mGameStoreProductPurchase = tPurchaseObject.GetComponent<GameStoreProductPurchase>();
            mGameStoreProductPurchase.onProcessFinished += OnStoreProductProcessFinished;
            mCurProductItemData = tButtonItem.StoreProductData;
            // StorePreview blocks all store input until OnStoreProductProcessFinished sets
            // StorePlay again.
            mPlayStatus = PlayStatus.StorePreview;
            StartCoroutine(mGameStoreProductPurchase.ProcessPreviewPurchase(tButtonItem.StoreProductData));
        }
    }
    
    /// <summary>
    /// raises the preview popup button pressed event.
    /// </summary>
    /// <param name="pItem">P item.</param>
    protected void OnStoreProductButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pButton, bool pIsDown) {
        if (mPlayStatus != PlayStatus.StorePlay) {
            return;
        }
        
        pButton.Pressed = pIsDown;
    }
    
    /// <summary>
    /// Raises the store product process finished event.
    /// </summary>
    protected virtual void OnStoreProductProcessFinished() {
        if (mCurProductItemData != null) {
            // Deriving the result: with product data, the result is BuySuccessful if the contents
            // are now obtained and BuyFailed otherwise. Without data, a restore gives Restored;
            // anything else gives None.
            mEventState = mCurProductItemData.IsContentsObtained ? GameStoreController.EventState.BuySuccessful : GameStoreController.EventState.BuyFailed;
        }
        else if (mPlayStatus == PlayStatus.StoreRestore) {
            mEventState = GameStoreController.EventState.Restored;
        }
        else {
            mEventState = GameStoreController.EventState.None;
        }
        
        // Clearing both references re-enables new purchases and restores.
        mGameStoreProductPurchase = null;
        mCurProductItemData = null;
        
        // Clean released asset
        GameMainController.SharedController.RequestCleanAssets();

        // Replaying
        mPlayStatus = PlayStatus.StorePlay;
        ProductProcessEvent(mEventState);
    }
    
    protected void ProductProcessEvent(GameStoreController.EventState pState) {
        // The labels are refreshed before listeners are notified, so they already show the new
        // ownership when the event arrives.
        UpdateStoreProductItemPriceLabels();
        if (onStoreEvent != null) {
            onStoreEvent(pState);
        }
    }
    
    protected virtual void OnStoreProductHasUnlocked() {
        UpdateStoreProductItemPriceLabels();
        mPlayStatus = PlayStatus.StorePlay;
    }
    
    //-----------------------------------------------------------------
    // Public data variables
    //-----------------------------------------------------------------

    /// <summary>
    /// Gets a value indicating whether the store is processing.
    /// </summary>
    /// <value><c>true</c> if the store is processing; otherwise, <c>false</c>.</value>
    public bool StoreIsProcessing {
        get {
            return mStoreIsProcessing;
        }
    }

    /// <summary>
    /// Processes the back event.
    /// </summary>
    public void ProcessBackEvent() {
        // Acts only while the popup is still open. After the transition ends, the back event is
        // ignored here.
        if (mStoreIsProcessing) {
			mEventState = GameStoreController.EventState.Closed;
            mStoreTransition.Disappear();
        }
    }

    public void UpdateStoreProductItemPriceLabels () {
        if (mProductButtons == null) {
            return;
        }
        foreach (GameUIStoreProductSpriteButton item in mProductButtons) {
            item.UpdatePriceLabel ();
        }
    }
    
    public void StartDisappear() {
        // Closes unconditionally, overwriting any earlier purchase result with Closed.
        mEventState = GameStoreController.EventState.Closed;
        mStoreTransition.Disappear();
    }
    
    protected void UpdateProductButtonData(GameUIStoreProductSpriteButton button) {
        // Bind data to store product item button
        List<TallenorStoreProductItemData> tStoreProductDatas = GameData.SharedData.StoreProductDatas;
        GameStoreProductId tProductId = button.storeProductId;
        
        string tBundleIdentifier = GamePluginManager.ShareManager.StoreProductBundleIdentifier(tProductId);
        TallenorStoreProductItemData tStoreProductData = null;
        // Looks up the first product data whose bundle id matches the store kit identifier for
        // this button's product.
        foreach (TallenorStoreProductItemData item in tStoreProductDatas) {
            if (tBundleIdentifier == item.BundleId) {
                tStoreProductData = item;
                break;
            }
        }
        if (tStoreProductData == null) {
            // Find store product data failed
            Debug.LogError("Find StoreProduct Failed : " + tProductId.ToString());
            // An unmatched button gets no data, no handlers and no place in mProductButtons, so it
            // stays inert and its price label is never updated.
            return;
        }
        
        button.StoreProductData = tStoreProductData;
        button.onWidgetClicked += OnStoreProductButtonClicked;
        button.onWidgetPressed += OnStoreProductButtonPressed;
        UIPlaySound tButtonSound = button.GetComponent<UIPlaySound>();
        if (tButtonSound != null) {
            tButtonSound.enabled = mMainController.MusicIsOn;
        }
        
        mProductButtons.Add(button);
    }
    
    /// <summary>
    /// PSDKs the store name clicks.
    /// </summary>
    /// <param name="pItemName">P item name.</param>
    protected void PSDKStoreNameClicks(string pItemName) {
        string tSceneName = GameMainController.SharedController.CurSceneName;
        string tEventName = "MainStore";
        // The event name depends on the controller's active manager, not on this instance. A mini
        // store in scene "Map" logs "Map_MiniStore"; otherwise "MainStore" is used.
        GameStoreManagerBase tStoreManager = GameStoreController.SharedController.StoreManager;
        if (tStoreManager is GameMiniStoreManager) {
            tEventName = tSceneName + "_MiniStore";
        }
        
        // Nothing is sent when the current scene name is null or empty.
        if (!string.IsNullOrEmpty(tSceneName)) {
            Dictionary<string, string> tPSDKItemDic =  new Dictionary<string, string> {{"Clicks",pItemName}};
            TallenorAdRewardController.SharedController.ActivitiesNumberCount(tEventName, tPSDKItemDic);
        } 
    }
}
