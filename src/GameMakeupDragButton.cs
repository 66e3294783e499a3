using UnityEngine;

/// <summary>
/// A makeup icon that is dragged onto the face. While AllowDrag is off (a locked item) its drags
/// are ignored and it stays where it is.
/// </summary>
public class GameMakeupDragButton : MonoBehaviour
{
	private bool mAllowDrag = true;
	private Vector3 mStartPosition;

	public bool AllowDrag
	{
		get
		{
			return mAllowDrag;
		}
		set
		{
			mAllowDrag = value;
		}
	}

	void OnPress(bool pIsDown)
	{
		if (pIsDown)
		{
			mStartPosition = transform.localPosition;
		}
		else
		{
			transform.localPosition = mStartPosition;
		}
	}

	void OnDrag(Vector2 pDelta)
	{
		if (!mAllowDrag)
		{
			return;
		}
		transform.localPosition = transform.localPosition + new Vector3(pDelta.x, pDelta.y, 0);
	}
}
