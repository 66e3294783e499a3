// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones = new Transform[0];
		public Mesh sharedMesh;
		public bool updateWhenOffscreen;

		public SkinnedMeshRenderer()
		{
		}
	}
}
