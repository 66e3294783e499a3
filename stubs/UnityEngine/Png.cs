// Stand-in for the Unity engine (UnityEngine): the PNG codec behind Texture2D.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>
	/// PNG files of 8-bit grey, grey+alpha, RGB or RGBA pixels (zlib stream over DeflateStream, CRC-32,
	/// Adler-32). Other kinds decode to blank pixels of the right size.
	/// </summary>
	internal static class Png
	{
		private static readonly byte[] sSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };
		private static uint[] sCrcTable;

		internal static byte[] Encode(int pWidth, int pHeight, Color[] pPixels, bool pAlpha)
		{
			int tChannels = pAlpha ? 4 : 3;
			int tStride = pWidth * tChannels + 1;
			byte[] tRaw = new byte[tStride * pHeight];
			for (int tRow = 0; tRow < pHeight; tRow++)
			{
				int tSource = (pHeight - 1 - tRow) * pWidth;
				int tOffset = tRow * tStride + 1;
				for (int tColumn = 0; tColumn < pWidth; tColumn++)
				{
					Color tColor = pPixels[tSource + tColumn];
					tRaw[tOffset++] = ToByte(tColor.r);
					tRaw[tOffset++] = ToByte(tColor.g);
					tRaw[tOffset++] = ToByte(tColor.b);
					if (pAlpha)
					{
						tRaw[tOffset++] = ToByte(tColor.a);
					}
				}
			}
			MemoryStream tOutput = new MemoryStream();
			tOutput.Write(sSignature, 0, sSignature.Length);
			byte[] tHeader = new byte[13];
			WriteInt(tHeader, 0, pWidth);
			WriteInt(tHeader, 4, pHeight);
			tHeader[8] = 8;
			tHeader[9] = (byte)(pAlpha ? 6 : 2);
			WriteChunk(tOutput, "IHDR", tHeader);
			WriteChunk(tOutput, "IDAT", Deflate(tRaw));
			WriteChunk(tOutput, "IEND", new byte[0]);
			return tOutput.ToArray();
		}

		internal static Color[] Decode(byte[] pData, out int pWidth, out int pHeight)
		{
			pWidth = 0;
			pHeight = 0;
			if (pData == null || pData.Length < 33)
			{
				return null;
			}
			for (int i = 0; i < sSignature.Length; i++)
			{
				if (pData[i] != sSignature[i])
				{
					return null;
				}
			}
			pWidth = ReadInt(pData, 16);
			pHeight = ReadInt(pData, 20);
			int tDepth = pData[24];
			int tColorType = pData[25];
			int tInterlace = pData[28];
			Color[] tPixels = new Color[pWidth * pHeight];
			int tChannels = tColorType == 0 ? 1 : (tColorType == 4 ? 2 : (tColorType == 2 ? 3 : (tColorType == 6 ? 4 : 0)));
			// Unity's loader turns palette images into pixels, but here they come back as
			// transparent black pixels of the header's size, as do 16-bit and interlaced images.
			if (tDepth != 8 || tChannels == 0 || tInterlace != 0)
			{
				return tPixels;
			}
			MemoryStream tCompressed = new MemoryStream();
			int tPosition = 8;
			while (tPosition + 8 <= pData.Length)
			{
				int tLength = ReadInt(pData, tPosition);
				string tType = System.Text.Encoding.ASCII.GetString(pData, tPosition + 4, 4);
				if (tType == "IDAT")
				{
					tCompressed.Write(pData, tPosition + 8, tLength);
				}
				tPosition += 12 + tLength;
			}
			byte[] tRaw = Inflate(tCompressed.ToArray());
			int tStride = pWidth * tChannels;
			byte[] tPrevious = new byte[tStride];
			byte[] tLine = new byte[tStride];
			for (int tRow = 0; tRow < pHeight; tRow++)
			{
				int tStart = tRow * (tStride + 1);
				if (tStart + tStride >= tRaw.Length + 1)
				{
					break;
				}
				int tFilter = tRaw[tStart];
				for (int i = 0; i < tStride; i++)
				{
					int tLeft = i >= tChannels ? tLine[i - tChannels] : 0;
					int tUp = tPrevious[i];
					int tUpLeft = i >= tChannels ? tPrevious[i - tChannels] : 0;
					int tValue = tRaw[tStart + 1 + i];
					switch (tFilter)
					{
						case 1: tValue += tLeft; break;
						case 2: tValue += tUp; break;
						case 3: tValue += (tLeft + tUp) / 2; break;
						case 4: tValue += Paeth(tLeft, tUp, tUpLeft); break;
					}
					tLine[i] = (byte)tValue;
				}
				int tTarget = (pHeight - 1 - tRow) * pWidth;
				for (int tColumn = 0; tColumn < pWidth; tColumn++)
				{
					int o = tColumn * tChannels;
					float tA = 1f;
					Color tColor;
					if (tChannels <= 2)
					{
						float tGrey = tLine[o] / 255f;
						if (tChannels == 2)
						{
							tA = tLine[o + 1] / 255f;
						}
						tColor = new Color(tGrey, tGrey, tGrey, tA);
					}
					else
					{
						if (tChannels == 4)
						{
							tA = tLine[o + 3] / 255f;
						}
						tColor = new Color(tLine[o] / 255f, tLine[o + 1] / 255f, tLine[o + 2] / 255f, tA);
					}
					tPixels[tTarget + tColumn] = tColor;
				}
				byte[] tSwap = tPrevious;
				tPrevious = tLine;
				tLine = tSwap;
			}
			return tPixels;
		}

		private static byte ToByte(float pValue)
		{
			return (byte)Mathf.Clamp((int)Math.Round(pValue * 255f), 0, 255);
		}

		private static int Paeth(int pA, int pB, int pC)
		{
			int tP = pA + pB - pC;
			int tPa = Math.Abs(tP - pA);
			int tPb = Math.Abs(tP - pB);
			int tPc = Math.Abs(tP - pC);
			if (tPa <= tPb && tPa <= tPc)
			{
				return pA;
			}
			return tPb <= tPc ? pB : pC;
		}

		private static byte[] Deflate(byte[] pRaw)
		{
			MemoryStream tOutput = new MemoryStream();
			tOutput.WriteByte(0x78);
			tOutput.WriteByte(0x9C);
			using (DeflateStream tDeflate = new DeflateStream(tOutput, CompressionMode.Compress, true))
			{
				tDeflate.Write(pRaw, 0, pRaw.Length);
			}
			uint tA = 1;
			uint tB = 0;
			foreach (byte tByte in pRaw)
			{
				tA = (tA + tByte) % 65521;
				tB = (tB + tA) % 65521;
			}
			byte[] tAdler = new byte[4];
			WriteInt(tAdler, 0, (int)((tB << 16) | tA));
			tOutput.Write(tAdler, 0, 4);
			return tOutput.ToArray();
		}

		private static byte[] Inflate(byte[] pZlib)
		{
			MemoryStream tOutput = new MemoryStream();
			if (pZlib.Length > 2)
			{
				using (DeflateStream tInflate = new DeflateStream(new MemoryStream(pZlib, 2, pZlib.Length - 2), CompressionMode.Decompress))
				{
					tInflate.CopyTo(tOutput);
				}
			}
			return tOutput.ToArray();
		}

		private static void WriteChunk(Stream pOutput, string pType, byte[] pData)
		{
			byte[] tHead = new byte[8];
			WriteInt(tHead, 0, pData.Length);
			System.Text.Encoding.ASCII.GetBytes(pType, 0, 4, tHead, 4);
			pOutput.Write(tHead, 0, 8);
			pOutput.Write(pData, 0, pData.Length);
			uint tCrc = Crc(tHead, 4, 4, 0xFFFFFFFFu);
			tCrc = Crc(pData, 0, pData.Length, tCrc) ^ 0xFFFFFFFFu;
			byte[] tTail = new byte[4];
			WriteInt(tTail, 0, (int)tCrc);
			pOutput.Write(tTail, 0, 4);
		}

		private static uint Crc(byte[] pData, int pStart, int pLength, uint pCrc)
		{
			if (sCrcTable == null)
			{
				uint[] tTable = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++)
					{
						c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					}
					tTable[n] = c;
				}
				sCrcTable = tTable;
			}
			for (int i = pStart; i < pStart + pLength; i++)
			{
				pCrc = sCrcTable[(pCrc ^ pData[i]) & 0xFF] ^ (pCrc >> 8);
			}
			return pCrc;
		}

		private static void WriteInt(byte[] pBuffer, int pOffset, int pValue)
		{
			pBuffer[pOffset] = (byte)(pValue >> 24);
			pBuffer[pOffset + 1] = (byte)(pValue >> 16);
			pBuffer[pOffset + 2] = (byte)(pValue >> 8);
			pBuffer[pOffset + 3] = (byte)pValue;
		}

		private static int ReadInt(byte[] pBuffer, int pOffset)
		{
			return (pBuffer[pOffset] << 24) | (pBuffer[pOffset + 1] << 16) | (pBuffer[pOffset + 2] << 8) | pBuffer[pOffset + 3];
		}
	}
}
