namespace TallenorCommon.SceneManagement
{
	/// <summary>
	/// The scene gestures a scene manager listens to (mValidGestureTypes).
	/// </summary>
	[System.Flags]
	public enum TallenorGestureType
	{
		None = 0,
		Tap = 1,
		Drag = 2,
		Pinch = 4,
		Down = 8,
		Up = 16,
	}
}
