using TallenorCommon.DressOrganization;

/// <summary>
/// An item icon of the role panel: its sprite shows the item's icon; the children "Select", "New",
/// "Lock" and "GetFree" show while it is chosen, newly unlocked, locked, and offering a free unlock.
/// </summary>
public class GameUIDressIconSpriteButton : GameUILockableSpriteButton
{
	private TallenorDressIconCategoryItemData mItemData;
	private bool mSelected;
	private bool mIsNew;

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

	protected override bool LockedByData
	{
		get
		{
			TallenorDressStyleCategoryItemData tStyleData = mItemData as TallenorDressStyleCategoryItemData;
			if (tStyleData == null)
			{
				return Locked;
			}
			return TallenorDressController.SharedController.StyleItemIsLocked(tStyleData);
		}
	}

	protected override void UpdateLockBadges()
	{
		base.UpdateLockBadges();
		if (Locked)
		{
			IsNew = false;
		}
	}
}
