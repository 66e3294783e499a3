using UnityEngine;

namespace TallenorCommon.MakeupSalon
{
	/// <summary>
	/// Where the canvas may be painted: the mask's alpha, stretched over the canvas, limits each stamp.
	/// A mask without pixels allows the whole canvas.
	/// </summary>
	public class TallenorMakeupMask : TallenorMakeupPixels
	{
		public TallenorMakeupMask(Texture2D pMask)
			: base(pMask)
		{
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
