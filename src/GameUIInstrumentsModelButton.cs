using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// An instrument model of the instruments scene: target shows its icon and selectTarget its
/// background, selected or not; the child "Lock" shows while it is locked and the child "GetFree"
/// while it offers a free unlock.
/// </summary>
public class GameUIInstrumentsModelButton : TallenorUISpriteButton
{
	public GameInstrumentsType inStrumentsType;
	public GameInstrumentsModel instrumentsModelData;
	public UISprite target;
	public UISprite selectTarget;

	private bool mSelected;
	private bool mLocked;

	public GameInstrumentsModel ItemInfo
	{
		get
		{
			return instrumentsModelData;
		}
		set
		{
			instrumentsModelData = value;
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
			if (instrumentsModelData != null)
			{
				instrumentsModelData.isSelect = value;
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
	/// A locked model offers the free unlock (a reward video, then the store).
	/// </summary>
	public bool IsGetFreeShowed { get; set; }

	/// <summary>
	/// Takes the lock from the model's data again, e.g. after a purchase.
	/// </summary>
	public void UpdateLockFlag()
	{
		if (instrumentsModelData != null)
		{
			mLocked = instrumentsModelData.Locked;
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
		if (instrumentsModelData == null)
		{
			return;
		}
		if (target != null)
		{
			target.spriteName = mSelected ? instrumentsModelData.selectIconName : instrumentsModelData.normalIconName;
		}
		if (selectTarget != null)
		{
			selectTarget.spriteName = mSelected ? instrumentsModelData.selectIconBackground : instrumentsModelData.normalIconBackground;
		}
	}
}
