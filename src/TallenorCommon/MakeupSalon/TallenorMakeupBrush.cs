using UnityEngine;

namespace TallenorCommon.MakeupSalon
{
	/// <summary>
	/// A brush: its mask's alpha is the shape of one stamp, scaled to a radius of Size canvas pixels.
	/// A brush without mask pixels stamps a full disc.
	/// </summary>
	public class TallenorMakeupBrush : TallenorMakeupPixels
	{
		public TallenorMakeupBrush(Texture2D pMask)
			: base(pMask)
		{
			Size = 1f;
		}

		public int MaskWidth
		{
			get
			{
				return mWidth;
			}
		}

		/// <summary>
		/// The stamp's radius in canvas pixels.
		/// </summary>
		public float Size { get; set; }

		/// <summary>
		/// The stamp's strength at (pX, pY), both from -1 to 1 across the stamp.
		/// </summary>
		public float Alpha(float pX, float pY)
		{
			if (mPixels == null)
			{
				return pX * pX + pY * pY <= 1f ? 1f : 0f;
			}
			if (pX < -1f || pX > 1f || pY < -1f || pY > 1f)
			{
				return 0f;
			}
			int tX = (int)((pX + 1f) * 0.5f * (mWidth - 1) + 0.5f);
			int tY = (int)((pY + 1f) * 0.5f * (mHeight - 1) + 0.5f);
			return mPixels[tY * mWidth + tX].a;
		}
	}
}
