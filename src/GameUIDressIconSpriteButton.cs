using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// An item icon of the role panel: its sprite shows the item's icon; the children "Select", "New",
/// "Lock" and "GetFree" show while it is chosen, newly unlocked, locked, and offering a free unlock.
/// </summary>
public class GameUIDressIconSpriteButton : TallenorUISpriteButton
{
	private TallenorDressIconCategoryItemData mItemData;
	private bool mSelected;
	private bool mIsNew;
	private bool mLocked;

	public TallenorDressIconCategoryItemData ItemData
	{
		get
		{
			return mItemData;
		}
		set
		{
			mItemData = value;
			UISprite tSprite = GetComponent<UISprite>();
			if (tSprite != null && mItemData != null)
			{
				tSprite.spriteName = mItemData.itemInfo.iconInUiAtlas;
			}
		}
	}

	public bool Selected
	{
		get
		{
			return mSelected;
		}
		set
		{
			mSelected = value;
			ShowChild("Select", value);
		}
	}

	public bool IsNew
	{
		get
		{
			return mIsNew;
		}
		set
		{
			mIsNew = value;
			ShowChild("New", value);
		}
	}

	public bool Locked
	{
		get
		{
			return mLocked;
		}
		set
		{
			mLocked = value;
			UpdateLockBadges();
		}
	}

	/// <summary>
	/// A locked item offers the free unlock (a reward video, then the store).
	/// </summary>
	public bool IsGetFreeShowed { get; set; }

	/// <summary>
	/// Takes the lock again from the item's model pack and its reward unlock, e.g. after a purchase.
	/// </summary>
	public void UpdateLockFlag()
	{
		TallenorDressStyleCategoryItemData tStyleData = mItemData as TallenorDressStyleCategoryItemData;
		if (tStyleData != null)
		{
			mLocked = TallenorDressAssetManager.SharedManager.DressModelPackIsLocked(tStyleData.StyleItemInfo.modelPack)
				&& !TallenorDressController.SharedController.DressItemIsRewardUnlocked(tStyleData.StyleItemInfo.modelItem);
		}
		UpdateLockBadges();
	}

	private void UpdateLockBadges()
	{
		IsGetFreeShowed = mLocked;
		ShowChild("Lock", mLocked);
		ShowChild("GetFree", IsGetFreeShowed);
		if (mLocked)
		{
			IsNew = false;
		}
	}

	private void ShowChild(string pName, bool pShow)
	{
		Transform tChild = transform.Find(pName);
		if (tChild != null)
		{
			tChild.gameObject.SetActive(pShow);
		}
	}
}
