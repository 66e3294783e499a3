namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// A style item: what is dressed in one category slot, with its model item and model pack.
	/// </summary>
	public class TallenorDressStyleItemInfo : TallenorDressItemInfo
	{
		public string category;
		public string modelItem;
		public string modelPack;

		public TallenorDressStyleItemInfo(string pId, string pCategory, string pModelItem, string pModelPack, string pIconInUiAtlas)
			: base(pId, pId, pIconInUiAtlas)
		{
			category = pCategory;
			modelItem = pModelItem;
			modelPack = pModelPack;
		}
	}
}
