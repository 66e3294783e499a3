// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>
	/// Renders nothing. Screen and world points convert by plain orthographic maths: the camera's
	/// position is the screen's centre and orthographicSize half its height in world units.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 1f;
		public int cullingMask = -1;
		[System.NonSerialized]
		public RenderTexture targetTexture;

		/// <summary>The camera of the active object tagged MainCamera (a placeholder's when the scene has none).</summary>
		public static Camera main
		{
			get
			{
				GameObject tObject = GameObject.FindWithTag("MainCamera");
				return tObject != null ? tObject.GetComponent<Camera>() : null;
			}
		}

		public void Render()
		{
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 tOffset = position - transform.position;
			float tUnits = Screen.height / (2f * orthographicSize);
			return new Vector3(Screen.width * 0.5f + tOffset.x * tUnits, Screen.height * 0.5f + tOffset.y * tUnits, tOffset.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float tUnits = Screen.height / (2f * orthographicSize);
			Vector3 tCentre = transform.position;
			return new Vector3(tCentre.x + (position.x - Screen.width * 0.5f) / tUnits,
				tCentre.y + (position.y - Screen.height * 0.5f) / tUnits, tCentre.z + position.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Ray tRay = new Ray();
			tRay.mScreenPoint = new Vector2(position.x, position.y);
			return tRay;
		}
	}
}
