// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>
	/// Real pixels (row 0 at the bottom, as in Unity) with a real PNG encoder; nothing is ever rendered,
	/// so what is read from the screen is black.
	/// </summary>
	public sealed class Texture2D : Texture
	{
		private Color[] mPixels;
		private TextureFormat mFormat;

		internal Texture2D() : this(64, 64, TextureFormat.RGBA32, false)
		{
		}

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			mWidth = width;
			mHeight = height;
			mFormat = format;
			mPixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y)
		{
			x = Mathf.Clamp(x, 0, mWidth - 1);
			y = Mathf.Clamp(y, 0, mHeight - 1);
			return mPixels[y * mWidth + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < mWidth && y < mHeight)
			{
				mPixels[y * mWidth + x] = color;
			}
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] tBlock = new Color[blockWidth * blockHeight];
			for (int tRow = 0; tRow < blockHeight; tRow++)
			{
				for (int tColumn = 0; tColumn < blockWidth; tColumn++)
				{
					tBlock[tRow * blockWidth + tColumn] = GetPixel(x + tColumn, y + tRow);
				}
			}
			return tBlock;
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int tRow = 0; tRow < blockHeight; tRow++)
			{
				for (int tColumn = 0; tColumn < blockWidth; tColumn++)
				{
					SetPixel(x + tColumn, y + tRow, colors[tRow * blockWidth + tColumn]);
				}
			}
		}

		public void Apply()
		{
		}

		/// <summary>Reads the screen (or the active render texture): nothing was drawn, so black.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int tRow = 0; tRow < (int)source.height; tRow++)
			{
				for (int tColumn = 0; tColumn < (int)source.width; tColumn++)
				{
					SetPixel(destX + tColumn, destY + tRow, Color.black);
				}
			}
		}

		public byte[] EncodeToPNG()
		{
			return Png.Encode(mWidth, mHeight, mPixels, mFormat != TextureFormat.RGB24);
		}

		/// <summary>A texture of the PNG's size and pixels, or null when the bytes are not a PNG.</summary>
		internal static Texture2D FromPng(byte[] pData)
		{
			int tWidth;
			int tHeight;
			Color[] tPixels = Png.Decode(pData, out tWidth, out tHeight);
			if (tPixels == null)
			{
				return null;
			}
			Texture2D tTexture = new Texture2D(tWidth, tHeight, TextureFormat.RGBA32, false);
			tTexture.mPixels = tPixels;
			return tTexture;
		}
	}
}
