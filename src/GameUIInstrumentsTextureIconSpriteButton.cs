/// <summary>
/// A material (texture) of the chosen instrument model: its sprite shows the material's icon and
/// selectTarget its background, selected or not; the child "Lock" shows while it is locked and the
/// child "GetFree" while it offers a free unlock. modelPath is the model it dresses.
/// </summary>
public class GameUIInstrumentsTextureIconSpriteButton : GameUILockableSpriteButton
{
	public string modelPath;
	public UISprite selectTarget;

	private GameInstrumentsMaterial mItemInfo;
	private bool mSelected;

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

	protected override bool LockedByData
	{
		get
		{
			return mItemInfo != null ? mItemInfo.Locked : Locked;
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
