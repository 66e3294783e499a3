using UnityEngine;

namespace TallenorCommon.MakeupSalon
{
	/// <summary>
	/// The colours that a stroke lays down, taken from the pattern at each canvas pixel.
	/// A pattern without pixels paints white.
	/// </summary>
	public class TallenorMakeupPattern : TallenorMakeupPixels
	{
		public enum FillMode
		{
			/// <summary>The pattern is stretched over the whole canvas.</summary>
			Stretch,
			/// <summary>The pattern repeats at its own pixel size.</summary>
			Tile,
		}

		FillMode mFillMode;

		public TallenorMakeupPattern(Texture2D pPattern, FillMode pFillMode)
			: base(pPattern)
		{
			mFillMode = pFillMode;
		}

		/// <summary>
		/// The colour at canvas pixel (pX, pY) of a pCanvasWidth x pCanvasHeight canvas.
		/// </summary>
		public Color ColorAt(int pX, int pY, int pCanvasWidth, int pCanvasHeight)
		{
			if (mPixels == null)
			{
				return Color.white;
			}
			int tX;
			int tY;
			if (mFillMode == FillMode.Tile)
			{
				tX = pX % mWidth;
				tY = pY % mHeight;
			}
			else
			{
				tX = Mathf.Clamp(pX * mWidth / pCanvasWidth, 0, mWidth - 1);
				tY = Mathf.Clamp(pY * mHeight / pCanvasHeight, 0, mHeight - 1);
			}
			return mPixels[tY * mWidth + tX];
		}
	}
}
