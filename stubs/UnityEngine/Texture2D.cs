// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		public void Apply() { }
		public byte[] EncodeToPNG() { return default(byte[]); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) { return default(Color[]); }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) { }
	}
}
