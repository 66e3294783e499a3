// Stand-in for the FingerGestures plug-in, which is not in this repository.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Reports every finger event of type T that the host delivers.</summary>
public abstract class FingerEventDetector<T> : MonoBehaviour where T : FingerEvent
{
	public delegate void FingerEventHandler(T pEvent);

	private static List<FingerEventDetector<T>> sActiveDetectors = new List<FingerEventDetector<T>>();

	protected abstract void RaiseEvent(T pEvent);

	protected void OnEnable()
	{
		if (!sActiveDetectors.Contains(this))
		{
			sActiveDetectors.Add(this);
		}
	}

	protected void OnDisable()
	{
		sActiveDetectors.Remove(this);
	}

	internal static void Detect(T pEvent)
	{
		FingerEventDetector<T>[] tDetectors = sActiveDetectors.ToArray();
		for (int i = 0; i < tDetectors.Length; i++)
		{
			FingerEventDetector<T> tDetector = tDetectors[i];
			if (tDetector == null)
			{
				sActiveDetectors.Remove(tDetector);
				continue;
			}
			tDetector.RaiseEvent(pEvent);
		}
	}
}
