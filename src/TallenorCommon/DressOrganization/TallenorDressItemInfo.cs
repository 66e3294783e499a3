namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// One dress item: a model item (e.g. "hair_004") or, through TallenorDressStyleItemInfo, one of its styles.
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
