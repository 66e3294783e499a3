using System.Collections.Generic;

namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// The items of one model pack within one UI category, by item id.
	/// </summary>
	public class TallenorDressCategoryItemPackData
	{
		Dictionary<string, TallenorDressIconCategoryItemData> mItemDatas = new Dictionary<string, TallenorDressIconCategoryItemData>();

		public Dictionary<string, TallenorDressIconCategoryItemData> ItemDatas
		{
			get
			{
				return mItemDatas;
			}
		}
	}
}
