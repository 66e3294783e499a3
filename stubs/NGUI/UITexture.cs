// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

public class UITexture : UIWidget
{
	private Rect mUVRect = new Rect(0f, 0f, 1f, 1f);

	public Texture mainTexture { get; set; }

	public Rect uvRect
	{
		get
		{
			return mUVRect;
		}
		set
		{
			mUVRect = value;
		}
	}

	public override void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			SetDimensions(mainTexture.width, mainTexture.height);
		}
	}
}
