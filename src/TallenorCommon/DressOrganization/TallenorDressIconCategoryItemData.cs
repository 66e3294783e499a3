namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// An item as an icon of a category panel.
	/// </summary>
	public class TallenorDressIconCategoryItemData
	{
		public TallenorDressItemInfo itemInfo;
		public TallenorDressIconPackBundleData linkedIconPackBundleData;
	}
}
