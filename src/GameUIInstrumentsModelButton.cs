/// <summary>
/// An instrument model of the instruments scene: target shows its icon and selectTarget its
/// background, selected or not; the child "Lock" shows while it is locked and the child "GetFree"
/// while it offers a free unlock.
/// </summary>
public class GameUIInstrumentsModelButton : GameUILockableSpriteButton
{
	public GameInstrumentsType inStrumentsType;
	public GameInstrumentsModel instrumentsModelData;
	public UISprite target;
	public UISprite selectTarget;

	private bool mSelected;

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

	protected override bool LockedByData
	{
		get
		{
			return instrumentsModelData != null ? instrumentsModelData.Locked : Locked;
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
