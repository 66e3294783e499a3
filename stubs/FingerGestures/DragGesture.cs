// Stand-in for the FingerGestures plug-in, which is not in this repository.
using UnityEngine;

public class DragGesture : ContinuousGesture
{
	/// <summary>Movement of the finger since the previous event of this drag.</summary>
	public Vector2 DeltaMove { get; set; }
}
