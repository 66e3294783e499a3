// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color GetColor(string name) { return default(Color); }
		public Vector2 GetTextureOffset(string name) { return default(Vector2); }
		public void SetColor(string name, Color value) { }
		public void SetTextureOffset(string name, Vector2 value) { }
		public Color color { get; set; }
		public Texture mainTexture { get; set; }
	}
}
