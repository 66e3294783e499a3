using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// A category button of the role panel: its sprite takes its icon from ItemUiAtlas and the child
/// "Select" shows while it is the current category.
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
		UISprite tSprite = GetComponent<UISprite>();
		if (tSprite != null && mItemUiAtlas != null)
		{
			tSprite.atlas = mItemUiAtlas;
		}
		Transform tSelect = transform.Find("Select");
		if (tSelect != null)
		{
			tSelect.gameObject.SetActive(mSelected);
		}
	}
}
