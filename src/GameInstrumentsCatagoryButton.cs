using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// An instrument category of the instruments scene: its sprite shows the category's icon, selected
/// or not.
/// </summary>
public class GameInstrumentsCatagoryButton : TallenorUIWidget<TallenorUIFrameSpriteButtonData>
{
	public GameInstrumentsType inStrumentsType;

	private InstrumentsCategory mItemInfo;
	private bool mSelected;

	public InstrumentsCategory ItemInfo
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
				mItemInfo.isSelected = value;
			}
			UpdateLook();
		}
	}

	private void UpdateLook()
	{
		UISprite tSprite = GetComponent<UISprite>();
		if (tSprite == null || mItemInfo == null)
		{
			return;
		}
		tSprite.spriteName = mSelected ? mItemInfo.selectIconName : mItemInfo.normalIconName;
	}
}
