using TallenorCommon.GlobalCommon;

namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// A dress panel category whose items are style items.
	/// </summary>
	public class TallenorUIDressStyleCategoryData : TallenorUIDressCategoryData
	{
		public TallenorUIDressStyleCategoryData(string pName, TallenorUIFrameSpriteButtonData pButtonData, string[] pCategories)
			: base(pName, pButtonData, pCategories)
		{
		}
	}
}
