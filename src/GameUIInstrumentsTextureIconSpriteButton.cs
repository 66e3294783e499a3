using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// A material (texture) of the chosen instrument model: its sprite shows the material's icon and
/// selectTarget its background, selected or not; the child "Lock" shows while it is locked and the
/// child "GetFree" while it offers a free unlock. modelPath is the model it dresses.
/// </summary>
public class GameUIInstrumentsTextureIconSpriteButton : TallenorUISpriteButton
{
	public string modelPath;
	public UISprite selectTarget;

	private GameInstrumentsMaterial mItemInfo;
	private bool mSelected;
	private bool mLocked;

	public GameInstrumentsMaterial ItemInfo
	{
		get
		{
			return mItemInfo;
		}
		set
		{
			mItemInfo = value;
			UpdateLook();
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
			if (mItemInfo != null)
			{
				mItemInfo.isSelect = value;
			}
			UpdateLook();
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
	/// A locked material offers the free unlock (a reward video, then the store).
	/// </summary>
	public bool IsGetFreeShowed { get; set; }

	/// <summary>
	/// Takes the lock from the material's data again, e.g. after a purchase.
	/// </summary>
	public void UpdateLockFlag()
	{
		if (mItemInfo != null)
		{
			mLocked = mItemInfo.Locked;
		}
		UpdateLockBadges();
	}

	private void UpdateLockBadges()
	{
		IsGetFreeShowed = mLocked;
		ShowChild("Lock", mLocked);
		ShowChild("GetFree", IsGetFreeShowed);
	}

	private void ShowChild(string pName, bool pShow)
	{
		Transform tChild = transform.Find(pName);
		if (tChild != null)
		{
			tChild.gameObject.SetActive(pShow);
		}
	}

	private void UpdateLook()
	{
		if (mItemInfo == null)
		{
			return;
		}
		UISprite tSprite = GetComponent<UISprite>();
		if (tSprite != null)
		{
			tSprite.spriteName = mSelected ? mItemInfo.selectIconName : mItemInfo.normalIconName;
		}
		if (selectTarget != null)
		{
			selectTarget.spriteName = mSelected ? mItemInfo.selectIconBackground : mItemInfo.normalIconBackground;
		}
	}
}
