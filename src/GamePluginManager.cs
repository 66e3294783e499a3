using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class GamePluginManager : MonoBehaviour
{
	public IEnumerator AlertViewShow(string pTitle, string pMessage, string pButton1, string pButton2, Action<bool> pOnClosed) { return default(IEnumerator); }
	public string AppHyperlink { get; set; }
	public string AppLink { get; set; }
	public bool BackKeyIsTouched { get; set; }
	public void Clean() { }
	public void CleanLocalNotifications() { }
	public void Init() { }
	public void InitLocalNotifications(bool pRecordVersionIsChanged) { }
	public bool IsGFWCustomized { get; set; }
	public bool IsParentalGateEnabled { get; set; }
	public bool IsSavingToAlbum { get; set; }
	public bool IsSocialAvailable { get; set; }
	public GameLanguage Language { get; set; }
	public bool MapSceneAllowGesture { get; set; }
	public IEnumerator PhotoAlbumSaveImage(string pPath) { return default(IEnumerator); }
	public void RegisterNotification() { }
	public float ScreenshotScaleRatio { get; set; }
	public IEnumerator ShareContentByFacebook(string pImagePath, string pTitle, string pContent) { return default(IEnumerator); }
	public IEnumerator ShareContentByMail(string pImagePath, string pSubject, string pContent, bool pIsHtml, string pToAddress) { return default(IEnumerator); }
	public IEnumerator ShareContentBySinaWeibo(string pImagePath, string pTitle, string pContent) { return default(IEnumerator); }
	public void ShareContentCancelledByUser() { }
	public static GamePluginManager ShareManager { get; set; }
	public bool ShouldCleanAssetsAfterSceneExited { get; set; }
	public void ShowForParents() { }
	public void ShowMoreApps(bool p) { }
	public IEnumerator ShowParentalGate(Action<bool> pOnFinished) { return default(IEnumerator); }
	public void ShowTermsOfUse() { }
	public bool StoreKitCanRestore { get; set; }
	public IEnumerator StoreKitPurchaseProduct(string pBundleId) { return default(IEnumerator); }
	public bool StoreKitShouldShowPrompt { get; set; }
	public string StoreProductBundleIdentifier(GameStoreProductId pProductId) { return default(string); }
	public void WebViewShowContest() { }
	public int WorkProcessResult { get; set; }
}
