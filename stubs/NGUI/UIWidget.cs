// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>A drawn rectangle, centred on its transform, that keeps its size, depth and colour.</summary>
public class UIWidget : UIRect
{
	public bool autoResizeBoxCollider;

	private int mWidth = 100;
	private int mHeight = 100;
	private int mDepth;
	private Color mColor = new Color(1f, 1f, 1f, 1f);

	public int width
	{
		get
		{
			return mWidth;
		}
		set
		{
			mWidth = value;
		}
	}

	public int height
	{
		get
		{
			return mHeight;
		}
		set
		{
			mHeight = value;
		}
	}

	public int depth
	{
		get
		{
			return mDepth;
		}
		set
		{
			mDepth = value;
		}
	}

	public Color color
	{
		get
		{
			return mColor;
		}
		set
		{
			mColor = value;
		}
	}

	public void SetDimensions(int pWidth, int pHeight)
	{
		mWidth = pWidth;
		mHeight = pHeight;
	}

	/// <summary>Sizes the widget to its content's own pixel size; a plain widget has none.</summary>
	public virtual void MakePixelPerfect()
	{
	}
}
