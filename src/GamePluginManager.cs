using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using TallenorCommon.GlobalCommon;

/// <summary>
/// The game's face to the phone: store, dialogs, sharing, photo album, notifications and device
/// settings. The native part is handed to the phone's plug-ins (AppStoreBilling, NativePhone);
/// their answers arrive through callbacks that the coroutines here wait for.
/// </summary>
public class GamePluginManager
{
	/// <summary>
	/// WorkProcessResult after a paid purchase; anything else means the purchase did not go through.
	/// </summary>
	private const int WORK_PROCESS_SUCCEEDED = 1;
	private const int WORK_PROCESS_FAILED = 0;
	private const int WORK_PROCESS_RUNNING = -1;

	private const string BUNDLE_IDENTIFIER_PREFIX = "rockband.store.";

	private static GamePluginManager mShareManager;

	private Dictionary<GameStoreProductId, string> mProductBundleIdentifiers;
	private int mWorkProcessResult;
	private bool mShareIsProcessing;
	private bool mLocalNotificationsInited;

	public static GamePluginManager ShareManager
	{
		get
		{
			if (mShareManager == null)
			{
				mShareManager = new GamePluginManager();
			}
			return mShareManager;
		}
	}

	private GamePluginManager()
	{
		mProductBundleIdentifiers = new Dictionary<GameStoreProductId, string>();
		GameStoreProductId[] tSoldProducts = new GameStoreProductId[]
		{
			GameStoreProductId.Unlock_All,
			GameStoreProductId.SceneLimitation_Spa,
			GameStoreProductId.SceneLimitation_Photo,
			GameStoreProductId.SceneLimitation_Dance,
			GameStoreProductId.Dresses,
			GameStoreProductId.RemoveAds,
			GameStoreProductId.Drum
		};
		foreach (GameStoreProductId tProductId in tSoldProducts)
		{
			mProductBundleIdentifiers.Add(tProductId, BUNDLE_IDENTIFIER_PREFIX + tProductId.ToString().ToLower());
		}
		mWorkProcessResult = WORK_PROCESS_FAILED;
	}

	public void Init()
	{
		mWorkProcessResult = WORK_PROCESS_FAILED;
		mShareIsProcessing = false;
		IsSavingToAlbum = false;
	}

	public void Clean()
	{
		CleanLocalNotifications();
		mShareManager = null;
	}

	#region device

	public GameLanguage Language
	{
		get
		{
			string tName = CultureInfo.CurrentUICulture.Name;
			if (!tName.StartsWith("zh"))
			{
				return GameLanguage.English;
			}
			if (tName.Contains("Hant") || tName.EndsWith("TW") || tName.EndsWith("HK") || tName.EndsWith("MO"))
			{
				return GameLanguage.ChineseTraditional;
			}
			return GameLanguage.ChineseSimplified;
		}
	}

	/// <summary>
	/// The back key of the phone (Escape on a keyboard) was pressed in this frame.
	/// </summary>
	public bool BackKeyIsTouched
	{
		get
		{
			return Input.GetKeyDown(KeyCode.Escape);
		}
	}

	public bool ShouldCleanAssetsAfterSceneExited
	{
		get
		{
			return TallenorPlatformSpecialSettings.IsLowEndDevice;
		}
	}

	public bool MapSceneAllowGesture
	{
		get
		{
			return !TallenorPlatformSpecialSettings.IsLowEndDevice;
		}
	}

	public float ScreenshotScaleRatio
	{
		get
		{
			return TallenorPlatformSpecialSettings.IsLowEndDevice ? 0.5f : 1.0f;
		}
	}

	/// <summary>
	/// The mainland Chinese build shares through Sina Weibo instead of Facebook.
	/// </summary>
	public bool IsGFWCustomized
	{
		get
		{
			return Language == GameLanguage.ChineseSimplified;
		}
	}

	#endregion

	#region parents

	public bool IsParentalGateEnabled
	{
		get
		{
			return true;
		}
	}

	public IEnumerator ShowParentalGate(Action<bool> pOnFinished)
	{
		bool tFinished = false;
		bool tPassed = false;
		NativePhone.ParentalGateShow(delegate(bool pPassed)
		{
			tPassed = pPassed;
			tFinished = true;
		});
		while (!tFinished)
		{
			yield return null;
		}
		if (pOnFinished != null)
		{
			pOnFinished(tPassed);
		}
	}

	public void ShowForParents()
	{
		NativePhone.WebViewShow("ForParents");
	}

	public void ShowTermsOfUse()
	{
		NativePhone.WebViewShow("TermsOfUse");
	}

	public void WebViewShowContest()
	{
		NativePhone.WebViewShow("Contest");
	}

	public void ShowMoreApps(bool pShow)
	{
		NativePhone.MoreAppsShow(pShow);
	}

	public IEnumerator AlertViewShow(string pTitle, string pMessage, string pButton1, string pButton2, Action<bool> pOnClosed)
	{
		bool tFinished = false;
		bool tAccepted = false;
		NativePhone.AlertViewShow(pTitle, pMessage, pButton1, pButton2, delegate(bool pAccepted)
		{
			tAccepted = pAccepted;
			tFinished = true;
		});
		while (!tFinished)
		{
			yield return null;
		}
		if (pOnClosed != null)
		{
			pOnClosed(tAccepted);
		}
	}

	#endregion

	#region notifications

	public void InitLocalNotifications(bool pRecordVersionIsChanged)
	{
		if (pRecordVersionIsChanged)
		{
			NativePhone.CancelLocalNotifications();
		}
		mLocalNotificationsInited = true;
	}

