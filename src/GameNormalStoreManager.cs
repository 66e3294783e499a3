/// <summary>
/// Game normal store manager.
/// </summary>

using UnityEngine;
using TallenorPlay;
using TallenorCommon.GlobalCommon;


public class GameNormalStoreManager : GameStoreManagerBase {

    //-----------------------------------------------------------------
    // Private data variables
    //-----------------------------------------------------------------
    private bool mStoreDebugMode;
    private UILabel mGodDebugLabel;

    //--------------------------------------------------------------------
    // Methods for/from SuperClass/Interfaces
    //--------------------------------------------------------------------
    protected override void InitUI() {
        // The base wires the click and press handlers onto every id button before this method
        // adjusts their visibility. Hidden buttons keep their handlers.
        base.InitUI();
        
        mStoreObject.transform.localPosition = new Vector3(0f, 15f, 0f);
        GameUISpriteIDButton[] allButtonItems = mStoreObject.GetComponentsInChildren<GameUISpriteIDButton>();
        foreach (GameUISpriteIDButton btnItem in allButtonItems) {
            // The restore button stays active only when the store kit reports that restoring is
            // possible.
            if (btnItem.buttonId == GameButtonId.Store_Restore) {
                // There isn't restore function on home
                if (!GamePluginManager.ShareManager.StoreKitCanRestore) {
                    btnItem.gameObject.SetActive(false);
                }
            }
            else if (btnItem.buttonId == GameButtonId.Store_GodMode) {
                // Keeps this label so ProcessButtonClick can switch its text after each god-mode
                // click.
                mGodDebugLabel = btnItem.GetComponentInChildren<UILabel>();
                mGodDebugLabel.text = GameData.SharedData.isGodOpen ? "Reset" : "GOD";
                // The god-mode button is visible only when mStoreDebugMode is set.
                btnItem.gameObject.SetActive(mStoreDebugMode);
            }
        }
    }

    protected override void InitStoreProductItems() {
        // The base must create mProductButtons first, because UpdateProductButtonData appends each
        // bound button to that list.
        base.InitStoreProductItems();
        
        GameUIStoreProductSpriteButton[] allProductItems = mStoreObject.GetComponentsInChildren<GameUIStoreProductSpriteButton>();
        foreach (GameUIStoreProductSpriteButton productItem in allProductItems) {
            UpdateProductButtonData(productItem);
            // Only when the restore button is hidden (not in debug mode and restore not available)
            // is the RemoveAds item shifted to x = 29. Its y and z are kept.
            if (productItem.storeProductId == GameStoreProductId.RemoveAds &&
                !mStoreDebugMode &&
                !GamePluginManager.ShareManager.StoreKitCanRestore) {
                Vector3 pos = productItem.transform.localPosition;
                productItem.transform.localPosition = new Vector3(29f, pos.y, pos.z);
            }
        }
    }

    protected override bool ProcessButtonClick(IGameUIButtonIdentifier pButton) {
        // Return value
        bool rResult = true;

        switch (pButton.ButtonId) {
            case GameButtonId.Store_Restore:
                // Only one purchase or restore object may exist at a time. A second click while
                // one exists is reported as handled and does nothing.
                if (mGameStoreProductPurchase != null) {
                    return rResult;
                }
                GameObject tPurchaseObject = Instantiate(storeProductPurchaseObjectPrefab) as GameObject;
                if (tPurchaseObject != null) {
                    mGameStoreProductPurchase = tPurchaseObject.GetComponent<GameStoreProductPurchase>();
                    mGameStoreProductPurchase.onProcessFinished += OnStoreProductProcessFinished;
                    // With StoreRestore and no current product data, OnStoreProductProcessFinished
                    // reports Restored. Any status other than StorePlay also makes the click
                    // handlers drop further input until the restore finishes.
                    mPlayStatus = PlayStatus.StoreRestore;
                    StartCoroutine(mGameStoreProductPurchase.ProcessRestore());
                    
                    //Restore
                    string tItemName = "Restore";
                    PSDKStoreNameClicks(tItemName);
                }
                break;
            case GameButtonId.Store_GodMode:
                // God mode records the Unlock_All bundle as purchased directly through GameData,
                // with no store kit call. It then reports BuySuccessful through
                // ProductProcessEvent, which refreshes the price labels and notifies the
                // controller. Input is blocked as StorePreview while this runs.
                if (!GameData.SharedData.isGodOpen) {
                        mPlayStatus = PlayStatus.StorePreview;
                        string tProductIdentifier = GamePluginManager.ShareManager.StoreProductBundleIdentifier(GameStoreProductId.Unlock_All);
                        GameData.SharedData.PurchaseStoreProduct(tProductIdentifier);
                        ProductProcessEvent(GameStoreController.EventState.BuySuccessful);
                        mPlayStatus = PlayStatus.StorePlay;
                        GameData.SharedData.isGodOpen = true;
                }
                else {
                        mPlayStatus = PlayStatus.StorePreview;
                        // When god mode is already open, this branch wipes all PlayerPrefs. It
                        // does not change isGodOpen.
                        PlayerPrefs.DeleteAll();
                        mPlayStatus = PlayStatus.StorePlay;
                }
                mGodDebugLabel.text = GameData.SharedData.isGodOpen ? "Reset" : "GOD";
                break;
            case GameButtonId.Store_GodMode_Level:
                GameData.SharedData.GodAddFans();
                break;
            default:
                rResult = false;
                break;
        }
        // Ids not handled here, such as Store_Close, fall through to the base implementation.
        if (!rResult) {
            rResult = base.ProcessButtonClick(pButton);
        }
        return rResult;
    }
    
    protected override void OnStoreProductHasUnlocked() {
        base.OnStoreProductHasUnlocked();
    }
}
