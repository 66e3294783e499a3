using TallenorCommon.GlobalCommon;

/// <summary>
/// An item button that can be locked: the child "Lock" shows while it is locked and the child
/// "GetFree" while it offers a free unlock.
/// </summary>
public abstract class GameUILockableSpriteButton : TallenorUISpriteButton
{
	private bool mLocked;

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
	public bool IsGetFreeShowed
	{
		get
		{
			return mLocked;
		}
	}

	/// <summary>
	/// The lock as the item's data has it now; Locked while there is no data.
	/// </summary>
	protected abstract bool LockedByData { get; }

	/// <summary>
	/// Takes the lock from the item's data again, e.g. after a purchase.
	/// </summary>
	public void UpdateLockFlag()
	{
		Locked = LockedByData;
	}

	protected virtual void UpdateLockBadges()
	{
		ShowChild("Lock", mLocked);
		ShowChild("GetFree", IsGetFreeShowed);
	}
}