	public void CleanLocalNotifications()
	{
		NativePhone.CancelLocalNotifications();
	}

	/// <summary>
	/// Reminds the player when the next daily present can be unlocked, or in a day when it already can.
	/// </summary>
	public void RegisterNotification()
	{
		if (!mLocalNotificationsInited)
		{
			return;
		}
		TimeSpan tRemaining = GameData.SharedData.UnlockRemainingTimespan;
		DateTime tFireDate = tRemaining.TotalSeconds > 0 ? DateTime.Now + tRemaining : DateTime.Now.AddDays(1);
		NativePhone.CancelLocalNotifications();
		NativePhone.ScheduleLocalNotification(tFireDate, Localization.Get("txt_local_notification"));
	}

	#endregion

	#region share

	public bool IsSocialAvailable
	{
		get
		{
			return NativePhone.SharingIsAvailable;
		}
	}

	public string AppLink
	{
		get
		{
			return AppStoreBilling.AppPageLink;
		}
	}

	/// <summary>
	/// Opens the game's page in the app store, where it is rated.
	/// </summary>
	public void ShowAppPage()
	{
		AppStoreBilling.ShowAppPage();
	}

	/// <summary>
	/// AppLink as an html link for mail bodies.
	/// </summary>
	public string AppHyperlink
	{
		get
		{
			string tLink = AppLink;
			if (string.IsNullOrEmpty(tLink))
			{
				return string.Empty;
			}
			return "<a href=\"" + tLink + "\">" + tLink + "</a>";
		}
	}

	public IEnumerator ShareContentByMail(string pImagePath, string pSubject, string pContent, bool pIsHtml, string pToAddress)
	{
		return ShareContent("mail", pImagePath, pSubject, pContent, pToAddress);
	}

	public IEnumerator ShareContentByFacebook(string pImagePath, string pTitle, string pContent)
	{
		return ShareContent("facebook", pImagePath, pTitle, pContent, null);
	}

	public IEnumerator ShareContentBySinaWeibo(string pImagePath, string pTitle, string pContent)
	{
		return ShareContent("sinaweibo", pImagePath, pTitle, pContent, null);
	}

	/// <summary>
	/// Stops waiting for the share that is running.
	/// </summary>
	public void ShareContentCancelledByUser()
	{
		mShareIsProcessing = false;
	}

	private IEnumerator ShareContent(string pService, string pImagePath, string pTitle, string pContent, string pToAddress)
	{
		mShareIsProcessing = true;
		NativePhone.ShareContent(pService, pImagePath, pTitle, pContent, pToAddress, delegate(bool pSent)
		{
			mShareIsProcessing = false;
		});
		while (mShareIsProcessing)
		{
			yield return null;
		}
	}

	public bool IsSavingToAlbum { get; set; }

	public IEnumerator PhotoAlbumSaveImage(string pPath)
	{
		IsSavingToAlbum = true;
		bool tFinished = false;
		NativePhone.PhotoAlbumSaveImage(pPath, delegate(bool pSaved)
		{
			tFinished = true;
		});
		while (!tFinished)
		{
			yield return null;
		}
		IsSavingToAlbum = false;
	}

	#endregion

	#region store

	/// <summary>
	/// The bundle id of a product the game sells; string.Empty for any other id.
	/// </summary>
	public string StoreProductBundleIdentifier(GameStoreProductId pProductId)
	{
		string tBundleId;
		if (mProductBundleIdentifiers.TryGetValue(pProductId, out tBundleId))
		{
			return tBundleId;
		}
		return string.Empty;
	}

	public int WorkProcessResult
	{
		get
		{
			return mWorkProcessResult;
		}
	}

	/// <summary>
	/// Asks the app store to sell the product and waits for its answer in WorkProcessResult; a paid
	/// product's contents are obtained (the scene lock mask relies on this).
	/// </summary>
	public IEnumerator StoreKitPurchaseProduct(string pBundleId)
	{
		mWorkProcessResult = WORK_PROCESS_RUNNING;
		AppStoreBilling.Purchase(pBundleId, delegate(bool pPaid)
		{
			if (pPaid)
			{
				GameData.SharedData.PurchaseStoreProduct(pBundleId);
			}
			mWorkProcessResult = pPaid ? WORK_PROCESS_SUCCEEDED : WORK_PROCESS_FAILED;
		});
		while (mWorkProcessResult == WORK_PROCESS_RUNNING)
		{
			yield return null;
		}
	}

	public bool StoreKitCanRestore
	{
		get
		{
			return AppStoreBilling.CanRestore;
		}
	}

	/// <summary>
	/// Asks the app store for earlier purchases and hands their bundle ids to pOnRestored.
	/// </summary>
	public IEnumerator StoreKitRestoreProducts(Action<string[]> pOnRestored)
	{
		mWorkProcessResult = WORK_PROCESS_RUNNING;
		string[] tRestored = null;
		AppStoreBilling.Restore(delegate(string[] pBundleIds)
		{
			tRestored = pBundleIds;
			mWorkProcessResult = WORK_PROCESS_SUCCEEDED;
		});
		while (mWorkProcessResult == WORK_PROCESS_RUNNING)
		{
			yield return null;
		}
		if (pOnRestored != null)
		{
			pOnRestored(tRestored);
		}
	}

	public string StoreKitProductPrice(string pBundleId)
	{
		return AppStoreBilling.ProductPrice(pBundleId);
	}

	/// <summary>
	/// A product that is already owned is announced with an alert before the store goes on.
	/// </summary>
	public bool StoreKitShouldShowPrompt
	{
		get
		{
			return true;
		}
	}

	#endregion
}
