// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>
/// Scrolls the panel on its object: the panel moves and its clip offset moves back by the same
/// amount, so the content slides through the clipped area.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
	}

	public Movement movement = Movement.Vertical;

	/// <summary>Scrolls by pDelta clip sizes (a whole visible area per 1); positive moves the content up or right.</summary>
	public void Scroll(float pDelta)
	{
		if (!enabled || !gameObject.activeInHierarchy)
		{
			return;
		}
		UIPanel tPanel = GetComponent<UIPanel>();
		Vector4 tClip = tPanel != null ? tPanel.baseClipRegion : new Vector4(0f, 0f, 0f, 0f);
		if (movement == Movement.Vertical)
		{
			MoveRelative(new Vector3(0f, pDelta * tClip.w, 0f), tPanel);
		}
		else
		{
			MoveRelative(new Vector3(pDelta * tClip.z, 0f, 0f), tPanel);
		}
	}

	private void MoveRelative(Vector3 pOffset, UIPanel pPanel)
	{
		transform.localPosition = transform.localPosition + pOffset;
		if (pPanel != null)
		{
			Vector2 tClipOffset = pPanel.clipOffset;
			pPanel.clipOffset = new Vector2(tClipOffset.x - pOffset.x, tClipOffset.y - pOffset.y);
		}
	}
}
