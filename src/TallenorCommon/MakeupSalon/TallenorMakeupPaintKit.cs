/*
 * Each canvas layer is a Color array the size of the texture, indexed y * width + x, which is the
 * order GetPixels and SetPixels use. Paint stamps along the segment from the previous point,
 * tracks the rectangle it touched, and Compose rebuilds only that rectangle from mBasePixels and
 * every layer before uploading it. SetCurrentCanvasLayer must be called first, because Paint does
 * nothing without a current layer or a brush. PaintEnd breaks the stroke, so the next point starts
 * a new one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TallenorCommon.MakeupSalon
{
	/// <summary>
	/// Paints makeup on a target's main texture. Each canvas layer keeps its own paint; the texture shows the
	/// target's original pixels with the layers laid over them in layer id order. A stroke stamps the current
	/// brush along the painted points, limited by the current paint mask, with the current pattern's colours
	/// (or wipes the current layer in erase mode).
	/// </summary>
	public class TallenorMakeupPaintKit
	{
		const int DefaultCanvasSize = 256;

		Texture2D mCanvas;
		int mWidth;
		int mHeight;
		/// <summary>
		/// A snapshot taken once. Every compose starts from it, so paint never blends with earlier
		/// composed output.
		/// </summary>
		Color[] mBasePixels;
		/// <summary>
		/// Values enumerate in ascending layer id, and that is the blending order: higher ids end
		/// up on top.
		/// </summary>
		SortedDictionary<int, Color[]> mLayers = new SortedDictionary<int, Color[]>();
		/// <summary>
		/// This is the same array that is stored in mLayers, so stamping writes straight into the
		/// stored layer.
		/// </summary>
		Color[] mCurrentLayer;
		bool mStrokeStarted;
		/// <summary>
		/// Stored in pixel coordinates, and only read while mStrokeStarted is true.
		/// </summary>
		Vector2 mLastPoint;

		/// <summary>
		/// Paints on the main texture of pTarget's renderer; a main texture that holds no pixels is replaced by a
		/// blank canvas.
		/// </summary>
		public TallenorMakeupPaintKit(GameObject pTarget)
		{
			Renderer tRenderer = pTarget.GetComponent<SkinnedMeshRenderer>();
			if (tRenderer == null)
			{
				tRenderer = pTarget.GetComponent<Renderer>();
			}
			Texture2D tTexture = tRenderer != null && tRenderer.material != null ? tRenderer.material.mainTexture as Texture2D : null;
			if (tTexture == null || tTexture.width <= 0 || tTexture.height <= 0)
			{
				// A 256x256 RGB24 texture without mipmaps, used as the canvas when the target has
				// no usable texture.
				tTexture = new Texture2D(DefaultCanvasSize, DefaultCanvasSize, TextureFormat.RGB24, false);
				if (tRenderer != null && tRenderer.material != null)
				{
					tRenderer.material.mainTexture = tTexture;
				}
			}
			mCanvas = tTexture;
			mWidth = tTexture.width;
			mHeight = tTexture.height;
			mBasePixels = tTexture.GetPixels(0, 0, mWidth, mHeight);
		}

		public TallenorMakeupBrush CurrentBrush { get; set; }

		public TallenorMakeupMask CurrentPaintMask { get; set; }

		public TallenorMakeupPattern CurrentPattern { get; set; }

		public bool IsEraseMode { get; set; }

		public void SetCurrentCanvasLayer(int pLayerId)
		{
			// A new layer is all (0,0,0,0), so it is fully transparent and Compose skips it.
			// Switching layers also ends the stroke, so no stamp line joins across two layers.
			if (!mLayers.TryGetValue(pLayerId, out mCurrentLayer))
			{
				mCurrentLayer = new Color[mWidth * mHeight];
				mLayers.Add(pLayerId, mCurrentLayer);
			}
			mStrokeStarted = false;
		}

		/// <summary>
		/// Paints at the texture coordinate pUV; within a stroke the stamps join the previous point.
		/// </summary>
		public void Paint(Vector2 pUV)
		{
			if (mCurrentLayer == null || CurrentBrush == null)
			{
				return;
			}
			// The radius is at least one pixel, so the step length below (half a radius) is never
			// zero.
			float tRadius = CurrentBrush.Size > 1f ? CurrentBrush.Size : 1f;
			// Converts the UV into pixel coordinates. For example, (0.5, 0.25) on a 256x256 canvas
			// gives (128, 64).
			Vector2 tPoint = new Vector2(pUV.x * mWidth, pUV.y * mHeight);
			Vector2 tFrom = mStrokeStarted ? mLastPoint : tPoint;
			float tDistance = (float)System.Math.Sqrt((tPoint.x - tFrom.x) * (tPoint.x - tFrom.x) + (tPoint.y - tFrom.y) * (tPoint.y - tFrom.y));
			// Places one stamp every half radius. For example, radius 4 and distance 10 give 10 /
			// 2 + 1 = 6 stamps, at t = 1/6 through 1. The loop starts at 1 because the point at t
			// = 0 was stamped by the previous call.
			int tSteps = (int)(tDistance / (tRadius * 0.5f)) + 1;

			// The bounds start inverted. A point wholly outside the texture clamps to an empty
			// box, so the bounds stay inverted and Compose is skipped.
			int tMinX = mWidth;
			int tMinY = mHeight;
			int tMaxX = -1;
			int tMaxY = -1;
			for (int i = 1; i <= tSteps; i++)
			{
				float tT = (float)i / tSteps;
				float tX = tFrom.x + (tPoint.x - tFrom.x) * tT;
				float tY = tFrom.y + (tPoint.y - tFrom.y) * tT;
				int tLeft = Mathf.Max(0, (int)(tX - tRadius));
				int tRight = Mathf.Min(mWidth - 1, (int)(tX + tRadius));
				int tBottom = Mathf.Max(0, (int)(tY - tRadius));
				int tTop = Mathf.Min(mHeight - 1, (int)(tY + tRadius));
				Stamp(tX, tY, tRadius, tLeft, tRight, tBottom, tTop);
				tMinX = Mathf.Min(tMinX, tLeft);
				tMinY = Mathf.Min(tMinY, tBottom);
				tMaxX = Mathf.Max(tMaxX, tRight);
				tMaxY = Mathf.Max(tMaxY, tTop);
			}
			mLastPoint = tPoint;
			mStrokeStarted = true;

			if (tMaxX >= tMinX && tMaxY >= tMinY)
			{
				Compose(tMinX, tMinY, tMaxX - tMinX + 1, tMaxY - tMinY + 1);
			}
		}

		public void PaintEnd()
		{
			mStrokeStarted = false;
		}

		public void ResetCurrentLayer()
		{
			if (mCurrentLayer == null)
			{
				return;
			}
			// Clearing sets alpha to zero, so Compose shows the base pixels wherever this layer
			// had paint.
			System.Array.Clear(mCurrentLayer, 0, mCurrentLayer.Length);
			mStrokeStarted = false;
			Compose(0, 0, mWidth, mHeight);
		}

		/// <summary>
		/// Wipes every layer, showing the original texture again.
		/// </summary>
		public void Reset()
		{
			foreach (Color[] tLayer in mLayers.Values)
			{
				System.Array.Clear(tLayer, 0, tLayer.Length);
			}
			mStrokeStarted = false;
			Compose(0, 0, mWidth, mHeight);
		}

		void Stamp(float pCenterX, float pCenterY, float pRadius, int pLeft, int pRight, int pBottom, int pTop)
		{
			for (int y = pBottom; y <= pTop; y++)
			{
				for (int x = pLeft; x <= pRight; x++)
				{
					float tAlpha = CurrentBrush.Alpha((x + 0.5f - pCenterX) / pRadius, (y + 0.5f - pCenterY) / pRadius);
					if (CurrentPaintMask != null)
					{
						// The mask is sampled at the pixel centre in UV space and scales the brush
						// alpha.
						tAlpha *= CurrentPaintMask.Alpha((x + 0.5f) / mWidth, (y + 0.5f) / mHeight);
					}
					if (tAlpha <= 0f)
					{
						continue;
					}
					int tIndex = y * mWidth + x;
					Color tLayerColor = mCurrentLayer[tIndex];
					if (IsEraseMode)
					{
						// Erasing lowers alpha and keeps the colour. For example, layer alpha 0.8
						// with brush alpha 0.5 becomes 0.4.
						tLayerColor.a *= 1f - tAlpha;
					}
					else
					{
						Color tPaint = CurrentPattern != null ? CurrentPattern.ColorAt(x, y, mWidth, mHeight) : Color.white;
						float tPaintAlpha = tAlpha * tPaint.a;
						// Source-over blending. For example, paint alpha 0.5 over layer alpha 0.5
						// gives 0.75, and the colour is weighted 0.5 paint to 0.25 old, then
						// divided by 0.75.
						float tNewAlpha = tPaintAlpha + tLayerColor.a * (1f - tPaintAlpha);
						// Guards the division. When both alphas are zero, the colour is left
						// unchanged.
						if (tNewAlpha > 0f)
						{
							float tKeep = tLayerColor.a * (1f - tPaintAlpha);
							tLayerColor.r = (tPaint.r * tPaintAlpha + tLayerColor.r * tKeep) / tNewAlpha;
							tLayerColor.g = (tPaint.g * tPaintAlpha + tLayerColor.g * tKeep) / tNewAlpha;
							tLayerColor.b = (tPaint.b * tPaintAlpha + tLayerColor.b * tKeep) / tNewAlpha;
						}
						tLayerColor.a = tNewAlpha;
					}
					mCurrentLayer[tIndex] = tLayerColor;
				}
			}
		}

		void Compose(int pX, int pY, int pWidth, int pHeight)
		{
			Color[] tBlock = new Color[pWidth * pHeight];
			for (int y = 0; y < pHeight; y++)
			{
				for (int x = 0; x < pWidth; x++)
				{
					int tIndex = (pY + y) * mWidth + pX + x;
					Color tColor = mBasePixels[tIndex];
					foreach (Color[] tLayer in mLayers.Values)
					{
						Color tPaint = tLayer[tIndex];
						if (tPaint.a <= 0f)
						{
							continue;
						}
						// Lerps toward the layer colour by that layer's alpha, leaving the base
						// alpha as it is. For example, base r 0.2 under paint r 1 at alpha 0.5
						// gives 0.6.
						tColor.r += (tPaint.r - tColor.r) * tPaint.a;
						tColor.g += (tPaint.g - tColor.g) * tPaint.a;
						tColor.b += (tPaint.b - tColor.b) * tPaint.a;
					}
					tBlock[y * pWidth + x] = tColor;
				}
			}
			mCanvas.SetPixels(pX, pY, pWidth, pHeight, tBlock);
			// Uploads the texture to the GPU once per Paint call or reset.
			mCanvas.Apply();
		}
	}
}
