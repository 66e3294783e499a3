using System;
using System.Collections;
using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// A full-screen mask: its colour fades, and while its collider is on it blocks touches and
	/// reports clicks on it (onMaskClicked).
	/// </summary>
	public class TallenorUIScreenMask : MonoBehaviour
	{
		public event Action onMaskClicked;

		private bool mColliderEnabled;
		private Color mMaskColor;
		private int mFadeVersion;

		public bool ColliderEnabled
		{
			get
			{
				return mColliderEnabled;
			}
			set
			{
				mColliderEnabled = value;
				Collider tCollider = GetComponent<Collider>();
				if (tCollider != null)
				{
					tCollider.enabled = value;
				}
			}
		}

		public Color MaskColor
		{
			get
			{
				return mMaskColor;
			}
			set
			{
				mFadeVersion++;
				SetColor(value);
			}
		}

		/// <summary>
		/// Fades the mask from its colour to pToColor over pDuration seconds; a later fade or colour
		/// takes over from this one.
		/// </summary>
		public IEnumerator FadeMask(Color pToColor, float pDuration)
		{
			mFadeVersion++;
			int tVersion = mFadeVersion;
			Color tFromColor = mMaskColor;
			float tTime = 0f;
			while (tTime < pDuration)
			{
				float tRatio = tTime / pDuration;
				SetColor(new Color(
					tFromColor.r + (pToColor.r - tFromColor.r) * tRatio,
					tFromColor.g + (pToColor.g - tFromColor.g) * tRatio,
					tFromColor.b + (pToColor.b - tFromColor.b) * tRatio,
					tFromColor.a + (pToColor.a - tFromColor.a) * tRatio));
				yield return null;
				if (tVersion != mFadeVersion)
				{
					yield break;
				}
				tTime += Time.deltaTime;
			}
			SetColor(pToColor);
		}

		private void SetColor(Color pColor)
		{
			mMaskColor = pColor;
			UIWidget tWidget = GetComponent<UIWidget>();
			if (tWidget != null)
			{
				tWidget.color = pColor;
			}
		}

		private void OnClick()
		{
			if (mColliderEnabled && onMaskClicked != null)
			{
				onMaskClicked();
			}
		}
	}
}
