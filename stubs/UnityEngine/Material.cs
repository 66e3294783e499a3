// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Colors, textures and texture offsets kept by property name ("_Color", "_MainTex").</summary>
	public class Material : Object
	{
		private Dictionary<string, Color> mColors = new Dictionary<string, Color>();
		private Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
		private Dictionary<string, Vector2> mOffsets = new Dictionary<string, Vector2>();

		/// <summary>
		/// Unity creates a material from a shader or from another material; this stub needs
		/// neither, keeps no shader and holds only the property maps above.
		/// </summary>
		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			mColors = new Dictionary<string, Color>(source.mColors);
			mTextures = new Dictionary<string, Texture>(source.mTextures);
			mOffsets = new Dictionary<string, Vector2>(source.mOffsets);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Texture GetTexture(string name)
		{
			Texture tTexture;
			return mTextures.TryGetValue(name, out tTexture) ? tTexture : null;
		}

		public void SetTexture(string name, Texture value)
		{
			mTextures[name] = value;
		}

		public Color GetColor(string name)
		{
			Color tColor;
			return mColors.TryGetValue(name, out tColor) ? tColor : Color.white;
		}

		public void SetColor(string name, Color value)
		{
			mColors[name] = value;
		}

		public Vector2 GetTextureOffset(string name)
		{
			Vector2 tOffset;
			return mOffsets.TryGetValue(name, out tOffset) ? tOffset : Vector2.zero;
		}

		public void SetTextureOffset(string name, Vector2 value)
		{
			mOffsets[name] = value;
		}
	}
}
