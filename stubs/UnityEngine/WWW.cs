// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>Reads file:// addresses at once; there is no network.</summary>
	public sealed class WWW : IDisposable
	{
		private byte[] mBytes = new byte[0];
		private string mError;
		private Texture2D mTexture;

		public WWW(string url)
		{
			if (!url.StartsWith("file://", StringComparison.Ordinal))
			{
				mError = "Cannot connect to destination host";
				return;
			}
			string tPath = Uri.UnescapeDataString(url.Substring("file://".Length));
			try
			{
				mBytes = File.ReadAllBytes(tPath);
			}
			catch (Exception tException)
			{
				mError = tException.Message;
			}
		}

		public bool isDone
		{
			get { return true; }
		}

		public string error
		{
			get { return mError; }
		}

		public byte[] bytes
		{
			get { return mBytes; }
		}

		/// <summary>The PNG it read; a small blank texture when the bytes are not one.</summary>
		public Texture2D texture
		{
			get
			{
				if (mTexture == null)
				{
					mTexture = Texture2D.FromPng(mBytes) ?? new Texture2D(8, 8);
				}
				return mTexture;
			}
		}

		public void Dispose()
		{
		}
	}
}
