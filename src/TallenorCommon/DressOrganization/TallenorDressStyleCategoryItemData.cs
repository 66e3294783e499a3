namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// A style item of a category with the model item it is dressed on.
	/// </summary>
	public class TallenorDressStyleCategoryItemData : TallenorDressIconCategoryItemData
	{
		public TallenorDressItemInfo linkedModelItemInfo;

		public TallenorDressStyleCategoryItemData(TallenorDressStyleItemInfo pStyleInfo, TallenorDressItemInfo pModelInfo, TallenorDressIconPackBundleData pBundleData)
		{
			itemInfo = pStyleInfo;
			linkedModelItemInfo = pModelInfo;
			linkedIconPackBundleData = pBundleData;
		}

		public TallenorDressStyleItemInfo StyleItemInfo
		{
			get
			{
				return (TallenorDressStyleItemInfo)itemInfo;
			}
		}
	}
}
