using TallenorCommon.GlobalCommon;

namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// The icon bundle of one model pack; IconPackInfo is its TallenorDressStylePackInfo.
	/// </summary>
	public class TallenorDressIconPackBundleData : TallenorAssetBundleRefData
	{
		public object IconPackInfo;

		public TallenorDressIconPackBundleData(TallenorDressStylePackInfo pPackInfo)
		{
			IconPackInfo = pPackInfo;
		}
	}
}
