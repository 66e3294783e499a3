using System.Collections.Generic;
using TallenorCommon.SceneManagement;
using UnityEngine;

/// <summary>
/// The gesture hints of a scene: one child icon per gesture, named after it ("Tap", "Drag", ...).
/// A scene shows the hints of the gestures it has not used yet; a used gesture's hint is hidden.
/// </summary>
public class GameGesturePanel : MonoBehaviour
{
	private List<TallenorGestureType> mShowedGestureTypes = new List<TallenorGestureType>();

	/// <summary>
	/// Hides every hint, then shows those of pGestureTypes (null or None shows none).
	/// </summary>
	public void ResetShowedGestureTypes(TallenorGestureType[] pGestureTypes)
	{
		foreach (TallenorGestureType tType in mShowedGestureTypes)
		{
			ShowGestureIcon(tType, false);
		}
		mShowedGestureTypes.Clear();

		if (pGestureTypes == null)
		{
			return;
		}
		foreach (TallenorGestureType tType in pGestureTypes)
		{
			if (tType == TallenorGestureType.None || mShowedGestureTypes.Contains(tType))
			{
				continue;
			}
			mShowedGestureTypes.Add(tType);
			ShowGestureIcon(tType, true);
		}
	}

	public void HideGestureIcon(TallenorGestureType pGestureType)
	{
		if (mShowedGestureTypes.Remove(pGestureType))
		{
			ShowGestureIcon(pGestureType, false);
		}
	}

	private void ShowGestureIcon(TallenorGestureType pGestureType, bool pShow)
	{
		Transform tIcon = transform.Find(pGestureType.ToString());
		if (tIcon != null)
		{
			tIcon.gameObject.SetActive(pShow);
		}
	}
}
