namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// A style of a model item (e.g. "hair_004_001"): the texture variant dressed in one category slot.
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
