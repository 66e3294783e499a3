using UnityEngine;

namespace TallenorCommon.MakeupSalon
{
	/// <summary>
	/// Where the canvas may be painted: the mask's alpha, stretched over the canvas, limits each stamp.
	/// A mask without pixels allows the whole canvas.
	/// </summary>
	public class TallenorMakeupMask
	{
		Color[] mPixels;
		int mWidth;
		int mHeight;

		public TallenorMakeupMask(Texture2D pMask)
		{
			if (pMask != null && pMask.width > 0 && pMask.height > 0)
			{
				mWidth = pMask.width;
				mHeight = pMask.height;
				mPixels = pMask.GetPixels(0, 0, mWidth, mHeight);
			}
		}

		/// <summary>
		/// How much of a stamp reaches the canvas point (pU, pV), both from 0 to 1.
		/// </summary>
		public float Alpha(float pU, float pV)
		{
			if (mPixels == null)
			{
				return 1f;
			}
			int tX = Mathf.Clamp((int)(pU * mWidth), 0, mWidth - 1);
			int tY = Mathf.Clamp((int)(pV * mHeight), 0, mHeight - 1);
			return mPixels[tY * mWidth + tX].a;
		}
	}
}
