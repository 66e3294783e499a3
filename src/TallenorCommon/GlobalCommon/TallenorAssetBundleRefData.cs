using System.Collections.Generic;
using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// A bundle of loaded assets kept for reuse; what its owner no longer needs is unloaded by
	/// CleanAllUnusedDatas.
	/// </summary>
	public class TallenorAssetBundleRefData
	{
		/// <summary>
		/// The assets loaded for this bundle and not in use any more.
		/// </summary>
		protected List<Object> mUnusedDatas = new List<Object>();

		public virtual void CleanAllUnusedDatas()
		{
			foreach (Object tData in mUnusedDatas)
			{
				Resources.UnloadAsset(tData);
			}
			mUnusedDatas.Clear();
		}
	}
}
