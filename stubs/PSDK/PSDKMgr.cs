// Stand-in for the TabTale PSDK plug-in (TabTale.Plugins.PSDK), which is not in this repository.

namespace TabTale.Plugins.PSDK
{
	/// <summary>The SDK shows nothing of its own here, so it never takes the back press.</summary>
	public class PSDKMgr
	{
		private static PSDKMgr mInstance;

		public static PSDKMgr Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new PSDKMgr();
				}
				return mInstance;
			}
		}

		public bool OnBackPressed()
		{
			return false;
		}
	}
}
