/*
 * Shows a blocking lock overlay for a locked scene and waits until the player leaves, buys an
 * unlock or a countdown runs out. It then reports the deciding button through
 * onSceneLockMaskProcessFinished and destroys itself. Start launches ShowLockMask, which waits for
 * other popups, builds the overlay from the prefab and hooks up its buttons. The shared state is
 * mSceneLockMaskIsProcessing: button clicks, the back event, a successful store purchase and the
 * countdown each set mClickedButtonId and clear it, which ends ShowLockMask's wait loop. The store
 * flows hide the overlay while the store or purchase runs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TallenorCommon.GlobalCommon;

public class GameSceneLockMask : MonoBehaviour
{
	/// <summary>
	/// Receives the id that ended the lock: Common_Map for map, back or timeout, or
	/// Store_Mini_BuySucceed after a purchase.
	/// </summary>
	public delegate void OnSceneLockMaskProcessFinished(GameButtonId pButtonId);
	public OnSceneLockMaskProcessFinished onSceneLockMaskProcessFinished;

	public GameObject lockMaskObjectPrefab;

	/// <summary>
	/// True from when the overlay is built until an exit path clears it; the click and press
	/// handlers ignore input while it is false.
	/// </summary>
	private bool mSceneLockMaskIsProcessing;
	public bool SceneLockMaskIsProcessing {
		get { return mSceneLockMaskIsProcessing; }
	}

	private GameMainController mMainController;
	private GameButtonId mClickedButtonId;
	private GameObject mLockMasktObj;

    private bool mShowLockMaskAgain = true;

	private GameStoreController mStoreController;
	private bool mIsProcessingStore = false;

    /// <summary>
    /// ShowLockFirst waits for an unlock click before opening the store, while ShowMiniStoreFirst
    /// opens the mini store as soon as the overlay is up.
    /// </summary>
    public GameSceneLockMaskType mSelfLockMaskType = GameSceneLockMaskType.ShowLockFirst;

	void Start()
	{
		mMainController = GameMainController.SharedController;
		mStoreController = GameStoreController.SharedController;
		mClickedButtonId = GameButtonId.None;
		mSceneLockMaskIsProcessing = false;
		
		StartCoroutine(ShowLockMask());
	}

	private IEnumerator ShowLockMask()
	{
		yield return new WaitForEndOfFrame();

		// Holds back while another popup owns the shared ScreenPopupIsShowing flag, then claims it
		// so that later popups wait; the flag is released only during teardown.
		while (mMainController.ScreenPopupIsShowing)
		{
			yield return new WaitForEndOfFrame();
		}
        
		mMainController.ScreenPopupIsShowing = true;
		mSceneLockMaskIsProcessing = true;

        if (mLockMasktObj != null)
        { 
            Destroy(mLockMasktObj); 
        }

		mLockMasktObj = TallenorCommon.GlobalCommon.TallenorGlobalDefs.AddChild(mMainController.ScreenRootTrans.gameObject, lockMaskObjectPrefab);

		GameUISpriteIDButton reaminingTimeIDButton = null;

		// Every overlay button gets both handlers and has its click sound follow the music
		// setting; the SceneLock_LeftTime button is also kept for the countdown.
		GameUISpriteIDButton[] buttons = mLockMasktObj.GetComponentsInChildren<GameUISpriteIDButton>();
		foreach (GameUISpriteIDButton button in buttons)
		{
			if (button.buttonId == GameButtonId.SceneLock_LeftTime)
			{
				reaminingTimeIDButton = button;
			}

			button.onWidgetClicked += OnSpriteButtonClicked;
			button.onWidgetPressed += OnSpriteButtonPressed;

			UIPlaySound buttonSound = button.GetComponent<UIPlaySound>();
			if (buttonSound != null)
			{
				buttonSound.enabled = mMainController.MusicIsOn;
			}
		}

		// The countdown shows only when isUseFirstInvitation is set and the owner scene is Dance;
		// in every other case the time button is hidden.
		if (!GameData.SharedData.isUseFirstInvitation && reaminingTimeIDButton != null)
		{
			reaminingTimeIDButton.gameObject.SetActive(false);
		}
		else if(reaminingTimeIDButton != null)
		{
			if (OwenerSceneId == GameSceneId.Dance)
			{
				reaminingTimeIDButton.gameObject.SetActive(true);

				UILabel remainingTimeLabel = reaminingTimeIDButton.GetComponentInChildren<UILabel>();
				StartCoroutine(UpdateRemainingTimeLabel(remainingTimeLabel));
			}
			else
			{
				reaminingTimeIDButton.gameObject.SetActive(false);
			}
		}

		// The main screen mask starts taking input and moves to z 0.01 to block the scene beneath;
		// its old position is saved so teardown can restore it.
		mMainController.MainScreenMask.ColliderEnabled = true;
		Vector3 savedScreenMaskPos = mMainController.MainScreenMask.transform.localPosition;
		mMainController.MainScreenMask.transform.localPosition = new Vector3(0, 0, 0.01f);

		mMainController.ScreenFadeMask(new Color(0, 0, 0, 0.5f), 0.3f);

        // In ShowMiniStoreFirst mode the store opens one frame later without any click.
        switch (mSelfLockMaskType)
        { 
            case GameSceneLockMaskType.ShowLockFirst: 
                break;
            case GameSceneLockMaskType.ShowMiniStoreFirst:
                yield return new WaitForEndOfFrame();

                StartCoroutine(ShowMiniStoreSecond());
                break;
        }

		// First waits for an exit path to clear the processing flag, then for any store work still
		// running, so teardown never happens under an open store.
		while (mSceneLockMaskIsProcessing)
		{
			yield return new WaitForEndOfFrame();
		}

		while (mStoreController.StoreIsProcessing)
		{
			yield return new WaitForEndOfFrame();
		}

		// Scene Lock Mask Ended
		foreach (GameUISpriteIDButton button in buttons)
		{
			button.onWidgetClicked -= OnSpriteButtonClicked;
			button.onWidgetPressed -= OnSpriteButtonPressed;
		}

		// Fades the mask out over 0.3 s, releases the popup flag and restores the mask before
		// destroying the overlay and notifying the listener.
		mMainController.ScreenFadeMask(Color.clear, 0.3f);
		mMainController.ScreenPopupIsShowing = false;
		mMainController.MainScreenMask.ColliderEnabled = false;
		mMainController.MainScreenMask.transform.localPosition = savedScreenMaskPos;

		Destroy(mLockMasktObj);

		if (onSceneLockMaskProcessFinished != null)
		{
			onSceneLockMaskProcessFinished(mClickedButtonId);
		}
        
		Destroy(this.gameObject);

		// Unity defers Destroy to the end of the frame, so this reset still runs.
		mClickedButtonId = GameButtonId.None;
	}

	/// <summary>
	/// Reads UnlockRemainingTimespan about once a second and shows it as HH:MM:SS (1 h 5 min 9 s
	/// shows "01:05:09"). When it reaches zero, or is zero at the start, the label is hidden and
	/// the lock ends as if Common_Map were clicked.
	/// </summary>
	private IEnumerator UpdateRemainingTimeLabel(UILabel pRemainingTimeLabel)
	{
		yield return new WaitForEndOfFrame();

		if (pRemainingTimeLabel == null)
		{
			yield break;
		}

		TimeSpan remainingTime = GameData.SharedData.UnlockRemainingTimespan;
		while (remainingTime.TotalSeconds > 0)
		{
			string timeText = string.Format("{0:D2}:{1:D2}:{2:D2}", remainingTime.Hours, remainingTime.Minutes, remainingTime.Seconds);
			pRemainingTimeLabel.text = timeText;
			yield return new WaitForSeconds(1);

			remainingTime = GameData.SharedData.UnlockRemainingTimespan;
		}

		pRemainingTimeLabel.gameObject.SetActive(false);
		mClickedButtonId = GameButtonId.Common_Map;
		mSceneLockMaskIsProcessing = false;
	}

	/// <summary>
	/// Clicks are dropped while the store is busy or the lock has already ended. Common_Map ends
	/// the lock, and the unlock and time buttons start the store flow that matches
	/// mSelfLockMaskType.
	/// </summary>
	private void OnSpriteButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pItem)
	{
		if (mStoreController.StoreIsProcessing)
		{
			return;
		}

		if (mIsProcessingStore)
		{
			return;
		}

		if (!mSceneLockMaskIsProcessing)
		{
			return;
		}
		
		GameUISpriteIDButton ib = (GameUISpriteIDButton)pItem;
		
		switch (ib.buttonId)
		{
		case GameButtonId.Common_Map:
			mClickedButtonId = GameButtonId.Common_Map;
			mSceneLockMaskIsProcessing = false;
			break;
		case GameButtonId.SceneLock_UnLock:
		case GameButtonId.SceneLock_LeftTime:
            Debug.LogWarning("           mSelfLockMaskType: " + mSelfLockMaskType);
            switch (mSelfLockMaskType)
            { 
                case GameSceneLockMaskType.ShowLockFirst: 
                    StartCoroutine(ShowMiniStore());
                    break;

                case GameSceneLockMaskType.ShowMiniStoreFirst:
                    StartCoroutine(ShowMiniStoreSecond());
                    break;
            }
			break;
		}
	}

    /// <summary>
    /// Maps the owner scene to its unlock product, falling back to Unlock_All with a warning. It
    /// hides the overlay and listens for store events while the store controller is processing,
    /// then unsubscribes and shows the overlay again.
    /// </summary>
    protected IEnumerator ShowMiniStoreSecond()
    {
        GameStoreProductId productId = GameStoreProductId.Unlock_All;
        switch (this.OwenerSceneId)
        {
            case GameSceneId.Spa:
                productId = GameStoreProductId.SceneLimitation_Spa;
                break;
            case GameSceneId.Photo:
                productId = GameStoreProductId.SceneLimitation_Photo;
                break;
            case GameSceneId.Dance:
                productId = GameStoreProductId.SceneLimitation_Dance;
                break;

            default:
                Debug.LogWarning("[SceneLock - MiniStore] Invalid Scene Id.");
                break;
        }

        mLockMasktObj.SetActive(false);
        mStoreController.onStoreEvent += OnStoreProcessFinished;
        StartCoroutine(mStoreController.UpdateProductInfosAndShowMiniStore(productId, false));
        while (mStoreController.StoreIsProcessing)
        {
            yield return new WaitForEndOfFrame();
        }
        mIsProcessingStore = false;
        mStoreController.onStoreEvent -= OnStoreProcessFinished;
        mLockMasktObj.SetActive(true);
    }

	/// <summary>
	/// Buys the scene's unlock product directly through the plugin manager, with the overlay hidden
	/// during the store-limit check and the purchase.
	/// </summary>
	protected IEnumerator ShowMiniStore()
	{
		mLockMasktObj.SetActive(false);

		bool canEntered = false;
		yield return StartCoroutine(GameGlobalDefs.CheckStoreLimit(
			delegate(bool pResult)
			{
				if (pResult)
				{
					canEntered = true;
				}
			}));

        Debug.LogWarning("           OwenerSceneId:" + this.OwenerSceneId);

		GameStoreProductId productId = GameStoreProductId.Unlock_All;
		switch (this.OwenerSceneId)
		{
		case GameSceneId.Spa:
			productId = GameStoreProductId.SceneLimitation_Spa;
			break;
		case GameSceneId.Photo:
			productId = GameStoreProductId.SceneLimitation_Photo;
			break;
		case GameSceneId.Dance:
			productId = GameStoreProductId.SceneLimitation_Dance;
			break;

		default:
			Debug.LogWarning("[SceneLock - MiniStore] Invalid Scene Id.");
			break;
		}

		string pTargetProductBundleIdentfier = GamePluginManager.ShareManager.StoreProductBundleIdentifier(productId);
		// With no bundle identifier for the product, the coroutine stops before any purchase is
		// attempted.
		if (pTargetProductBundleIdentfier == string.Empty)
		{
			mIsProcessingStore = false;
			yield break;
		}

		yield return StartCoroutine(GamePluginManager.ShareManager.StoreKitPurchaseProduct(pTargetProductBundleIdentfier));

		mLockMasktObj.SetActive(true);

		// A WorkProcessResult of 1 is handled as a completed purchase: the lock ends with
		// Store_Mini_BuySucceed and the overlay is hidden again.
		if (GamePluginManager.ShareManager.WorkProcessResult == 1)
		{
			OnStoreProcessFinished(GameStoreController.EventState.BuySuccessful);
			mLockMasktObj.SetActive(false);
		}

		mIsProcessingStore = false;
	}

	/// <summary>
	/// Pressed visuals update only while the lock is active.
	/// </summary>
	private void OnSpriteButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pItem, bool pIsDown)
	{
		if (!mSceneLockMaskIsProcessing)
		{
			return;
		}

		pItem.Pressed = pIsDown;
	}

	/// <summary>
	/// Set by the creator; it is read here to pick the unlock product and to decide whether the
	/// countdown shows.
	/// </summary>
	public GameSceneId OwenerSceneId { private get; set; }

	/// <summary>
	/// Only BuySuccessful ends the lock; entering, closing or a failed purchase leaves the overlay
	/// waiting.
	/// </summary>
	public void OnStoreProcessFinished(GameStoreController.EventState pState)
	{
		switch (pState)
		{
		case GameStoreController.EventState.EnterStore:
			break;
		case GameStoreController.EventState.BuySuccessful:
			mClickedButtonId = GameButtonId.Store_Mini_BuySucceed;
			mSceneLockMaskIsProcessing = false;
			break;
		case GameStoreController.EventState.Closed:
		case GameStoreController.EventState.BuyFailed:
			break;
		}
	}

	/// <summary>
	/// The store controller gets the back event first; if it doesn't consume it, back ends the lock
	/// as Common_Map does.
	/// </summary>
	public void ProcessBackEvent()
	{
		if (mStoreController.ProcessBackEvent())
		{
			return;
		}

		if (mIsProcessingStore)
		{
			return;
		}

		mClickedButtonId = GameButtonId.Common_Map;
		mSceneLockMaskIsProcessing = false;
	}
}
