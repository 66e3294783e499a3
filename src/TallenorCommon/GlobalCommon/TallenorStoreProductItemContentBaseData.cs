using System;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// One thing that a store product gives: IsObtained tells whether the player owns it, Obtain
	/// hands it over (pIsPurchasedNew is false when a saved purchase is restored at load).
	/// </summary>
	public abstract class TallenorStoreProductItemContentBaseData
	{
		public abstract bool IsObtained();

		public abstract void Obtain(bool pIsPurchasedNew);
	}
}
