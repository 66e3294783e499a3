namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// One dress item, e.g. the model item "hair_004_001"; TallenorDressStyleItemInfo is the style dressed from it.
	/// </summary>
	public class TallenorDressItemInfo
	{
		public string id;
		public string name;
		public string icon;
		public string iconInUiAtlas;

		public TallenorDressItemInfo(string pId, string pIcon, string pIconInUiAtlas)
		{
			id = pId;
			name = pId;
			icon = pIcon;
			iconInUiAtlas = pIconInUiAtlas;
		}
	}
}
