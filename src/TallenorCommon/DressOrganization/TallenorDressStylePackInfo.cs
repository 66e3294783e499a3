namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// The style pack of one model pack: the items that are unlocked together.
	/// </summary>
	public class TallenorDressStylePackInfo
	{
		public string name;

		public TallenorDressStylePackInfo(string pName)
		{
			name = pName;
		}
	}
}
