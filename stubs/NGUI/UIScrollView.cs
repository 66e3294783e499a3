// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>
/// Scrolls the panel on its object up and down: the panel moves and its clip offset moves back by
/// the same amount, so the content slides through the clipped area.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	/// <summary>Scrolls by pDelta clip heights (a whole visible area per 1); positive moves the content up.</summary>
	public void Scroll(float pDelta)
	{
		if (!enabled || !gameObject.activeInHierarchy)
		{
			return;
		}
		UIPanel tPanel = GetComponent<UIPanel>();
		if (tPanel == null)
		{
			return;
		}
		float tOffset = pDelta * tPanel.baseClipRegion.w;
		transform.localPosition = transform.localPosition + new Vector3(0f, tOffset, 0f);
		Vector2 tClipOffset = tPanel.clipOffset;
		tPanel.clipOffset = new Vector2(tClipOffset.x, tClipOffset.y - tOffset);
	}
}
