namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// A bundle of loaded assets kept for reuse. Its icons are loaded with the panels that show
	/// them, so it holds nothing to unload.
	/// </summary>
	public class TallenorAssetBundleRefData
	{
		public void CleanAllUnusedDatas()
		{
		}
	}
}
