/*
 * ShowPopup is the whole lifetime of the popup. It waits until no other screen popup holds
 * GameMainController's shared flag, takes that flag and the screen mask, and builds the popup. It
 * then wires the buttons, collects the photos, fills the ranking, picks the page and polls until
 * closed. Teardown runs in the reverse order. The button handlers and ShowPhoto share
 * mPhotoSceneIds and mPhotoIndex. Procressing keeps a second ShowPopup from starting and tells
 * ProcessBackEvent whether the popup is open.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// The My Band popup of the map (popupObjectPrefab under the screen root), on its ranking page or
/// its band photo page. Ranking: "Ranking/Level" (the band's level title), "Ranking/LevelProgress"
/// (UISlider) and one rankItemPrefab row per band under the UIGrid of "Ranking", its labels "Rank",
/// "Name", "Fans" and "Concerts". Photos: the band photos of the scenes left so far, one at a time in
/// "Photos/Photo" (UITexture) with "Photos/Comment" and "Photos/Heart" (labels). Buttons:
/// MyBand_RankingNav / MyBand_PhotoNav switch the page, MyBand_LeftMove / MyBand_RightMove the photo,
/// MyBand_Heart gives the photo a heart, MyBand_Share mails it (behind the parental gate),
/// MyBand_Close and the back key close the popup.
/// </summary>
public class GameUIPopupMyBandManager : MonoBehaviour
{
	public GameObject popupObjectPrefab;
	public GameObject rankItemPrefab;

	/// <summary>
	/// Cleared in OnDestroy only when it still points at this object, so destroying an older
	/// instance never clears a newer one.
	/// </summary>
	private static GameUIPopupMyBandManager mInstance;

	private GameData mData;
	private GameObject mPopupObject;
	private bool mPopupIsShowing;
	private bool mIsSharing;
	private List<GameSceneId> mPhotoSceneIds = new List<GameSceneId>();
	private int mPhotoIndex;

	public static GameUIPopupMyBandManager Instance
	{
		get
		{
			return mInstance;
		}
	}

	/// <summary>
	/// True from the first step of ShowPopup, including the wait for another popup, until teardown
	/// ends.
	/// </summary>
	public bool Procressing { get; private set; }

	void Awake()
	{
		mInstance = this;
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	public IEnumerator ShowPopup(bool pIsPhoto)
	{
		if (Procressing)
		{
			yield break;
		}
		Procressing = true;
		mData = GameData.SharedData;
		GameMainController tMainController = GameMainController.SharedController;
		// Only one screen popup may hold the shared flag at a time, so this polls once per frame
		// until it is released.
		while (tMainController.ScreenPopupIsShowing)
		{
			yield return new WaitForEndOfFrame();
		}
		tMainController.ScreenPopupIsShowing = true;
		tMainController.MainScreenMask.ColliderEnabled = true;

		mPopupObject = TallenorGlobalDefs.AddChild(tMainController.ScreenRootTrans.gameObject, popupObjectPrefab);
		GameUISpriteIDButton[] tButtons = mPopupObject.GetComponentsInChildren<GameUISpriteIDButton>();
		foreach (GameUISpriteIDButton tButton in tButtons)
		{
			tButton.onWidgetClicked += OnButtonClicked;
			tButton.onWidgetPressed += OnButtonPressed;
		}
		FindPhotos();
		FillRanking();
		ShowPage(pIsPhoto);

		mPopupIsShowing = true;
		// Closing during a share only clears mPopupIsShowing; destruction waits until SharePhoto
		// clears mIsSharing, because it still reads the photo list and index.
		while (mPopupIsShowing || mIsSharing)
		{
			yield return new WaitForEndOfFrame();
		}

		Destroy(mPopupObject);
		mPopupObject = null;
		tMainController.MainScreenMask.ColliderEnabled = false;
		tMainController.ScreenPopupIsShowing = false;
		Procressing = false;
	}

	public bool ProcessBackEvent()
	{
		if (!Procressing)
		{
			// False tells the caller that no popup is open, so the back key is handled elsewhere.
			return false;
		}
		mPopupIsShowing = false;
		return true;
	}

	private void OnButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pButton, bool pIsDown)
	{
		pButton.Pressed = pIsDown;
	}

	private void OnButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton)
	{
		// While a share runs, every button is ignored, Close included.
		if (mIsSharing)
		{
			return;
		}
		switch (((GameUISpriteIDButton)pButton).buttonId)
		{
			case GameButtonId.MyBand_Close:
				mPopupIsShowing = false;
				break;
			case GameButtonId.MyBand_RankingNav:
				ShowPage(false);
				break;
			case GameButtonId.MyBand_PhotoNav:
				ShowPage(true);
				break;
			case GameButtonId.MyBand_LeftMove:
				MovePhoto(-1);
				break;
			case GameButtonId.MyBand_RightMove:
				MovePhoto(1);
				break;
			case GameButtonId.MyBand_Heart:
				if (mPhotoSceneIds.Count > 0)
				{
					string tPath = CurrentPhotoPath;
					// Hearts are stored per photo file path. ShowPhoto reruns to refresh the count
					// label, which also reloads the texture.
					mData.SetBandPhotoHeart(tPath, mData.GetBandPhotoHeart(tPath) + 1);
					StartCoroutine(ShowPhoto());
				}
				break;
			case GameButtonId.MyBand_Share:
				if (mPhotoSceneIds.Count > 0)
				{
					StartCoroutine(SharePhoto());
				}
				break;
		}
	}

	/// <summary>
	/// The scenes whose band photo file exists, in the order of AllowAutoScreenshotScene.
	/// </summary>
	private void FindPhotos()
	{
		mPhotoSceneIds.Clear();
		foreach (GameSceneId tSceneId in mData.AllowAutoScreenshotScene)
		{
			if (File.Exists(GameMainController.SharedController.BandPhotoPath(tSceneId)))
			{
				mPhotoSceneIds.Add(tSceneId);
			}
		}
		// Each opening starts at the first found photo.
		mPhotoIndex = 0;
	}

	private string CurrentPhotoPath
	{
		get
		{
			return GameMainController.SharedController.BandPhotoPath(mPhotoSceneIds[mPhotoIndex]);
		}
	}

	private void FillRanking()
	{
		SetLabel("Ranking/Level", mData.bandLevelTitle);
		Transform tProgress = mPopupObject.transform.Find("Ranking/LevelProgress");
		if (tProgress != null)
		{
			tProgress.GetComponent<UISlider>().value = mData.GetLevelExpPercent();
		}

		Transform tRanking = mPopupObject.transform.Find("Ranking");
		UIGrid tGrid = tRanking != null ? tRanking.GetComponentInChildren<UIGrid>() : null;
		if (tGrid == null)
		{
			return;
		}
		// The rank is the array position plus one; rows follow virtenBands in the order it already
		// has, with no sorting here.
		for (int i = 0; i < mData.virtenBands.Length; i++)
		{
			BandModel tBand = mData.virtenBands[i];
			GameObject tRow = TallenorGlobalDefs.AddChild(tGrid.gameObject, rankItemPrefab);
			SetRowLabel(tRow, "Rank", (i + 1).ToString());
			SetRowLabel(tRow, "Name", tBand.bandName);
			SetRowLabel(tRow, "Fans", tBand.fansNum.ToString());
			SetRowLabel(tRow, "Concerts", tBand.concertsNum.ToString());
		}
		// Asks the UIGrid to lay out the newly added rows.
		tGrid.repositionNow = true;
	}

	private void ShowPage(bool pIsPhoto)
	{
		ShowChild("Ranking", !pIsPhoto);
		ShowChild("Photos", pIsPhoto);
		if (pIsPhoto)
		{
			StartCoroutine(ShowPhoto());
		}
	}

	private void MovePhoto(int pStep)
	{
		if (mPhotoSceneIds.Count <= 0)
		{
			return;
		}
		// Adding Count keeps the left side non-negative, because C# % keeps the sign. With 3
		// photos, index 0 and step -1 gives (0-1+3)%3 = 2, and index 2 with step 1 gives (2+1+3)%3
		// = 0.
		mPhotoIndex = (mPhotoIndex + pStep + mPhotoSceneIds.Count) % mPhotoSceneIds.Count;
		StartCoroutine(ShowPhoto());
	}

	private IEnumerator ShowPhoto()
	{
		if (mPhotoSceneIds.Count <= 0)
		{
			SetLabel("Photos/Comment", string.Empty);
			SetLabel("Photos/Heart", string.Empty);
			yield break;
		}
		GameSceneId tSceneId = mPhotoSceneIds[mPhotoIndex];
		string tPath = CurrentPhotoPath;
		// Entry 0 of the scene's comment keys is the shown comment; SharePhoto uses entry 1 as the
		// mail subject.
		SetLabel("Photos/Comment", Localization.Get(mData.bandPhotoCommentLanguage[tSceneId][0]));
		SetLabel("Photos/Heart", mData.GetBandPhotoHeart(tPath).ToString());

		using (WWW tWWW = new WWW("file://" + tPath))
		{
			yield return tWWW;
			// The popup may have been destroyed during the load, so the target is looked up again
			// after the yield.
			Transform tPhoto = mPopupObject != null ? mPopupObject.transform.Find("Photos/Photo") : null;
			if (string.IsNullOrEmpty(tWWW.error) && tPhoto != null)
			{
				tPhoto.GetComponent<UITexture>().mainTexture = tWWW.texture;
			}
		}
	}

	private IEnumerator SharePhoto()
	{
		mIsSharing = true;
		GamePluginManager tPluginManager = GamePluginManager.ShareManager;
		bool tVerified = !tPluginManager.IsParentalGateEnabled;
		if (!tVerified)
		{
			yield return StartCoroutine(tPluginManager.ShowParentalGate(delegate(bool pVerified)
			{
				tVerified = pVerified;
			}));
		}
		if (tVerified)
		{
			GameSceneId tSceneId = mPhotoSceneIds[mPhotoIndex];
			// Mails the current photo file with the localized subject, the app link and an empty
			// recipient.
			yield return StartCoroutine(tPluginManager.ShareContentByMail(CurrentPhotoPath, Localization.Get(mData.bandPhotoCommentLanguage[tSceneId][1]), tPluginManager.AppHyperlink, true, string.Empty));
		}
		// Cleared whether or not the gate passed, which lets a pending close in ShowPopup finish.
		mIsSharing = false;
	}

	private void ShowChild(string pPath, bool pShow)
	{
		Transform tChild = mPopupObject.transform.Find(pPath);
		if (tChild != null)
		{
			tChild.gameObject.SetActive(pShow);
		}
	}

	private void SetLabel(string pPath, string pText)
	{
		// ShowPhoto can still run after the popup is destroyed, so labels are skipped once
		// mPopupObject is null.
		if (mPopupObject == null)
		{
			return;
		}
		SetRowLabel(mPopupObject, pPath, pText);
	}

	private void SetRowLabel(GameObject pObject, string pPath, string pText)
	{
		Transform tChild = pObject.transform.Find(pPath);
		if (tChild != null)
		{
			tChild.GetComponent<UILabel>().text = pText;
		}
	}
}
