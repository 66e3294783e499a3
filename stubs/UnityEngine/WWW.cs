// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		public void Dispose() { }
		public WWW(string url) { }
		public string error { get; set; }
		public Texture2D texture { get; set; }
	}
}
