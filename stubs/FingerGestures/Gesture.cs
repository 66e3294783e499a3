// Stand-in for the FingerGestures plug-in, which is not in this repository.
using UnityEngine;

/// <summary>A recognized gesture as the recognizers hand it to their handlers.</summary>
public class Gesture
{
	public Vector2 Position { get; set; }
	public Vector2 StartPosition { get; set; }
}
