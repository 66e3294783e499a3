using UnityEngine;

namespace TallenorCommon.MakeupSalon
{
	/// <summary>
	/// The pixels of a texture that a makeup tool reads; a texture without pixels leaves mPixels null.
	/// </summary>
	public abstract class TallenorMakeupPixels
	{
		protected Color[] mPixels;
		protected int mWidth;
		protected int mHeight;

		protected TallenorMakeupPixels(Texture2D pTexture)
		{
			if (pTexture != null && pTexture.width > 0 && pTexture.height > 0)
			{
				mWidth = pTexture.width;
				mHeight = pTexture.height;
				mPixels = pTexture.GetPixels(0, 0, mWidth, mHeight);
			}
		}
	}
}
