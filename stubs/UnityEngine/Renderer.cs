// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>Draws nothing; holds its materials. "material(s)" hands out this renderer's own copies.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		[System.NonSerialized]
		private bool mInstanced;

		public Renderer()
		{
		}

		public Material sharedMaterial
		{
			get
			{
				Blank();
				return sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
			}
			set { sharedMaterials = new Material[] { value }; mInstanced = false; }
		}

		public Material material
		{
			get
			{
				Instance();
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get
			{
				Blank();
				Instance();
				return (Material[])sharedMaterials.Clone();
			}
			set { sharedMaterials = (Material[])value.Clone(); mInstanced = false; }
		}

		/// <summary>A renderer of missing art (on a placeholder) has one blank material.</summary>
		private void Blank()
		{
			if (sharedMaterials.Length == 0 && !ReferenceEquals(mGameObject, null) && mGameObject.mPlaceholder)
			{
				Material tMaterial = new Material();
				tMaterial.name = "Default-Material";
				sharedMaterials = new Material[] { tMaterial };
			}
		}

		private void Instance()
		{
			if (mInstanced)
			{
				return;
			}
			mInstanced = true;
			for (int i = 0; i < sharedMaterials.Length; i++)
			{
				if (sharedMaterials[i] != null)
				{
					sharedMaterials[i] = new Material(sharedMaterials[i]);
				}
			}
		}
	}
}
