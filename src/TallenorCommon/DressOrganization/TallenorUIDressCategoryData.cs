using System.Collections.Generic;
using TallenorCommon.GlobalCommon;

namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// A category button of the dress panels: its name, button look, the style categories it shows and their item packs.
	/// </summary>
	public class TallenorUIDressCategoryData
	{
		string mName;
		TallenorUIFrameSpriteButtonData mButtonData;
		string[] mCategories;
		List<TallenorDressCategoryItemPackData> mCategoryItemPackDatas = new List<TallenorDressCategoryItemPackData>();

		public TallenorUIDressCategoryData(string pName, TallenorUIFrameSpriteButtonData pButtonData, string[] pCategories)
		{
			mName = pName;
			mButtonData = pButtonData;
			mCategories = pCategories;
		}

		public string Name
		{
			get
			{
				return mName;
			}
		}

		public TallenorUIFrameSpriteButtonData ButtonData
		{
			get
			{
				return mButtonData;
			}
		}

		public string[] Categories
		{
			get
			{
				return mCategories;
			}
		}

		public List<TallenorDressCategoryItemPackData> CategoryItemPackDatas
		{
			get
			{
				return mCategoryItemPackDatas;
			}
		}

		public bool IsNew { get; set; }

		/// <summary>
		/// A category is offered in a panel when it has a button icon and holds items.
		/// </summary>
		public bool ShouldShowInPanel
		{
			get
			{
				return mButtonData != null && !string.IsNullOrEmpty(mButtonData.IconSpriteName) && mCategoryItemPackDatas.Count > 0;
			}
		}
	}
}
