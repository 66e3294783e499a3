using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// A category button of the role panel: its sprite shows the category's icon from ItemUiAtlas, the
/// child "Frame" its frame, each in its selected look while it is the current category.
/// </summary>
public class GameUIDressCategoryFrameSpriteButton : TallenorUIWidget<TallenorUIFrameSpriteButtonData>
{
	private TallenorUIDressCategoryData mItemData;
	private UIAtlas mItemUiAtlas;
	private bool mSelected;

	public TallenorUIDressCategoryData ItemData
	{
		get
		{
			return mItemData;
		}
		set
		{
			mItemData = value;
			ButtonData = value != null ? value.ButtonData : null;
			UpdateLook();
		}
	}

	public UIAtlas ItemUiAtlas
	{
		get
		{
			return mItemUiAtlas;
		}
		set
		{
			mItemUiAtlas = value;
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
			UpdateLook();
		}
	}

	private void UpdateLook()
	{
		TallenorUIFrameSpriteButtonData tData = ButtonData;
		UISprite tSprite = GetComponent<UISprite>();
		if (tSprite != null)
		{
			if (mItemUiAtlas != null)
			{
				tSprite.atlas = mItemUiAtlas;
			}
			if (tData != null)
			{
				tSprite.spriteName = mSelected ? tData.IconSelectedSpriteName : tData.IconSpriteName;
			}
		}
		Transform tFrame = transform.Find("Frame");
		if (tFrame != null && tData != null)
		{
			tFrame.GetComponent<UISprite>().spriteName = mSelected ? tData.FrameSelectedSpriteName : tData.FrameSpriteName;
		}
	}
}
