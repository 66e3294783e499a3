// Stand-in for the FingerGestures plug-in, which is not in this repository.
using UnityEngine;

public class FingerEvent
{
	public Vector2 Position { get; set; }
}
