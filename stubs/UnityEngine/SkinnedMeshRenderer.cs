// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		Dictionary<int, float> mBlendShapeWeights = new Dictionary<int, float>();

		public SkinnedMeshRenderer() { }
		public Transform[] bones { get; set; }
		public Mesh sharedMesh { get; set; }
		public bool updateWhenOffscreen { get; set; }

		public void SetBlendShapeWeight(int index, float value)
		{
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
