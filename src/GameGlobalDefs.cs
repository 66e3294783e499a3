using System;
using System.Collections;
using UnityEngine;

public static class GameGlobalDefs
{
	/// <summary>
	/// The gate before any store: a grown-up has to pass the parental gate when it is enabled.
	/// pOnResult gets whether the store may open.
	/// </summary>
	public static IEnumerator CheckStoreLimit(Action<bool> pOnResult)
	{
		GamePluginManager tPluginManager = GamePluginManager.ShareManager;
		bool tPassed = !tPluginManager.IsParentalGateEnabled;
		if (!tPassed)
		{
			yield return tPluginManager.ShowParentalGate(delegate(bool pPassed)
			{
				tPassed = pPassed;
			});
		}
		if (pOnResult != null)
		{
			pOnResult(tPassed);
		}
	}
}
