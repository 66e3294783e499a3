// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System.Collections.Generic;

namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones = new Transform[0];
		public Mesh sharedMesh;
		public bool updateWhenOffscreen;
		private Dictionary<int, float> mBlendShapeWeights = new Dictionary<int, float>();

		public SkinnedMeshRenderer()
		{
		}

		public void SetBlendShapeWeight(int index, float value)
		{
			// Stores any index; Unity rejects indices outside sharedMesh's blend shapes.
			mBlendShapeWeights[index] = value;
		}

		public float GetBlendShapeWeight(int index)
		{
			float tValue;
			mBlendShapeWeights.TryGetValue(index, out tValue);
			return tValue;
		}
	}
}
